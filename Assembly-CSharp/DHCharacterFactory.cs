/*
 * Builds character GameObjects from asset bundles and gives each the behaviour component for its
 * character type. createCharacter chooses a model loader by DH_CHAR_TYPE, falls back to a fixed
 * resource id for some types and sets the tag and layer. It then adds the component, runs its init
 * calls and makes sure an Animation component exists. The loaders end in GenerateRoot, which
 * instantiates the "characterbase" asset from a bundle that GetEquipmentBundle opens once and
 * caches in one of two static dictionaries. CreatePcFromRemote, CreatePcForPK and
 * CreateOtherMozunPlayer wrap createCharacter and apply server data to the resulting
 * DHPassiveRole.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Cmd;
using DHScripts;
using System.IO;

public static class DHCharacterFactory
{
	/// <summary>
	/// Both caches are keyed by bundle name, and isEnemy picks the second one.
	/// UnloadEnemyAssetBundle can empty the second cache, while nothing in this class clears the
	/// first.
	/// </summary>
	static Dictionary<string, AssetBundle> m_equipmentBundle = new Dictionary<string, AssetBundle>();
	static Dictionary<string, AssetBundle> m_enemyBundle = new Dictionary<string, AssetBundle>();

    // 生成魔法角色
    public static GameObject createMagicCharacter(int resId, int matId)
    {
        // The model is loaded through the enemy cache. The returned root keeps its name, but all
        // its children are moved under DHMain.player.
        GameObject model = null;
        model = DHCharacterFactory.GenerateNonPlayerModle(resId,true);
        if (null != model)
        {
            // 设置层的属性
            model.layer = LayerMask.NameToLayer("our");                                 // 设置layer

            // 父节点到玩家的子节点下
            int childCount = model.transform.childCount;
            // Children are collected before any reparenting because moving a child changes the
            // root's child list and the GetChild indices mid-loop.
            Transform[] transforms = new Transform[childCount];
            for (int i = 0; i < childCount; i++)
            {
                transforms[i] = model.transform.GetChild(i);                            // 获取子节点
                transforms[i].gameObject.layer = LayerMask.NameToLayer("our");
            }
            for (int i = 0; i < childCount; i++)
            {
                transforms[i].parent = DHMain.player.transform;                          // 设置子节点.
            }

            // A nonzero matId initializes DHMain.playerFunction with this resId and matId, not the
            // new model.
            if (matId != 0)
            {
                DHMain.playerFunction.Init();
                DHMain.playerFunction.initWithAssetBundle(resId, matId);
                model.name = matId.ToString();
            }
        }

        return model;

    }
	
	public static GameObject createCharacter(DH_CHAR_TYPE type, int resId, int matId = 0)
	{
		// Types without a fallback id (other player, other mozun player, follower) return null
		// when their bundle cannot be loaded.
		GameObject model = null;
		Debug.Log ("createCharacter: type = "+ type + " resid = " + resId + " matId = " + matId);
		switch(type)
		{
		case DH_CHAR_TYPE.kTypeNPC:
			model = DHCharacterFactory.GenerateNonPlayerModle(resId);
			if (model == null)
			{
				model = DHCharacterFactory.GenerateNonPlayerModle(33041101); //NPC默认屠夫
			}
			if (null != model)
			{
				model.tag = "npc";
				model.layer = LayerMask.NameToLayer("enemy");
				DHCharacter character = model.AddComponent<DHNpc>();
				character.type = type;
				character.res_id = resId;
				character.ColliderBoxInit();
				character.SoundsInit();
				character.showNameInit();
				if (matId != 0)
				{
					// 获取材料Item进行初始化
					character.initWithAssetBundle(resId, matId);
					model.name = matId.ToString();
				}
			}
			break;

		case DHScripts.DH_CHAR_TYPE.kTypePlayer:
		     // A missing player bundle yields an empty GameObject named "000", so this branch
		     // always produces a model. The model is left inactive, so the caller must activate
		     // it.
		     model = GeneratePlayerModle(resId);
			if (model == null)
			{
				model = new GameObject("000");
			}
			if (null != model)
			{
				model.tag = "player";
				model.layer = LayerMask.NameToLayer("our");
				DHPlayer player = model.AddComponent<DHPlayer>();
				// For players, resId doubles as pid and goes through GeneratePlayerModle's
				// profession mapping.
				player.pid = resId;
				player.res_id = resId;
				player.ColliderBoxInit();
				player.SkillInit();
				player.SoundsInit();
				player.showNameInit();
				model.SetActive(false);
			}
			break;

		case DHScripts.DH_CHAR_TYPE.kTypeOtherPlayer:
			model = GeneratePlayerModle(resId);
			if (null != model)
			{
				model.tag = "passiveRole";
				model.layer = LayerMask.NameToLayer("our");
				DHPassiveRole passiveRole = model.AddComponent<DHPassiveRole>();
				passiveRole.pid = resId;
				passiveRole.res_id = resId;
				passiveRole.ColliderBoxInit();
				passiveRole.SoundsInit();
				passiveRole.showNameInit();
			}
			break;

		case DH_CHAR_TYPE.kTypeMozunPlayer:
			// pid comes from DHMain.playerFunction and the object name from DHMain.player, so both
			// must exist before this type is created.
			model = DHNonPlayerAvatar.CreateAvatar111(resId, matId);
			if (null != model)
			{
				model.tag = "player";
				model.layer = LayerMask.NameToLayer("our");
				DHPlayer player = model.AddComponent<DHPlayer>();
				player.pid = DHMain.playerFunction.pid;
				player.res_id = resId;
				player.type = type;
				player.ColliderBoxInit();
                player.showNameInit();
				player.SkillInit();
				player.SoundsInit();
				model.name = DHMain.player.name;
			}
			break;

		case DH_CHAR_TYPE.kTypeOtherMozunPlayer:
			model = DHCharacterFactory.GenerateNonPlayerModle(resId);
			if (null != model)
			{
				model.tag = "passiveRole";
				model.layer = LayerMask.NameToLayer("our");
				DHPassiveRole passiveRole = model.AddComponent<DHPassiveRole>();
				passiveRole.pid = resId;
				passiveRole.res_id = resId;
				passiveRole.type = type;
				passiveRole.ColliderBoxInit();
				passiveRole.SoundsInit();
				passiveRole.showNameInit();
				if (matId != 0)
				{
					// 获取材料Item进行初始化
					passiveRole.initWithAssetBundle(resId, matId);
					model.name = matId.ToString();
				}
			}
			break;

		case DH_CHAR_TYPE.kTypeFollower:
			// Followers load through the equipment cache (isEnemy false) and get no tag, layer or
			// init calls.
			model = GenerateNonPlayerModle(resId, false);
			if (null != model)
			{
				DHFollower player = model.AddComponent<DHFollower>();
			}
			break;
		case DH_CHAR_TYPE.kTypeEnemy:
			model = DHCharacterFactory.GenerateNonPlayerModle(resId);
			if (model == null)
			{
				model = DHCharacterFactory.GenerateNonPlayerModle(31011101);
			}
			if (null != model)
			{
				model.tag = "enemy";
				model.layer = LayerMask.NameToLayer("enemy");
				DHEnemy character = model.AddComponent<DHEnemy>();
				character.ColliderBoxInit();
				character.type = type;
				character.res_id = resId;
				character.SkillInit();
				character.showNameInit();
				if (matId != 0)
				{
					character.initWithAssetBundle(resId, matId);
					model.name = matId.ToString();
				}
			}
			break;
			
		case DH_CHAR_TYPE.kTypeBoss:
			model = DHCharacterFactory.GenerateNonPlayerModle(resId);
			if (model == null)
			{
				model = DHCharacterFactory.GenerateNonPlayerModle(32011101);
			}
			if (null != model)
			{
				model.tag = "enemy";
				model.layer = LayerMask.NameToLayer("enemy");
				DHEnemy character = model.AddComponent<DHEnemy>();
				character.ColliderBoxInit();
				character.type = type;
				character.res_id = resId;
				character.showNameInit();
				character.SkillInit();
				if (matId != 0)
				{
					character.initWithAssetBundle(resId, matId);
					model.name = matId.ToString();
				}
			}
			break;
		case DH_CHAR_TYPE.kTypeElite:
			model = DHCharacterFactory.GenerateNonPlayerModle(resId);
			if (model == null)
			{
				model = DHCharacterFactory.GenerateNonPlayerModle(31011101);
			}
			if (null != model)
			{
				model.tag = "enemy";
				model.layer = LayerMask.NameToLayer("enemy");
				DHEnemy character = model.AddComponent<DHEnemy>();
				character.ColliderBoxInit();
				character.type = type;
				character.res_id = resId;
				character.SkillInit();
				character.showNameInit();
				if (matId != 0)
				{
					// The elite branch differs from the enemy branch only by passing true as the
					// third argument here.
					character.initWithAssetBundle(resId, matId, true);
					model.name = matId.ToString();
				}
			}
			break;
		case DH_CHAR_TYPE.kBreakableObj:
			// Breakable objects get no SkillInit, SoundsInit or showNameInit.
			model = DHCharacterFactory.GenerateNonPlayerModle(resId, true);
			if (model == null)
			{
				model = DHCharacterFactory.GenerateNonPlayerModle(34021001);
			}
			if (null != model)
			{
				model.tag = "breakableObject";
				model.layer = LayerMask.NameToLayer("breakableObj");
				DHBreakableObject character = model.AddComponent<DHBreakableObject>();
				character.ColliderBoxInit();
				character.type = type;
				character.res_id = resId;
			}
			break;
		}

		// Any model created above, including the empty player fallback, ends up with an Animation
		// component.
		if(null != model && model.GetComponent<Animation>() == null)
		{
			model.AddComponent<Animation>();
		}

		return model;
	}
	
	public static GameObject	GeneratePlayerModle(int profession)
	{
		GameObject model = null;
		// Ids above 20 map to 10 plus their last digit, so 23 loads "13" and 31 loads "11". An id
		// of 20 or less is used as it is.
		if (profession > 20)
		{
			int _i = profession % 10;
			_i += 10;
			model = DHCharacterFactory.GenerateRoot(_i.ToString());
		}
		else
		{
			model = DHCharacterFactory.GenerateRoot(profession.ToString());
		}
		return model;
	}
	
	public static GameObject	GenerateNonPlayerModle(int resId, bool isEnemy = true)
	{
		string name = resId.ToString();
		// The bundle name is the decimal resId plus "_characterbase", and the default isEnemy of
		// true places the bundle in the enemy cache.
		GameObject model = DHCharacterFactory.GenerateRoot(name, isEnemy);
		
		return model;
	}
	
	/// <summary>
	/// Both Resources loaders return null for a null or empty name, load characters/name/name and
	/// name the clone after the input.
	/// </summary>
	public static GameObject GenerateRootTest(string name)
	{
		if (name == null || name == string.Empty)
		{
			return null;
		}
		GameObject root = (GameObject)GameObject.Instantiate(Resources.Load(string.Format("characters/{0}/{1}", name, name)));
		root.name = name;
		return root;
	}

	public static GameObject GenerateRoot3(string name)
	{
		if (name == null || name == string.Empty)
		{
			return null;
		}
		GameObject root = (GameObject)GameObject.Instantiate(Resources.Load(string.Format("characters/{0}/{1}", name, name)));
		root.name = name;
		return root;
	}
	
	public static GameObject GenerateRoot2(string name)
	{
		// Unlike the two loaders above, this one has no name check and loads from under
		// Prefabs/Character.
		GameObject root = (GameObject)GameObject.Instantiate(Resources.Load(string.Format("Prefabs/Character/{0}/{1}", name, name)));
		root.name = name;
		return root;
	}

	public static GameObject GenerateRoot(string name, bool isEnemy = false)
	{
		// Returns null when the bundle cannot be found. A found instance is named after the input
		// and raised 0.1 on local y.
		AssetBundle ab = GetEquipmentBundle(name + "_characterbase", isEnemy);
		GameObject root = null;
		if (ab != null)
		{
			root = (GameObject)GameObject.Instantiate(ab.Load("characterbase", typeof(GameObject)));
		}
        if (null != root)
        {
            root.name = name;
            root.transform.localPosition = new Vector3(0f, 0.1f, 0f);
			AnimationController animController = root.GetComponent<AnimationController>();
			if (animController)
			{
				// DestroyImmediate removes the AnimationController at once, so callers checking
				// components right after this call no longer see it.
				GameObject.DestroyImmediate(animController);
			}
			// 根据画质保留高模或低模
			SkinnedMeshRenderer[] renderers = root.GetComponentsInChildren<SkinnedMeshRenderer>();
			if (renderers != null)
			{
				for (int i = 0; i < renderers.Length; i++)
				{
					// A mesh named X pairs with X_low. Quality below 2 destroys X, otherwise X_low
					// is destroyed: "body" and "body_low" at level 1 keep only "body_low". Meshes
					// without a pair stay.
					SkinnedMeshRenderer highMesh = renderers[i];
					// Destroyed entries compare equal to null under Unity's object equality, so
					// meshes already removed with an earlier pair are skipped.
					if (highMesh == null || highMesh.name.EndsWith("_low"))
					{
						continue;
					}
					string lowName = highMesh.name + "_low";
					for (int j = 0; j < renderers.Length; j++)
					{
						SkinnedMeshRenderer lowMesh = renderers[j];
						if (lowMesh != null && lowMesh.name == lowName)
						{
							if (DHMain.qualityLevel < 2)
							{
								if (highMesh != null)
								{
									GameObject.DestroyImmediate(highMesh.gameObject);
								}
							}
							else if (lowMesh != null)
							{
								GameObject.DestroyImmediate(lowMesh.gameObject);
							}
							break;
						}
					}
				}
			}
        }
        return root;
	}
	
	static public AssetBundle GetEquipmentBundle(string name, bool isEnemy = false)
	{
		AssetBundle bundle = null;
		Dictionary<string, AssetBundle>	bundleList = null;
		if(isEnemy)
		{
			bundleList = m_enemyBundle;
		}
		else
		{
			bundleList = m_equipmentBundle;
		}
		// Only successful loads are cached, so a missing file is searched for again on every call.
		if (bundleList.ContainsKey (name) == false) 
		{
			// DHMacro.dataPath is tried first, then Application.dataPath, each under
			// /assetbundles/ with the .assetbundle extension.
			string path = DHMacro.dataPath + "/assetbundles/" + name + ".assetbundle";
			if (System.IO.File.Exists (path) == false)
			{
				path = Application.dataPath + "/assetbundles/" + name + ".assetbundle";
			}
			if (System.IO.File.Exists (path)) 
			{
				bundle = AssetBundle.CreateFromFile (path);
				if (bundle != null)
				{
					bundleList.Add (name, bundle);
				}
			}
		}
		else 
		{
			bundle = bundleList [name];
		}
		return bundle;
	}
	
	public static void UnloadEnemyAssetBundle()
	{
		foreach(KeyValuePair<string, AssetBundle> kvp in m_enemyBundle)
		{
			AssetBundle ab = kvp.Value;
			if(ab != null)
			{
				// Unload(false) frees the bundle's own data but leaves objects already loaded from
				// it alive. Clearing the cache then makes the next request open the file again.
				ab.Unload(false);
			}
		}
		m_enemyBundle.Clear();
	}

	public static DHCharacter	getCharacterByTag(GameObject gameObject)
	{
		DHCharacter character = null;
		// Only the "player" and "enemy" tags resolve; any other tag, such as "npc" or
		// "passiveRole", returns null.
		if(gameObject.tag == "player")
		{
			character = gameObject.GetComponent<DHPlayer>();
		}
		else if(gameObject.tag == "enemy")
		{
			character = gameObject.GetComponent<DHEnemy>();
		}
		return character;
	}
	
	static public GameObject CreatePcFromRemote(CharacterShow showInfo, bool enforceUpdateEquip = true)
	{
		if (showInfo == null)
		{
			return null;
		}
		// The remote pid doubles as resId, so it selects the base model through
		// GeneratePlayerModle.
		GameObject fallModel = DHCharacterFactory.createCharacter(DH_CHAR_TYPE.kTypeOtherPlayer, showInfo.pid);
		if (fallModel != null)
		{
			DHPassiveRole passiveRole = fallModel.GetComponent<DHPassiveRole>();
			if (passiveRole != null)
			{
				passiveRole.cid = showInfo.cid;
				passiveRole.UpdateCharacterShow(showInfo, false, enforceUpdateEquip);
				return fallModel;
			}
			else
			{
				// Without a DHPassiveRole the half-built object is destroyed, so no model is left
				// behind.
				GameObject.DestroyImmediate(fallModel);
				return null;
			}
		}
		else
		{
			return null;
		}
	}

	static public GameObject CreatePcForPK(SystemRspForGetPcInfo pcInfo)
	{
		if (pcInfo == null)
		{
			return null;
		}
		GameObject fallModel = DHCharacterFactory.createCharacter(DH_CHAR_TYPE.kTypeOtherPlayer, pcInfo.characterShow.pid);
		if (fallModel != null)
		{
			// The opponent is retagged and moved to the enemy layer after creation, overriding the
			// passiveRole tag set by createCharacter.
			fallModel.tag = "enemy";
			fallModel.layer = LayerMask.NameToLayer("enemy");
			DHPassiveRole passiveRole = fallModel.GetComponent<DHPassiveRole>();
			if (passiveRole != null)
			{
				passiveRole.cid = pcInfo.characterShow.cid;
				// UpdateCharacterShow runs twice. The first call passes true as the third argument
				// before skills are set up, and the second passes false after the combat
				// attributes are applied.
				passiveRole.UpdateCharacterShow(pcInfo.characterShow, false, true);
				passiveRole.SkillInit();
                if(pcInfo.skill != null && pcInfo.skill.Count > 0)
                {
					passiveRole.SkillInitWith(pcInfo.skill);
                }
                // Only the first pet found among the body items adds its pet skills; the loop
                // stops after it.
                foreach (BagItem delBagItem in pcInfo.bodyItem)
                {
                    if (delBagItem != null && DHBagUtils.IsPet(delBagItem))
                    {
                        List<DHPetSkillInfo> delPetSkills = DHBagUtils.GetPetSkillInfos(delBagItem.attr);
                        foreach (var delPetSkill in delPetSkills)
                        {
                            passiveRole.initPetSkill(delPetSkill.mId, delPetSkill.mCd);
                        }
                        break;  
                     }
                }
				
				passiveRole.UpdateCombatAttr(pcInfo.combatAttr);
				passiveRole.UpdateCharacterShow(pcInfo.characterShow, false, false);
				return fallModel;
			}
			else
			{
				GameObject.DestroyImmediate(fallModel);
				return null;
			}
		}
		else
		{
			return null;
		}
	}

	static public GameObject CreateOtherMozunPlayer(CharacterShow showInfo, int resId, int matId, bool isUpdateCS)
	{
		// showInfo may be null. When it is present, its cid and pid replace the resId-based pid
		// set by createCharacter, and isUpdateCS decides whether the show data is applied.
		GameObject fallModel = DHCharacterFactory.createCharacter(DH_CHAR_TYPE.kTypeOtherMozunPlayer, resId, matId);
		if (fallModel != null)
		{
			DHPassiveRole player = fallModel.GetComponent<DHPassiveRole>();
			if (player != null)
			{
				if (showInfo != null)
				{
					player.cid = showInfo.cid;
					player.pid = showInfo.pid;
					if (isUpdateCS)
					{
						player.UpdateCharacterShow(showInfo, false, false);
					}
				}
				return fallModel;
			}
			else
			{
				GameObject.DestroyImmediate(fallModel);
				return null;
			}
		}
		else
		{
			return null;
		}
	}
}
