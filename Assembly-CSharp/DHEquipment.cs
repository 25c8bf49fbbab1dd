/*
 * Applies level-based glow materials and bone-attached particle effects to equipment meshes,
 * driven by one decrypted XML config shared by every instance. LoadEquipmentConfig has to run
 * first to fill the static equipLevelConfig. setEffect then picks a shader from the equipment id,
 * character name, UI flag and level band. It fetches this item's config entry through
 * getEffectConfig, rewrites the renderer's material, and for some id and level pairs calls
 * createEffect to place prefabs from the item's asset bundle onto named bones. collectAllEffect is
 * a separate static path that reads a CollectAll entry and returns a main effect and two side
 * effects, while setEffect and createEffect append their instantiated effects to a list the caller
 * owns.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;


using UnityEngine;

public class DHEquipment
{
	
    /// <summary>
    /// One parsed EquipmentEffect entry: two Resources texture paths, three colours and two
    /// tilings. setEffect chooses from these according to its type and level band.
    /// </summary>
    public class DHEquipmentEffect
    {
        public string texturePath1;
        public string texturePath2;
        public Color matColor1;
        public Color matColor2;
        public Color matColor3;
        public Vector2 matTile1;
        public Vector2 matTile2;
        public DHEquipmentEffect(string tPath1, string tPath2, Color mColor1, Color mColor2, Color mColor3, Vector2 tile1, Vector2 tile2)
        {
            this.texturePath1 = tPath1;
            this.texturePath2 = tPath2;
            this.matColor1 = mColor1;
            this.matColor2 = mColor2;
            this.matColor3 = mColor3;

            this.matTile1 = tile1;
            this.matTile2 = tile2;
            // Tiling below 0.01 on either axis, including an unset 0 from the config, becomes 1 so
            // the texture does not collapse.
            if (this.matTile1.x < 0.01f)
                this.matTile1.x = 1.0f;
            if (this.matTile1.y < 0.01f)
                this.matTile1.y = 1.0f;
            if (this.matTile2.x < 0.01f)
                this.matTile2.x = 1.0f;
            if (this.matTile2.y < 0.01f)
                this.matTile2.y = 1.0f;
        }
    }
    /// <summary>
    /// Level thresholds for setEffect and createEffect. Below 20 an item gets a plain shader, and
    /// from 20 up it gets glow shaders and possibly bone effects.
    /// </summary>
    public const int effect1Level = 20;
    public const int effect2Level = 40;
    public const int effect3Level = 60;
    /// <summary>
    /// Shared by all instances and null until LoadEquipmentConfig succeeds. getEffectConfig returns
    /// early while it is null, but collectAllEffect dereferences it directly.
    /// </summary>
    private static XmlDocument equipLevelConfig = null;

    /// <summary>
    /// setEffect only proceeds for ids 1–6, which keeps the id - 1 index into
    /// DHCharacter.m_equipCategory in createEffect within 0–5.
    /// </summary>
    public int id;	//equipmentid
	public string name;	//equipmentname
	public string bundleName;	//bundle name

    public string mat_bundleName;

	/// <summary>
	/// Used only by createEffect to load bone-name holders and effect prefabs. When it is null, no
	/// bone effects are created.
	/// </summary>
	public AssetBundle data;

	public int level;

    /// <summary>
    /// meshId, matId and charName together with id form the config key and the asset name prefix.
    /// They default to 1, 1 and empty.
    /// </summary>
    private int meshId = 1;
    private int matId = 1;
    private string charName = string.Empty;
    private DHEquipmentEffect m_effect = null;

    /// <summary>
    /// These remember the key that produced m_effect, so that repeated setEffect calls with
    /// unchanged properties skip the XPath lookup.
    /// </summary>
    private string lastCharName = string.Empty;
    private int lastMeshId = 1;
    private int lastMatId = 1;
	
    /// <summary>
    /// Changing mesh_id, mat_id or char_name takes effect on the next getEffectConfig call, because
    /// the cache compares against the last* copies.
    /// </summary>
    public int mesh_id
    {
        get
        {
            return this.meshId;
        }
        set
        {
            this.meshId = value;
        }
    }
    public int mat_id
    {
        get
        {
            return this.matId;
        }
        set
        {
            this.matId = value;
        }
    }
    public string char_name
    {
        get
        {
            return this.charName;
        }
        set
        {
            this.charName = value;
        }
    }
    /// <summary>
    /// Loads the decrypted config once. It prefers DHMacro.dataPath and falls back to
    /// Application.dataPath. If decryption returns null, the config stays null and later lookups
    /// are skipped or fail.
    /// </summary>
    public static void LoadEquipmentConfig()
    {
        if (equipLevelConfig == null)
        {
            // The path is relative to DHMacro.dataPath. Application.dataPath is used only when
            // that file does not exist, and its existence is not checked again.
            string filePath = DHMacro.dataPath + "/XML/EquipmentLevelConfig.rc2";
            if (!File.Exists(filePath))
                filePath = Application.dataPath + "/XML/EquipmentLevelConfig.rc2";
            // A null result leaves equipLevelConfig null, so the next call tries the load again.
            string configXML = DHXML.DecryptRC2(filePath);
            if (configXML != null)
            {
                equipLevelConfig = new XmlDocument();
                equipLevelConfig.LoadXml(configXML);
            }
        }
    }

    private void getEffectConfig()
    {
        // With no config loaded, m_effect keeps whatever it held, and setEffect stops when that is
        // null.
        if (equipLevelConfig == null)
            return;
        // Caches on charName, meshId and matId only, not id. If no element matches, m_effect is
        // cleared.
        if (this.charName == this.lastCharName && this.meshId == this.lastMeshId && this.matId == this.lastMatId && this.m_effect != null)
            return;
        // A cache hit also needs a non-null m_effect, so a key with no config entry is looked up
        // again on every call. The last* values are stored before the lookup.
        this.lastCharName = this.charName;
        this.lastMatId = this.matId;
        this.lastMeshId = this.meshId;        
        // The key looks like "charName_id_meshId_matId", for example "12_1_2_3".
        string effectId = this.charName + "_" + this.id + "_" + this.meshId + "_" + this.matId;
        string xmlPath = string.Format("EquipmentEffects/EquipmentEffect[@id='{0}']", effectId);
        // Only the first element with this id attribute is used. A matching node that is not an
        // element also counts as a miss.
        XmlElement xmlElement = equipLevelConfig.SelectSingleNode(xmlPath) as XmlElement;
        if (xmlElement != null)
        {
            string tPath1 = DHXML.GetValueWithString(xmlElement, "Illusion1Path");
            string tPath2 = DHXML.GetValueWithString(xmlElement, "Illusion2Path");
            Color mColor1 = DHXML.GetValueWithColor(xmlElement, "Illusion1Color");
            Color mColor2 = DHXML.GetValueWithColor(xmlElement, "Illusion2Color");
            Color mColor3 = DHXML.GetValueWithColor(xmlElement, "Illusion3Color");
            // The tilings go through the constructor, which replaces any component below 0.01 with
            // 1.
            Vector2 tile1 = DHXML.GetValueWithVector2ForShader(xmlElement, "Tile1");
            Vector2 tile2 = DHXML.GetValueWithVector2ForShader(xmlElement, "Tile2");
            this.m_effect = new DHEquipmentEffect(tPath1, tPath2, mColor1, mColor2, mColor3, tile1, tile2);
        }
        else
        {
            this.m_effect = null;
        }

    }

    public void setEffect(GameObject equip, Transform[] bones, List<GameObject> effects, bool isUI = false, bool isWeaponBack = true)
    {
        // The legacy renderer shortcut must be non-null, and the effects below also need a
        // SkinnedMeshRenderer component on the same object.
        if (equip == null || equip.renderer == null)
            return;
        // Only equipment ids 1–6 with a nonzero mesh get level effects.
        if (this.id < 1 || this.id > 6 || this.meshId == 0)
            return;
        //限制美杜莎不能发光
        if (this.charName.StartsWith("3"))
            return;
        SkinnedMeshRenderer _renderer = equip.GetComponent<SkinnedMeshRenderer>();
        if (_renderer == null )
            return;
        // Low levels get a plain shader and an identity main-texture offset and scale. The
        // material keeps any name set by an earlier glow pass.
        if (level < effect1Level)
        {
            //简单贴图
            string shaderName = "DH/SimpleDiffuse";
            // Id 1 on character "13" and id 6 use double-sided shaders. When isUI is set, the UI
            // variant of the same choice replaces it, and every other id falls back to the simple
            // UI diffuse.
            if(this.id == 1 && char_name == "13")
                shaderName = "DH/DoubleSided Diffuse";
            else if(this.id == 6)
                shaderName = "DH/Transparent/DoubleSided";
            if(isUI)
            {
                if(this.id == 1 && char_name == "13")
                    shaderName = "DH/DoubleSided DiffuseUI";
                else if(this.id == 6)
                    shaderName = "DH/Transparent/DoubleSidedUI";
                else
                    shaderName = "DH/SimpleDiffuseUI";
            }
            _renderer.material.shader = Shader.Find(shaderName);
            _renderer.material.mainTextureOffset = Vector2.zero;
            _renderer.material.mainTextureScale = Vector2.one; 
        }
        else
        {
            Texture2D t1 = null;
            Texture2D t2 = null;
            Color color = Color.white;
            // type encodes the shader variant. 1–4 are two-layer, 5–8 are three-layer (these need
            // the second texture), 9–10 are wings and 11–12 are wizard wings (no first texture).
            int type = 1;
            // Traced choices: without isUI, id 1 on "13" gives type 2, id 6 on "13" gives 11,
            // other id 6 gives 9, and anything else stays 1. With isUI these become 3, 12, 10 and
            // 4.
            string shaderName = "Custom/DH_Fluxay2layer";
            if(this.id == 1 && char_name == "13")
            {
                shaderName = "Custom/DH_Fluxay2layerDouble";
                type = 2;
            }
            else if(this.id == 6)
            {
                if(char_name == "13")
                {
                    shaderName = "Custom/DH_WingEffectWizzard";
                    type = 11;
                }
                else
                {
                    shaderName = "Custom/DH_WingEffect";
                    type = 9;
                }
            }
            if(isUI)
            {
                if(this.id == 1 && char_name == "13")
                {
                    shaderName = "Custom/DH_Fluxay2layerDoubleUI";
                    type = 3;
                }
                else if(this.id == 6)
                {
                    if(char_name == "13")
                    {
                        shaderName = "Custom/DH_WingEffectWizzardUI";
                        type = 12;
                    }
                    else
                    {
                        shaderName = "Custom/DH_WingEffectUI";
                        type = 10;
                    }
                }
                else
                {
                    shaderName = "Custom/DH_Fluxay2layerUI";
                    type = 4;
                }
            }
            // Levels 20–39 keep the two-layer choice. Levels 40–59 upgrade only id 1 to three
            // layers. At 60 and above, everything except wings upgrades.
            if (level >= effect1Level && level < effect2Level)
            {
                //第二层高光发光不发光
            }
            else if (level >= effect2Level && level < effect3Level)
            {
                //头翼高光发光不发光
                if (this.id == 1)
                {
                    if (char_name == "13")
                    {
                        shaderName = "Custom/DH_Fluxay3layerDouble";
                        type = 5;
                    }
                    else
                    {
                        shaderName = "Custom/DH_Fluxay3layer";
                        type = 6;
                    }
                    if(isUI)
                    {
                        if (char_name == "13")
                        {
                            shaderName = "Custom/DH_Fluxay3layerDoubleUI";
                            type = 7;
                        }
                        else
                        {
                            shaderName = "Custom/DH_Fluxay3layerUI";
                            type = 8;
                        }
                    }
                }
            }
            else if (level >= effect3Level)
            {
                // At 60 and above, id 6 keeps the wing shader and type from the earlier choice.
                // Every other id moves to a three-layer type, 5 or 6, or 7 or 8 with isUI.
                if (this.id != 6)
                {
                    if (this.id == 1 && char_name == "13")
                    {
                        shaderName = "Custom/DH_Fluxay3layerDouble";
						type = 5;
                    }
					else
					{
						shaderName = "Custom/DH_Fluxay3layer";
						type = 6;
					}
                    if(isUI)
                    {
                        if (this.id == 1 && char_name == "13")
                        {
                            shaderName = "Custom/DH_Fluxay3layerDoubleUI";
                            type = 7;
                        }
                        else
                        {
                            shaderName = "Custom/DH_Fluxay3layerUI";
                            type = 8;
                        }
                    }
                }
            }
            else
            {
                return;
            }
            // The config lookup comes after the shader choice. A missing entry returns before the
            // material is touched, so the previous look stays.
            this.getEffectConfig();
            if (this.m_effect == null)
                return;
            // Types 11 and 12 need no first texture. Any required texture that Resources cannot
            // load aborts without changing the material.
            if (type < 11)
            {
                t1 = Resources.Load(this.m_effect.texturePath1) as Texture2D;
                if (t1 == null)
                    return;
            }
            // Example: level 45, id 1, character "12", not UI gives type 6. It loads both textures
            // and uses matColor2, which the 40–59 override then sets again. Level 65 with id 6 and
            // a character other than "13" gives type 9: it starts with matColor1 and ends with
            // matColor3.
            if(type > 4 && type < 9)
            {
                t2 = Resources.Load(this.m_effect.texturePath2) as Texture2D;
                if (t2 == null)
                    return;
                color = this.m_effect.matColor2;
            }
            else
            {
                color = this.m_effect.matColor1;
            }
            // The level band overrides the colour chosen by type: levels 40–59 use colour 2, and
            // wings at 60 and above use colour 3.
            if (level >= effect2Level && level < effect3Level)
            {
                color = this.m_effect.matColor2;
            }
            if (level >= effect3Level && id == 6)
            {
                color = this.m_effect.matColor3;
            }
            // A wing colour with zero alpha means no glow, so the material is left untouched.
            if (color.a == 0.0f && this.id == 6)
            {
                return;
            }
            // The existing main texture is captured before the shader swap and reassigned to
            // _MainTex, so the base look survives.
            Texture bakTexture = _renderer.material.mainTexture;
            // The renderer's own material is modified in place and then assigned back, so the
            // original main texture and the level textures end up on the same material.
            Material bakMaterial = _renderer.material;
            // 改变层叠顺序的材质加后缀
            if(bakMaterial.name != "level_up")
                bakMaterial.name = "level_up";
            bakMaterial.shader = Shader.Find(shaderName);
            bakMaterial.SetTexture("_MainTex", bakTexture);
            // Only types below 11 bind the first effect texture, tiled by Tile1 with a zero
            // offset.
            if(type < 11)
            {
                bakMaterial.SetTexture("_MainTex2", t1);
                bakMaterial.SetTextureScale("_MainTex2", this.m_effect.matTile1);
                bakMaterial.SetTextureOffset("_MainTex2", Vector2.zero);
            }
            bakMaterial.SetColor("_Color", color);
            // Three-layer types 5–8 also bind the second texture with Tile2. _Color2 always takes
            // matColor3, whatever colour was chosen for _Color.
            if(type > 4 && type < 9)
            {
                bakMaterial.SetTexture("_MainTex3", t2);
                bakMaterial.SetTextureScale("_MainTex3", this.m_effect.matTile2);
                bakMaterial.SetTextureOffset("_MainTex3", Vector2.zero);
                bakMaterial.SetColor("_Color2", this.m_effect.matColor3);
            }
            _renderer.material = bakMaterial;
            // 如果是翅膀
            if ((level >= effect3Level && id == 1) || (id == 6 && level >= effect1Level))
            {
                // 创建特效
                if (bones != null)
                    createEffect(bones, isUI, effects, isWeaponBack);
            }
        }
	}
    /// <summary>
    /// Destroys every effect immediately and empties the list, so the caller can reuse it.
    /// </summary>
    void clearEquipmentEffect(List<GameObject> effects)
    {
        // A null or empty list returns without doing anything.
        if (effects == null || effects.Count <= 0)
            return;
        for (int i = 0; i < effects.Count; ++i)
        {
            // DestroyImmediate removes the objects at once, unlike the deferred Destroy used when
            // a bone is not found.
            if (effects[i] != null)
                GameObject.DestroyImmediate(effects[i]);
        }
        effects.Clear();
    }
    void createEffect(Transform[] bones, bool isUI, List<GameObject> effects, bool isBack)
    {
        // Also needs a loaded asset bundle and a level of at least 20. Any missing piece means no
        // effect is created.
        if (bones == null || effects == null || this.data == null || this.level < effect1Level)
            return;
        bool boneFinded = false;
        StringHolder boneName = null;
        string bone = null;
        UnityEngine.Object effect = null;
        GameObject effectObject = null;
        string levelStr = string.Empty;
        // Asset suffix by level: _L10 for 20–39, _L20 for 40–59, and none from 60. For example,
        // "12_<category>_2_3_L10".
        if (this.level < effect2Level)
            levelStr = "_L10";
        else if (this.level < effect3Level)
            levelStr = "_L20";
        // Example: level 45 with charName "12", meshId 2 and matId 3 builds
        // "12_<category>_2_3_L20". The category comes from DHCharacter.m_equipCategory at id - 1.
        string baseStr = this.charName + "_" + DHCharacter.m_equipCategory[this.id - 1] + "_" + this.meshId + "_" + this.matId + levelStr;
        // Id 1 shown from the front loads the _bak variants.
        if (isBack || this.id != 1)
        {
            boneName = (StringHolder)this.data.Load(baseStr + "_ebonename", typeof(StringHolder));
            effect = this.data.Load(baseStr + "_effect", typeof(GameObject));
        }
        else
        {
            boneName = (StringHolder)this.data.Load(baseStr + "_bak_ebonename", typeof(StringHolder));
            effect = this.data.Load(baseStr + "_bak_effect", typeof(GameObject));
        }
        // Only the first bone name in the holder is used. An empty or missing holder leaves bone
        // null, so nothing is instantiated.
        if (boneName != null && boneName.content != null && boneName.content.Length > 0)
            bone = boneName.content[0];
        if (bone != null && effect != null)
            effectObject = (GameObject)GameObject.Instantiate(effect);
        if (effectObject != null)
        {
            // The first bone whose name matches gets the effect. If none matches, the new object
            // is destroyed and never added to effects.
            foreach (Transform t in bones)
            {
                if (t != null && t.name == bone)
                {
                    Vector3 bakEffectPosition = effectObject.transform.localPosition;
                    Vector3 bakEffectRotation = effectObject.transform.localEulerAngles;
                    Vector3 bakEffectScale = effectObject.transform.localScale;
                    // Local transform values are saved and restored around reparenting, so the
                    // prefab keeps its authored offset relative to the bone.
                    effectObject.transform.parent = t;
                    effectObject.transform.localPosition = bakEffectPosition;
                    effectObject.transform.localEulerAngles = bakEffectRotation;
                    effectObject.transform.localScale = bakEffectScale;
                    boneFinded = true;
                    break;
                }
            }
            if (!boneFinded)
                GameObject.Destroy(effectObject);
            else
            {
                effectObject.SetActive(true);
                effects.Add(effectObject);
                if(isUI)
                {
                    // Every transform in the effect's hierarchy is moved to the "ui" layer, not
                    // just the root.
                    int uiLayer = LayerMask.NameToLayer("ui");
                    Transform[] tts = effectObject.GetComponentsInChildren<Transform>();
                    foreach(Transform tt in tts)
                    {
                        tt.gameObject.layer = uiLayer;
                    }
                }
            }
        }
        //2层特效
        // 首饰2_1张
        if (this.id == 1 && this.char_name == "12" && !isBack)
        {
            // A second pass loads a further pair of assets: "_bak_2" for id 1 on character "12"
            // when not shown from the back, and "_R" for id 6. Every other id stops after the
            // single effect.
            boneName = (StringHolder)this.data.Load(baseStr + "_bak_2_ebonename", typeof(StringHolder));
            effect = this.data.Load(baseStr + "_bak_2_effect", typeof(GameObject));
        }
        // 翅膀2张
        else if (this.id == 6)
        {
            boneName = (StringHolder)this.data.Load(baseStr + "_R_ebonename", typeof(StringHolder));
            effect = this.data.Load(baseStr + "_R_effect", typeof(GameObject));
        }
        else
        {
            return;
        }
        
        if (boneName != null && boneName.content != null && boneName.content.Length > 0)
            bone = boneName.content[0];
        if (bone != null && effect != null)
            effectObject = (GameObject)GameObject.Instantiate(effect);
        if (effectObject != null)
        {
            foreach (Transform t in bones)
            {
                if (t != null && t.name == bone)
                {
                    Vector3 bakEffectPosition = effectObject.transform.localPosition;
                    Vector3 bakEffectRotation = effectObject.transform.localEulerAngles;
                    Vector3 bakEffectScale = effectObject.transform.localScale;
                    effectObject.transform.parent = t;
                    effectObject.transform.localPosition = bakEffectPosition;
                    effectObject.transform.localEulerAngles = bakEffectRotation;
                    effectObject.transform.localScale = bakEffectScale;
                    boneFinded = true;
                    break;
                }
            }
            if (!boneFinded)
                GameObject.Destroy(effectObject);
            else
            {
                effectObject.SetActive(true);
                effects.Add(effectObject);
                if (isUI)
                {
                    int uiLayer = LayerMask.NameToLayer("ui");
                    Transform[] tts = effectObject.GetComponentsInChildren<Transform>();
                    foreach (Transform tt in tts)
                    {
                        tt.gameObject.layer = uiLayer;
                    }
                }
            }
        }
	}
    /// <summary>
    /// 技能宠物作用于主角身上的特效
    /// </summary>
    public static GameObject[] collectAllEffect(Transform mainBone, Transform leftBone, Transform rightBone, string name, int suitId)
    {
        // Returns null when any bone or the name is missing.
        if(mainBone == null || string.IsNullOrEmpty(name) || leftBone == null || rightBone == null)
            return null;
        // Slots are fixed: 0 holds the main effect, 1 the left-bone copy and 2 the right-bone
        // copy.
        GameObject[] effectObjects = new GameObject[3];
        // suitId is zero-padded to three digits, so 5 becomes "name_005".
        string effectId = string.Format("{0}_{1:000}", name, suitId);
        string xmlPath = string.Format("EquipmentEffects/CollectAll[@id='{0}']", effectId);
        // This assumes LoadEquipmentConfig has already run; here equipLevelConfig is used without
        // a null check.
        XmlElement xmlElement = equipLevelConfig.SelectSingleNode(xmlPath) as XmlElement;
        if(xmlElement != null)
        {
            // The EffectPath value from the config is appended to a fixed Resources folder prefix.
            string effectPath = "effect/universally/30tao/" + DHXML.GetValueWithString(xmlElement, "EffectPath");
            UnityEngine.Object effect = Resources.Load(effectPath);
            if(effect != null)
            {
                GameObject mainEffectObject = (GameObject)GameObject.Instantiate(effect);
                if(mainEffectObject != null)
                {
                    // Only the prefab's local rotation is kept. Scale and position are reset to
                    // one and zero on the bone, unlike createEffect, which keeps all three.
                    Vector3 bakEffectRotation = mainEffectObject.transform.localEulerAngles;
                    mainEffectObject.transform.parent = mainBone;
                    mainEffectObject.transform.localScale = Vector3.one;
                    mainEffectObject.transform.localPosition = Vector3.zero;
                    mainEffectObject.transform.localEulerAngles = bakEffectRotation;
                }
                else
                    return null;
                effectObjects[0] = mainEffectObject;
            }
            else
                return null;
            // Side effects use the main path plus "_jian", and one instance goes on each hand
            // bone. If it is missing, the main effect is destroyed and null is returned, so
            // callers never receive a partial set.
            effectPath += "_jian";
            effect = Resources.Load(effectPath);            
            if (effect != null)
            {
                GameObject effectObject = (GameObject)GameObject.Instantiate(effect);
                if (effectObject != null)
                {
                    Vector3 bakEffectRotation = effectObject.transform.localEulerAngles;
                    effectObject.transform.parent = leftBone;
                    effectObject.transform.localScale = Vector3.one;
                    effectObject.transform.localPosition = Vector3.zero;
                    effectObject.transform.localEulerAngles = bakEffectRotation;
                }
                // The same loaded "_jian" prefab is instantiated twice, once for each hand bone.
                effectObjects[1] = effectObject;
                effectObject = (GameObject)GameObject.Instantiate(effect);
                if(effectObject != null)
                {
                    Vector3 bakEffectRotation = effectObject.transform.localEulerAngles;
                    effectObject.transform.parent = rightBone;
                    effectObject.transform.localScale = Vector3.one;
                    effectObject.transform.localPosition = Vector3.zero;
                    effectObject.transform.localEulerAngles = bakEffectRotation;
                }
                effectObjects[2] = effectObject;
            }
            else
            {
                GameObject.Destroy(effectObjects[0]);
                return null;
            } 
            
            return effectObjects;
        }
        // An id with no matching CollectAll element gives null, and nothing is instantiated.
        return null;
    }
}
