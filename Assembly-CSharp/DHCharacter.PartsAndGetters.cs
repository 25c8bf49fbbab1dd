/*
 * Builds a character's equipment meshes from asset bundles and mounts them on its skeleton. It
 * also applies and removes an elite-monster material, exposes stat getters, plays scripted task
 * animations, keeps three stats in an encoded form, and binds a special skill and a follower.
 * addPart (synchronous) and asyncAddPart (coroutine) share one path: choose mesh and bone-name
 * assets by quality level with a fallback, instantiate, apply the material, map bone names onto
 * the given transforms, attach effects, and parent under T_transform. Models and level buckets are
 * kept in m_equipmentModel and m_equipmentLevel, indexed by part id minus one. The setters of
 * Speed, DodgeChance and MaxNormalAttack go through RandomUpdate, which re-encodes all three under
 * a new random number.
 */
using System;
using System.IO;
using Behave.Runtime;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Cmd;
using DHScripts;

/// <summary>
/// 游戏角色对象类，基类。
/// </summary>
public abstract partial class DHCharacter : MonoBehaviour
{
    #region  Operation Interface

    /// <summary>
    /// Rebuilds the weapon model in slot 0 only when the requested mount differs from
    /// m_isWeaponBack, so calling it with the current state does nothing. The flag is flipped
    /// before addPart runs because addPart reads it to choose between the normal and the "_bak"
    /// asset set.
    /// </summary>
    public void switchWeaponMountPoint(bool isToBack)
    {
        if (isToBack)
        {
            if (!m_isWeaponBack)
            {
                m_isWeaponBack = true;

                // 当前主角武器只有一件，所以只需要考虑武器部分
                if (m_equipmentModel[0] != null)
                {
                    // Unity defers Destroy to the end of the frame, so the old weapon is still
                    // present while the new one is built.
                    Destroy(m_equipmentModel[0]);
                }

                // Slot 0's effects are cleared before addPart attaches a fresh set through
                // equip.setEffect.
                clearEquipmentEffect(0);
                // addPart returns null if the bundle data is missing or instantiation fails; the
                // slot then holds null, and hasEquipment(1) reports false.
                m_equipmentModel[0] = addPart(m_currentEquipment[m_equipCategory[0]], m_bones);
            }
        }
        else
        {
            if (m_isWeaponBack)
            {
                m_isWeaponBack = false;

                // 当前主角武器只有一件，所以只需要考虑武器部分
                if (m_equipmentModel[0] != null)
                {
                    Destroy(m_equipmentModel[0]);
                }

                clearEquipmentEffect(0);
                m_equipmentModel[0] = addPart(m_currentEquipment[m_equipCategory[0]], m_bones);
            }
        }
    }

    /// <summary>
    /// Picks the mount from the scene type instead of a parameter: in battle the weapon goes to the
    /// non-back mount, elsewhere to the back. It uses the same rebuild steps as the other overload
    /// and does nothing if the weapon is already there.
    /// </summary>
    public void switchWeaponMountPoint()
    {
        if (DHMain.currentSceneType == DHSceneType.eBattle)
        {
            if (m_isWeaponBack)
            {
                m_isWeaponBack = false;

                // 当前主角武器只有一件，所以只需要考虑武器部分
                if (m_equipmentModel[0] != null)
                {
                    Destroy(m_equipmentModel[0]);
                }

                clearEquipmentEffect(0);
                m_equipmentModel[0] = addPart(m_currentEquipment[m_equipCategory[0]], m_bones);
            }
        }
        else
        {
            if (!m_isWeaponBack)
            {
                m_isWeaponBack = true;
                
                // 当前主角武器只有一件，所以只需要考虑武器部分
                if (m_equipmentModel[0] != null)
                {
                    Destroy(m_equipmentModel[0]);
                }

                clearEquipmentEffect(0);
                m_equipmentModel[0] = addPart(m_currentEquipment[m_equipCategory[0]], m_bones);
            }
        }
    }
    /// <summary>
    /// Coroutine form of addPart that loads each asset with LoadAsync and yields on every request.
    /// Unlike addPart, it stores the result itself in m_equipmentModel[partId - 1] and the level
    /// bucket. The model slot comes from partId, but the effect list is indexed by equip.id - 1, so
    /// the two should agree.
    /// </summary>
    private IEnumerator asyncAddPart(DHEquipment equip, int partId, Transform[] transforms)
    {
        if ((equip != null) && (transforms != null))
        {
            if (equip.data != null)
            {
                // Part 6 marks the character as winged; the flag is cleared below when equip,
                // transforms or bundle data is null.
                if (partId == 6)
                {
                    isHasWing = true;
                }
                // Zero-based slot index, e.g. partId 3 uses slot 2 of m_equipmentModel and
                // m_equipmentLevel.
                int partTmp = partId - 1;
                // Non-weapon parts, and a weapon carried on the back, use the plain asset names.
                // Only part 1 with m_isWeaponBack false uses the "_bak" set below.
                if (partId != 1 || m_isWeaponBack)
                {
                    GameObject go = null;
                    UnityEngine.Object data = null;
                    AssetBundleRequest dataRequset = null;
                    StringHolder boneName = null;
                    // Quality above 2 tries the full mesh first and falls back to "_low"; lower
                    // quality does the reverse. Bone names are loaded from the same variant that
                    // supplied the mesh, so they match its skinning. For example, at quality 3
                    // with no "rendererobject", both "rendererobject_low" and "bonenames_low" are
                    // used.
                    if (DHMain.qualityLevel > 2)
                    {
                        dataRequset = equip.data.LoadAsync("rendererobject", typeof(GameObject));
                        yield return dataRequset;
                        if (dataRequset != null && dataRequset.asset != null) data = dataRequset.asset;
                        if (data == null)
                        {
                            dataRequset = equip.data.LoadAsync("rendererobject_low", typeof(GameObject));
                            yield return dataRequset;
                            if (dataRequset != null && dataRequset.asset != null) data = dataRequset.asset;
                            // get bonenames from bundle
                            dataRequset = equip.data.LoadAsync("bonenames_low", typeof(StringHolder));
                            yield return dataRequset;
                            if (dataRequset != null && dataRequset.asset != null) boneName = dataRequset.asset as StringHolder;
                        }
                        else
                        {
                            // get bonenames from bundle
                            dataRequset = equip.data.LoadAsync("bonenames", typeof(StringHolder));
                            yield return dataRequset;
                            if (dataRequset != null && dataRequset.asset != null) boneName = dataRequset.asset as StringHolder;
                        }
                    }
                    else
                    {
                        dataRequset = equip.data.LoadAsync("rendererobject_low", typeof(GameObject));
                        yield return dataRequset;
                        if (dataRequset != null && dataRequset.asset != null) data = dataRequset.asset;
                        if (data == null)
                        {
                            dataRequset = equip.data.LoadAsync("rendererobject", typeof(GameObject));
                            yield return dataRequset;
                            if (dataRequset != null && dataRequset.asset != null) data = dataRequset.asset;
                            // get bonenames from bundle
                            dataRequset = equip.data.LoadAsync("bonenames", typeof(StringHolder));
                            yield return dataRequset;
                            if (dataRequset != null && dataRequset.asset != null) boneName = dataRequset.asset as StringHolder;
                        }
                        else
                        {
                            // get bonenames from bundle
                            dataRequset = equip.data.LoadAsync("bonenames_low", typeof(StringHolder));
                            yield return dataRequset;
                            if (dataRequset != null && dataRequset.asset != null) boneName = dataRequset.asset as StringHolder;
                        }
                    }
                    // Load prefab from bundle
                    if (data != null) go = Instantiate(data) as GameObject;
                    // If no prefab could be loaded or instantiated, the else branch only removes
                    // the old model.
                    if (go != null)
                    {
                        // Parented before the material wait, so the instance already sits under
                        // the character during the next yield.
                        go.transform.parent = this.T_transform;

                        // set Material
                        Material mat = null;
                        dataRequset = equip.data.LoadAsync(equip.mat_bundleName, typeof(Material));
                        // Another yield: the material loads while the new instance is already live
                        // in the scene.
                        yield return dataRequset;
                        if (dataRequset != null && dataRequset.asset != null) mat = dataRequset.asset as Material;
                        if (mat != null)
                        {
                            go.renderer.material = mat;
                        }
                        go.name = equip.bundleName;

                        // set skinnedMeshRenderer.bones
                        List<Transform> bones = new List<Transform>();
                        // With no bone-name asset, the bone list stays empty and the renderer
                        // receives an empty bones array.
                        if (boneName != null)
                        {
                            // For each bone name in order, the first transform with an equal name
                            // is taken. A name with no match adds nothing, so the array can be
                            // shorter than the name list.
                            foreach (string bone in boneName.content)
                            {
                                foreach (Transform transform in transforms)
                                {
                                    if (transform.name == bone)
                                    {
                                        bones.Add(transform);
                                        break;
                                    }
                                }
                            }
                        }

                        // 挂载特效----------------------------
                        equip.setEffect(go, m_bones, m_equipmentEffects[equip.id - 1], false, m_isWeaponBack);
                        // The particle-flip list is refetched after setEffect so it includes the
                        // new effects, and IsReverse is assigned its current value so its setter
                        // runs with those children present.
                        m_effectsNeedFlip = gameObject.GetComponentsInChildren<ParticleFlip>();
                        IsReverse = m_isReverse;

                        // The prefab root must carry a SkinnedMeshRenderer; r is used without a
                        // null check.
                        SkinnedMeshRenderer r = go.GetComponent<SkinnedMeshRenderer>();
                        r.bones = bones.ToArray();
                        // Unity keeps recomputing the skinned bounds even while the mesh is off
                        // screen, so it is not culled on stale bounds.
                        r.updateWhenOffscreen = true;

                        // Offset one unit up from the parent, at unit scale, on the character's
                        // own layer so cameras and culling treat it like the body.
                        go.transform.localPosition = new Vector3(0, 1, 0);
                        go.transform.localScale = Vector3.one;
                        go.layer = gameObject.layer;
                        // The previous model in the slot is destroyed only now, so it stays
                        // visible during all the loads above.
                        if (m_equipmentModel[partTmp])
                        {
                            UnityEngine.Object.Destroy(m_equipmentModel[partTmp]);
                        }
                        m_equipmentModel[partTmp] = go;
                    }
                    else
                    {
                        // On failure the slot keeps its reference to the destroyed object; Unity's
                        // null comparison treats it as null once destruction completes.
                        if (m_equipmentModel[partTmp])
                        {
                            UnityEngine.Object.Destroy(m_equipmentModel[partTmp]);
                        }
                    }
                    // Level bucket by integer division, e.g. level 27 gives 2. It is recorded even
                    // when no model was built.
                    m_equipmentLevel[partTmp] = equip.level / 10;
                }
                else
                {
                    // "_bak" variant with the same steps. Here bones are resolved before the
                    // material wait, updateWhenOffscreen is left unchanged, and the name gets a
                    // "_bak" suffix.
                    GameObject go = null;
                    UnityEngine.Object data = null;
                    AssetBundleRequest dataRequset = null;
                    StringHolder boneName = null;
                    if (DHMain.qualityLevel > 2)
                    {
                        dataRequset = equip.data.LoadAsync("rendererobject_bak", typeof(GameObject));
                        yield return dataRequset;
                        if (dataRequset != null && dataRequset.asset != null) data = dataRequset.asset;
                        if (data == null)
                        {
                            dataRequset = equip.data.LoadAsync("rendererobject_bak_low", typeof(GameObject));
                            yield return dataRequset;
                            if (dataRequset != null && dataRequset.asset != null) data = dataRequset.asset;
                            // get bonenames from bundle
                            dataRequset = equip.data.LoadAsync("bonenames_bak_low", typeof(StringHolder));
                            yield return dataRequset;
                            if (dataRequset != null && dataRequset.asset != null) boneName = dataRequset.asset as StringHolder;
                        }
                        else
                        {
                            // get bonenames from bundle
                            dataRequset = equip.data.LoadAsync("bonenames_bak", typeof(StringHolder));
                            yield return dataRequset;
                            if (dataRequset != null && dataRequset.asset != null) boneName = dataRequset.asset as StringHolder;
                        }
                    }
                    else
                    {
                        dataRequset = equip.data.LoadAsync("rendererobject_bak_low", typeof(GameObject));
                        yield return dataRequset;
                        if (dataRequset != null && dataRequset.asset != null) data = dataRequset.asset;
                        if (data == null)
                        {
                            dataRequset = equip.data.LoadAsync("rendererobject_bak", typeof(GameObject));
                            yield return dataRequset;
                            if (dataRequset != null && dataRequset.asset != null) data = dataRequset.asset;
                            // get bonenames from bundle
                            dataRequset = equip.data.LoadAsync("bonenames_bak", typeof(StringHolder));
                            yield return dataRequset;
                            if (dataRequset != null && dataRequset.asset != null) boneName = dataRequset.asset as StringHolder;
                        }
                        else
                        {
                            // get bonenames from bundle
                            dataRequset = equip.data.LoadAsync("bonenames_bak_low", typeof(StringHolder));
                            yield return dataRequset;
                            if (dataRequset != null && dataRequset.asset != null) boneName = dataRequset.asset as StringHolder;
                        }
                    }
                    // Load prefab from bundle
                    if (data != null) go = Instantiate(data) as GameObject;
                    if (go != null)
                    {
                        go.transform.parent = this.T_transform;

                        // set skinnedMeshRenderer.bones
                        List<Transform> bones = new List<Transform>();
                        if (boneName != null)
                        {
                            foreach (string bone in boneName.content)
                            {
                                foreach (Transform transform in transforms)
                                {
                                    if (transform.name == bone)
                                    {
                                        bones.Add(transform);
                                        break;
                                    }
                                }
                            }
                        }

                        // set Material
                        Material mat = null;
                        dataRequset = equip.data.LoadAsync(equip.mat_bundleName, typeof(Material));
                        yield return dataRequset;
                        if (dataRequset != null && dataRequset.asset != null) mat = dataRequset.asset as Material;
                        if (mat != null)
                        {
                            go.renderer.material = mat;
                        }

                        SkinnedMeshRenderer r = go.GetComponent<SkinnedMeshRenderer>();
                        r.bones = bones.ToArray();

                        // 挂载特效----------------------------
                        equip.setEffect(go, m_bones, m_equipmentEffects[equip.id - 1], false, m_isWeaponBack);
                        m_effectsNeedFlip = gameObject.GetComponentsInChildren<ParticleFlip>();
                        IsReverse = m_isReverse;

                        go.transform.localPosition = new Vector3(0, 1, 0);
                        go.transform.localScale = Vector3.one;
                        go.layer = gameObject.layer;
                        // The suffix distinguishes this model from the plain one built from the
                        // same bundle.
                        go.name = equip.bundleName + "_bak";
                        if (m_equipmentModel[partTmp])
                        {
                            UnityEngine.Object.Destroy(m_equipmentModel[partTmp]);
                        }
                        m_equipmentModel[partTmp] = go;
                    }
                    else
                    {
                        if (m_equipmentModel[partTmp])
                        {
                            UnityEngine.Object.Destroy(m_equipmentModel[partTmp]);
                        }
                    }
                    m_equipmentLevel[partTmp] = equip.level / 10;
                }
            }
            else
            {
                // Bundle data is missing, so a wing part is recorded as absent and no model is
                // built or removed.
                if (partId == 6)
                {
                    isHasWing = false;
                }
            }
        }
        else
        {
            // equip or transforms is null; only the wing flag is updated.
            if (partId == 6)
            {
                isHasWing = false;
            }
        }
    }

    /// <summary>
    /// Synchronous part builder that returns the new instance without storing it; callers decide
    /// the slot. It returns null when equip or transforms is null, when the bundle data is null, or
    /// when instantiation fails. The wing flag is keyed on equip.id here, not on a separate part
    /// id.
    /// </summary>
    private GameObject addPart(DHEquipment equip, Transform[] transforms)
    {
        if ((equip != null) && (transforms != null))
        {
            if (equip.data != null)
            {
                if (equip.id == 6)
                {
                    isHasWing = true;
                }
            }
            else
            {
                if (equip.id == 6)
                {
                    isHasWing = false;
                }
                return null;
            }
            
            // Id 1 is the weapon: it takes the plain assets only when mounted on the back,
            // otherwise the "_bak" branch.
            if (equip.id != 1 || m_isWeaponBack)//武器id
            {
                GameObject go = null;
                UnityEngine.Object data = null;
                StringHolder boneName = null;
                // Same quality rule as the coroutine: high quality prefers the full mesh, low
                // prefers "_low". Each falls back to the other, and bone names are taken from
                // whichever variant supplied the mesh.
                if (DHMain.qualityLevel > 2)
                {
                    data = equip.data.Load("rendererobject", typeof(GameObject));
                    if (data == null)
                    {
                        data = equip.data.Load("rendererobject_low", typeof(GameObject));
                        // get bonenames from bundle
                        boneName = equip.data.Load("bonenames_low", typeof(StringHolder)) as StringHolder;
                    }
                    else
                    {
                        // get bonenames from bundle
                        boneName = equip.data.Load("bonenames", typeof(StringHolder)) as StringHolder;
                    }
                }
                else
                {
                    data = equip.data.Load("rendererobject_low", typeof(GameObject));
                    if (data == null)
                    {
                        data = equip.data.Load("rendererobject", typeof(GameObject));
                        // get bonenames from bundle
                        boneName = equip.data.Load("bonenames", typeof(StringHolder)) as StringHolder;
                    }
                    else
                    {
                        // get bonenames from bundle
                        boneName = equip.data.Load("bonenames_low", typeof(StringHolder)) as StringHolder;
                    }
                }
                // Load prefab from bundle
                if(data != null) go = Instantiate(data) as GameObject;
                // Returning here skips the material, bones and effects; no partial object is left
                // behind.
                if (go == null)
                {
                    return null;
                }
                // set Material

                Material mat = equip.data.Load(equip.mat_bundleName, typeof(Material)) as Material;
                if (mat != null)
                {
                    go.renderer.material = mat;
                }
                go.name = equip.bundleName;

                // set skinnedMeshRenderer.bones
                List<Transform> bones = new List<Transform>();
                if (boneName != null)
                {
                    foreach (string bone in boneName.content)
                    {
                        foreach (Transform transform in transforms)
                        {
                            if (transform.name == bone)
                            {
                                bones.Add(transform);
                                break;
                            }
                        }
                    }
                }

                // 挂载特效----------------------------
                equip.setEffect(go, m_bones, m_equipmentEffects[equip.id - 1], false, m_isWeaponBack);
                // Refetched after setEffect so newly attached particle effects are included in
                // flipping; reassigning IsReverse runs its setter on them.
                m_effectsNeedFlip = gameObject.GetComponentsInChildren<ParticleFlip>();
                IsReverse = m_isReverse;

                // Requires a SkinnedMeshRenderer on the prefab root.
                SkinnedMeshRenderer r = go.GetComponent<SkinnedMeshRenderer>();
                r.bones = bones.ToArray();
                r.updateWhenOffscreen = true;

                // Parenting happens after effects and bones are set; the local transform values
                // below depend on it.
                go.transform.parent = this.T_transform;

                // For kTypeMozunPlayer, parts whose bundle names begin with "11_", "12_" or "13_"
                // are re-parented under DHMagicSystem.originPlayer. The local offset and scale
                // below then apply relative to that object.
                if (type == DH_CHAR_TYPE.kTypeMozunPlayer)
                {
                    if (go.name.StartsWith("11_") || go.name.StartsWith("12_") || go.name.StartsWith("13_"))
                    {
                        go.transform.parent = DHMagicSystem.originPlayer.transform;
                    }
                }

                // One unit up from the parent, unit scale, same layer as the character.
                go.transform.localPosition = new Vector3(0, 1, 0);
                go.transform.localScale = Vector3.one;
                go.layer = gameObject.layer;
                return go;
            }
            else
            {
                // In-hand weapon path using the "_bak" assets with the same quality fallback. The
                // name is suffixed last, after parenting.
                GameObject go = null;
                UnityEngine.Object data = null;
                StringHolder boneName = null;
                if (DHMain.qualityLevel > 2)
                {
                    data = equip.data.Load("rendererobject_bak", typeof(GameObject));
                    if (data == null)
                    {
                        data = equip.data.Load("rendererobject_bak_low", typeof(GameObject));
                        // get bonenames from bundle
                        boneName = equip.data.Load("bonenames_bak_low", typeof(StringHolder)) as StringHolder;
                    }
                    else
                    {
                        // get bonenames from bundle
                        boneName = equip.data.Load("bonenames_bak", typeof(StringHolder)) as StringHolder;
                    }
                }
                else
                {
                    data = equip.data.Load("rendererobject_bak_low", typeof(GameObject));
                    if (data == null)
                    {
                        data = equip.data.Load("rendererobject_bak", typeof(GameObject));
                        // get bonenames from bundle
                        boneName = equip.data.Load("bonenames_bak", typeof(StringHolder)) as StringHolder;
                    }
                    else
                    {
                        // get bonenames from bundle
                        boneName = equip.data.Load("bonenames_bak_low", typeof(StringHolder)) as StringHolder;
                    }
                }
                // Load prefab from bundle
                if(data != null) go = Instantiate(data) as GameObject;
                if (go == null)
                {
                    return null;
                }

                // set skinnedMeshRenderer.bones
                List<Transform> bones = new List<Transform>();
                if (boneName != null)
                {
                    foreach (string bone in boneName.content)
                    {
                        foreach (Transform transform in transforms)
                        {
                            if (transform.name == bone)
                            {
                                bones.Add(transform);
                                break;
                            }
                        }
                    }
                }

                // set Material

                Material mat = equip.data.Load(equip.mat_bundleName, typeof(Material)) as Material;
                if (mat != null)
                {
                    go.renderer.material = mat;
                }
                

                SkinnedMeshRenderer r = go.GetComponent<SkinnedMeshRenderer>();
                r.bones = bones.ToArray();

                // 挂载特效----------------------------
                equip.setEffect(go, m_bones, m_equipmentEffects[equip.id - 1], false, m_isWeaponBack);
                m_effectsNeedFlip = gameObject.GetComponentsInChildren<ParticleFlip>();
                IsReverse = m_isReverse;

                go.transform.parent = this.T_transform;
                go.transform.localPosition = new Vector3(0, 1, 0);
                go.transform.localScale = Vector3.one;
                go.layer = gameObject.layer;
                go.name = equip.bundleName + "_bak";
                return go;
            }
        }
        else if (equip != null && equip.id == 6)
        {
            isHasWing = false;
        }

        return null;
    }

    // 生成装备
    public GameObject generateEquipment()
    {
        // Builds every current equipment piece with addPart and records it by id. Ids outside 1..6
        // are still instantiated and parented but not stored in any slot. Existing slot contents
        // are overwritten without being destroyed. Returns this character's GameObject.
        foreach (DHEquipment equip in m_currentEquipment.Values)
        {
            GameObject item = addPart(equip, m_bones);
            int partTmp = equip.id - 1;
            // Valid slots are 0..5, e.g. id 6 goes to slot 5 and id 7 is skipped.
            if (partTmp >= 0 && partTmp < 6)
            {
                m_equipmentModel[partTmp] = item;
                m_equipmentLevel[partTmp] = equip.level / 10;
            }
        }
        return gameObject;
    }

    // 设置精英怪效果
    public void setEliteEffect(GameObject go)
    {
        // Does nothing for a null object; a missing SkinnedMeshRenderer is handled by the null
        // check in the overload.
        if (go == null)
            return;
        SkinnedMeshRenderer renderer = go.GetComponent<SkinnedMeshRenderer>();

        setEliteEffect(renderer);
    }

    /// <summary>
    /// Loads and caches the elite config on first use, then finds the first EliteEffect entry whose
    /// id equals res_id. Only if that entry's texture loads from Resources does it switch this
    /// renderer to a two-texture shader. If the file is missing or cannot be decrypted, eliteConfig
    /// stays null and loading is retried on the next call.
    /// </summary>
    public void setEliteEffect(SkinnedMeshRenderer renderer)
    {
        if (renderer == null)
            return;
        if (eliteConfig == null)
        {
            // DHMacro.dataPath is tried first, then the application's data folder.
            string eliteConfigPath = DHMacro.dataPath + "/XML/EliteEffectConfig.rc2";
            if (!File.Exists(eliteConfigPath))
            {
                eliteConfigPath = Application.dataPath + "/XML/EliteEffectConfig.rc2";
            }
            // no special Rc2 file to decrypt
            if (!File.Exists(eliteConfigPath))
                return;
            string xmlFile = DHXML.DecryptRC2(eliteConfigPath);
            if (xmlFile != null)
                eliteConfig = new TBXML(xmlFile);
            else
                return;
        }

        // initial eliteConfig failed
        if (eliteConfig == null)
            return;

        // Defaults; if no entry matches or its texture is missing, tex stays null and the material
        // is left unchanged.
        Color color = Color.blue;
        Texture2D tex = null;
        
        Debug.Log("setEliteEffect "+res_id);
        // Walks sibling elements starting at the first EliteEffect child and stops at the first
        // sibling with a different name.
        for (TBXML.TBXMLElement child = eliteConfig.childElement("EliteEffect", eliteConfig.GetRootXMLElement());
             child != null && eliteConfig.elementName(child) == "EliteEffect";
            child = child.nextSibling)
        {
            // Ids are compared as strings, so res_id 12 matches an id attribute of exactly "12".
            if (res_id.ToString().Equals(DHXML.GetValueWithString(eliteConfig, child, "id")))
            {
                color = DHXML.GetValueWithColor(eliteConfig, child, "color");
                string texName = DHXML.GetValueWithString(eliteConfig, child, "texture");
                tex = Resources.Load("Prefabs/Character/Texture/" + texName) as Texture2D;

                break;
            }
        }
        
        // Reading renderer.material gives this renderer its own material instance, so the change
        // below does not affect other renderers sharing the original.
        Texture texOrigin = renderer.material.mainTexture;
        if (tex != null)
        {
            // The name "Elite" is the marker unsetEliteEffect checks. The original texture moves
            // to _MainTex, the elite texture goes to _MainTex2 with zero offset and unit scale,
            // and the color comes from the config.
            Material mat = renderer.material;
            if (mat.name != "Elite")
                mat.name = "Elite";
            mat.shader = Shader.Find("Custom/DH_Fluxay1layer");
            mat.SetTexture("_MainTex", texOrigin);
            mat.SetTexture("_MainTex2", tex);
            mat.SetColor("_Color", color);
            mat.SetTextureOffset("_MainTex2", Vector2.zero);
            mat.SetTextureScale("_MainTex2", Vector2.one);
        }
    }

    /// <summary>
    /// Null-object guard; the renderer overload handles a missing SkinnedMeshRenderer.
    /// </summary>
    public void unsetEliteEffect(GameObject go)
    {
        if (go == null)
            return;
        SkinnedMeshRenderer renderer = go.GetComponent<SkinnedMeshRenderer>();

        unsetEliteEffect(renderer);
    }

    /// <summary>
    /// Reverts only materials marked "Elite". Because renderer.material was just read,
    /// sharedMaterial refers to this renderer's own instance. It gets a simple diffuse shader and a
    /// white tint, and is renamed "Common" so a second call does nothing.
    /// </summary>
    public void unsetEliteEffect(SkinnedMeshRenderer renderer)
    {
        if (renderer == null)
            return;
        if (renderer.material.name == "Elite")
        {
            renderer.material.name = "Common";
            renderer.sharedMaterial.shader = Shader.Find("DH/SimpleDiffuse");
            renderer.material.color = Color.white;
        }
    }

    /// <summary>
    /// Builds a single model from a mesh bundle by passing a synthetic equipment record with id 2
    /// to addPart. Id 2 takes the plain asset branch and uses effect list index 1. The model is not
    /// stored in any slot. For example, meshId 105 and matId 3 give bundle "105" and material entry
    /// "105_3".
    /// </summary>
    public void initWithAssetBundle(int meshId, int matId, bool isElite = false)
    {
        DHEquipment equip = new DHEquipment();
        equip.id = 2;
        equip.mesh_id = meshId;
        equip.mat_id = matId;
        equip.bundleName = meshId.ToString();
        equip.mat_bundleName = meshId + "_" + matId;
        equip.level = 0;
        equip.data = DHCharacterFactory.GetEquipmentBundle(equip.bundleName, true);
        equip.char_name = name;
        GameObject goTmp = addPart(equip, m_bones);
        // The elite look is applied only if a model was actually built.
        if (goTmp != null)
        {
            if (isElite)
            {
                // 设置精英怪
                setEliteEffect(goTmp);
            }
        }
    }

    /// <summary>
    /// Valid part ids are 1..6; out-of-range ids return null. The id is mapped through
    /// m_equipCategory to the key used in m_currentEquipment.
    /// </summary>
    public DHEquipment getEquipment(int partId)
    {
        if (partId < 1 || partId > 6)
        {
            return null;
        }
        return m_currentEquipment[m_equipCategory[partId - 1]];
    }

    /// <summary>
    /// Reports whether a model exists in the slot, not whether equipment data is held; a destroyed
    /// model counts as absent.
    /// </summary>
    public bool hasEquipment(int partId)
    {
        if (partId < 1 || partId > 6)
        {
            return false;
        }
        return m_equipmentModel[partId - 1] != null;
    }

    public virtual void InitDefaultGuildBuff()
    {
        AddGuildBuffer(m_DefalutGuildBuffList);
    }

    #endregion


    #region  draw protocol properties
    /// <summary>
    /// Base characters report a full bag; subclasses can override.
    /// </summary>
    public virtual bool BagIsFull()
    {
        return true;
    }

    public int GetLv()
    {
        return lv;
    }

    public string GetName()
    {
        return characterName;
    }

    public int GetDamage()
    {
        // Average of min and max attack, truncated, e.g. 10 and 15 give 12.
        return (int)((m_minAttack + m_maxAttack) / 2.0f);
    }

    public int GetDefend()
    {
        return m_armor;
    }

    public float GetDodge()
    {
        // The stored dodge value divided by 10, e.g. 155 gives 15.5.
        return (DodgeChance / 10.0f);
    }

    #region  运算属性的get set方法
    /// <summary>
    /// Negative values are clamped to 0, and current hp is lowered to fit, e.g. with hp 500,
    /// setting 300 makes hp 300.
    /// </summary>
    public long HpMax
    {
        get { return m_hpMax; }
        set
        {
            m_hpMax = (value > 0) ? value : 0;

            if (m_hpMax < hp)
            {
                hp = m_hpMax;
            }
        }
    }

    public float GetCHC()
    {
        // Divided by 10 like the dodge value, e.g. 250 gives 25.
        return m_criticalHitChance / 10.0f;
    }

    public int GetCHD()
    {
        return (int)m_criticalHitDamage;
    }

    public int GetPid()
    {
        return pid;
    }

    public int GetStrength()
    {
        return m_strength;
    }

    public int GetDexterity()
    {
        return m_dexterity;
    }

    public int GetIntelligence()
    {
        return m_intelligence;
    }

    public int GetVitality()
    {
        return m_vitality;
    }

    /// <summary>
    /// The getter decodes with the current mRandomNumber. The setter must encode with that same
    /// number before RandomUpdate, which decodes all three stats with it and re-encodes them under
    /// a new one.
    /// </summary>
    public float Speed
    {
        get { return ValueDecodeSimpleFloat(m_speed); }
        set
        {
            m_speed = ValueEncryptSimpleFloat(value);
            RandomUpdate();
        }
    }

    public float DodgeChance
    {
        get { return ValueDecodeSimpleFloat(m_dodgeChance); }
        set
        {
            m_dodgeChance = ValueEncryptSimpleFloat(value);
            RandomUpdate();
        }
    }

    public int MaxNormalAttack
    {
        get { return ValueDecodeSimpleInt(m_maxNormalAttack); }
        set
        {
            // Clamped to 0..7, e.g. 9 becomes 7 and -2 becomes 0. BaseActionInit runs only after
            // the value is re-encoded under the new random number.
            int tmpA = Mathf.Max(value, 0);
            tmpA = Mathf.Min(tmpA, 7);
            m_maxNormalAttack = ValueEncryptSimpleInt(tmpA);
            RandomUpdate();
            BaseActionInit();
        }
    }
    #endregion

    public int GetAttack()
    {
        return m_Attack;
    }

    public int GetLifePercent()
    {
        return m_addLifePercent;
    }

    public int GetLifeAfterEachKill()
    {
        return m_addLifeAfterEachKill;
    }

    public int GetExpPercent()
    {
        return (int)m_expPercentage;
    }

    public int GetGoldPercent()
    {
        return (int)m_goldPercentage;
    }

    public int GetMagicFind()
    {
        return m_magicFind;
    }

    public int GetAddMoveSpeed()
    {
        return m_addMoveSpeed;
    }

    public long GetCid()
    {
        return cid;
    }

    public long GetTeamId()
    {
        return m_teamId;
    }
    

    public float GetDoubleHitRate()
    {
        // Divided by 10, e.g. 35 gives 3.5.
        return m_doubleHitRate / 10.0f;
    }

    #endregion

    #region  Action

    /// <summary>
    /// 任务专用角色动作播放方法。不支持行为树处理。
    /// </summary>
    /// <param name="aniName">动作名称</param>
    /// <param name="loop">是否循环</param>
    /// <param name="length">如果不循环的话，length获取动作的长度</param>
    public void PlayTaskAnimation(string aniName, bool loop, ref float length)
    {
        // length is written only when the clip exists; otherwise the caller's value is left
        // unchanged and nothing plays.
        AnimationState pState = animation[aniName];

        if (pState != null)
        {
            length = pState.length;
            PlayTaskAnimation(aniName, loop, null);
        }
        else
        {
            DHDebug.Log("找不到动作" + aniName);
        }
    }

    /// <summary>
    /// 任务专用角色动作播放方法。可执行回调。不支持行为树处理。
    /// </summary>
    /// <param name="aniName"></param>
    /// <param name="loop"></param>
    public void PlayTaskAnimation(string aniName, bool loop, DHTimerCallBack callback = null)
    {
        // These resets run before any check, so even a missing clip cancels buffs, the current
        // action and every timer targeting this character.
        ClearAllBuffer();
        StopCurrAction(true);
        DHMain.m_timerManager.StopAllTimerByTarget(this);

        // For the local player, names starting with "attack" become a real attack toward a point
        // one unit to the right, and names containing "idle" go through letRoleIdle. Neither plays
        // the clip here, and the callback is dropped.
        if (cid == DHMain.playerFunction.cid)
        {
            if (aniName.StartsWith("attack"))
            {
                var vPos = this.T_transform.position + Vector3.right;
                wantToAttackTarget(vPos, false);

                return;
            }
            else if (aniName.Contains("idle"))
            {
                if (DHMain.currentSceneType == DHSceneType.eBattle)
                {
                    DHMain.playerFunction.switchWeaponMountPoint(false);
                    if (m_mainBone != null)
                    {
                        // Moves the root to the main bone's x and z while keeping its own height.
                        base.transform.position = new Vector3(m_mainBone.position.x, base.transform.position.y, m_mainBone.position.z);
                    }
                }
                letRoleIdle(0f);
                return;
            }
        }

        AnimationState pState = animation[aniName];

        // 动作不存在返回
        if (pState == null)
        {
            DHDebug.Log("找不到动作" + aniName);
            return;
        }
        
        animation.Play(aniName);
        PlayActionEffectSound(aniName, true);

        // A stand-up clip on a dead or pre-dead character chains beGhost onto the callback. It
        // only fires in non-looping mode, where a timer is started.
        if (aniName == "stand_up")
        {
            if (PreDead || (state == DH_CHAR_STATE.kStateDead))
            {
                callback += beGhost;
            }
        }

        // attack1 puts the character in the attack state, and the appended callback returns it to
        // idle when the clip's length has elapsed.
        if (aniName == "attack1" && state != DH_CHAR_STATE.kStateDead)
        {
            state = DH_CHAR_STATE.kStateAttack;
            callback += callBack_ResetStateFromTaskAttack;
        }

        if (aniName.Contains("idle"))
        {
            state = DH_CHAR_STATE.kStateIdle;
        }

        // Looping clips start no timer, so any callback passed with loop true is never called.
        if (loop)
        {
            pState.wrapMode = WrapMode.Loop;
        }
        else
        {
            // ClampForever holds the last frame after the clip ends; time is reset so a replayed
            // clip starts from the beginning.
            pState.wrapMode = WrapMode.ClampForever;
            pState.time = 0;
            if (callback != null)
            {
                DHMain.m_timerManager.StartTimer(callback, pState.length);
            }
        }
    }


    /// <summary>
    /// Returns to idle only if nothing has changed the state since the task attack began.
    /// </summary>
    private void callBack_ResetStateFromTaskAttack()
    {
        if (state == DH_CHAR_STATE.kStateAttack)
            state = DH_CHAR_STATE.kStateIdle;
    }

    #endregion

    #region Random Update Frequently
    /// <summary>
    /// The stats must be decoded with the old number before it changes, then encoded with the new
    /// one; swapping the order would corrupt all three. The new number lies between 100 and 99999.
    /// </summary>
    void RandomUpdate()
    {
        DecodeAllValues();

        mRandomNumber = UnityEngine.Random.Range(100.0f, 99999.0f);

        EncryptAllValues();
    }

    /// <summary>
    /// Encodes the three stats in place; call only on values decoded under the current
    /// mRandomNumber.
    /// </summary>
    void EncryptAllValues()
    {
        m_dodgeChance = ValueEncryptSimpleFloat(m_dodgeChance);
        m_maxNormalAttack = ValueEncryptSimpleInt(m_maxNormalAttack);
        m_speed = ValueEncryptSimpleFloat(m_speed);
    }

    void DecodeAllValues()
    {
        m_dodgeChance = ValueDecodeSimpleFloat(m_dodgeChance);
        m_maxNormalAttack = ValueDecodeSimpleInt(m_maxNormalAttack);
        m_speed = ValueDecodeSimpleFloat(m_speed);
    }

    // Encrypt & Decrypt

    int ValueEncryptSimpleInt(int value)
    {
        // Stores the truncated random number plus the value times four. For example, with
        // mRandomNumber 1000.5, value 5 becomes 1000 + 20 = 1020.
        return ((int)mRandomNumber + (value << 2));
    }

    int ValueDecodeSimpleInt(int value)
    {
        // Reverses the int encoding with an arithmetic shift, e.g. (1020 - 1000) >> 2 = 5.
        // Negative values also round-trip: -1 encodes to 996 and decodes as -4 >> 2 = -1.
        return ((value - (int)mRandomNumber) >> 2);
    }

    float ValueEncryptSimpleFloat(float value)
    {
        // Unlike the int form, this uses the full fractional random number, e.g. 1000.5 + 5 * 16 =
        // 1080.5.
        return (mRandomNumber + value * 16);
    }

    float ValueDecodeSimpleFloat(float value)
    {
        // For example, (1080.5 - 1000.5) / 16 = 5.
        return ((value - mRandomNumber) / 16);
    }
    #endregion

    #region  switch to mozun skill action

    /// <summary>
    /// Refreshes the first four skill buttons even when skill_id is not positive, in which case it
    /// stops there. Otherwise it puts the skill in advancedAction[0] with the given cooldown. For
    /// the local player only, button 0 is re-skinned and linked to that action.
    /// </summary>
    public void SwitchToMozunSkill(int skill_id, int skill_cd)
    {
        for (int i = 0; i < 4; ++i)
        {
            DHBattleSkillButtons b = DHBattleSkillButtons.GetSkillBtnByIndex(i);
            if (null != b)
                b.Refresh();
        }

        if (skill_id <= 0)
            return;

        advancedAction[0] = DHAction.Create(this, skill_id);
        if (null != advancedAction[0])
        {
            advancedAction[0].CoolDown = skill_cd;

            if (this == DHMain.playerFunction)
            {
                DHBattleSkillButtons btn2 = DHBattleSkillButtons.GetSkillBtnByIndex(0);
                if (null != btn2)
                {
                    // Sprite names for the button's normal, hover and pressed looks; the button is
                    // refreshed and reset after they change.
                    btn2.m_skillBtn.normalSprite = "mozun_xp1";
                    btn2.m_skillBtn.hoverSprite = "mozun_xp1";
                    btn2.m_skillBtn.pressedSprite = "mozun_xp2";
                    btn2.m_skillBtn.Refresh();
                    btn2.m_skillBtn.target.color = Color.white;
                    btn2.Refresh();
                    btn2.Reset();
                    advancedAction[0].SkillButton = btn2;
                }
            }
        }
    }

    /// <summary>
    /// No effect when no skill has been placed in advancedAction[0].
    /// </summary>
    public void MozunSkillReset()
    {
        if (advancedAction[0] != null)
            advancedAction[0].AttackReset();
    }


    #endregion

    /// <summary>
    /// Destroys the current follower object before taking the new one. Passing null clears the
    /// follower; the controller, if present, is pointed back at this character and the new follower
    /// is activated.
    /// </summary>
    protected void SetFollowers(GameObject follower, DHFollower followerCtrl)
    {
        if (m_follower != null)
        {
            Destroy(m_follower);
        }
        m_follower = follower;
        m_followerCtrl = followerCtrl;
        // Unity's bool conversion skips a null or destroyed controller.
        if (m_followerCtrl) m_followerCtrl.master = gameObject;
        if (m_follower != null)
        {
            m_follower.SetActive(true);
        }
    }
}
