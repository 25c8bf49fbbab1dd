/*
 * Spawns, reuses or takes over the characters and the portal that a task's NPC steps drive.
 * CreateTaskNPC sorts an id into a range and hands the step list to one creator: a passive NPC, a
 * helper built as a copy of the local player's class, a portal, a new enemy, or an enemy already
 * in the scene. New characters are parked at (200, 0.1, 0), added to m_CurrentTaskNPCObjs and
 * given a BTTaskNPC holding the steps. A character already cached under the same id only has its
 * steps replaced. The portal is kept in m_CurrentTaskPortalObj so that a later step can destroy
 * it.
 */
using UnityEngine;
using Cmd;
using System.Collections.Generic;
using DHScripts;


public partial class BattleWindowMain : MonoBehaviour
{
    /// <summary>
    /// Bundles a drop's scene object with its target position and its DHDropItem script, so the
    /// three travel as one record.
    /// </summary>
    public class DropItem
    {
        public GameObject mDropItemObj;
        public UnityEngine.Vector3 mTargetPos;
        public DHDropItem mDropItemScript;
    }
    //塔的道具
    private class TowerItem
    {
        /// <summary>
        /// Pairs a tower's scene object with its integer id.
        /// </summary>
        public GameObject mTowerObj;
        public int mId;
    }
    //------------------------------------------------------------------------------------------------
    public class CharacterItem
    {
        /// <summary>
        /// Ties a character's object and its DHCharacter script to a CharaterTag that says which
        /// kind of character it counts as.
        /// </summary>
        public GameObject m_characterObj;
        public DHCharacter m_characterScr;
        public CharaterTag m_eTag;
    }
    /// <summary>
    /// Count is a separate integer field and is not derived from EnemyList.Count.
    /// </summary>
    private class SingleEnemyPool
    {
        public int Count = 0;
        public List<GameObject> EnemyList = new List<GameObject>();
    }

    //--------------------------------------------------------------------------
    public enum CharaterTag
    {
        /// <summary>
        /// The values run 0 to 6, and E_CHARACTER_TAG_MAX is 6, one past E_CHARACTER_TAG_TOWER.
        /// </summary>
        E_CHARACTER_TAG_NONE = 0,
        E_CHARACTER_TAG_PASSIVE_ROLE = 1,
        E_CHARACTER_TAG_ENEMY = 2,				//敌人
        E_CHARACTER_TAG_PLAYER = 3,				//玩家
        E_CHARACTER_TAG_PNPC = 4,               //玩家NPC，比如好友，boss，之类的
        E_CHARACTER_TAG_TOWER = 5,              //杀人塔
        E_CHARACTER_TAG_MAX = 6,
    }


    /// <summary>
    /// Returns the task NPC for pResId and creates it on first use. A cached object only gets its
    /// BTTaskNPC steps replaced and is returned as it is. A new one comes from DHCharacterFactory
    /// using the resource id looked up for pResId, is listed in m_CurrentTaskNPCObjs, and is set up
    /// only if it carries a DHNpc; otherwise it is destroyed at once and null is returned. If the
    /// factory gives null, that null falls through to the final return.
    /// </summary>
    public GameObject CreatePassiveRoleForTask(int pResId, List<Cmd.TaskNPC.TaskNPCStep> pSteps)
    {
        bool isInitNpc = false;//是否初始化npc
        var tmp_npcObj = GetTaskNPCCachedByID(pResId);
        if (tmp_npcObj == null)
        {
            tmp_npcObj = DHCharacterFactory.createCharacter(DH_CHAR_TYPE.kTypeNPC, DHNpcManager.GetNPCResIdByIndex(pResId), DHNpcManager.GetNPCResIdByIndex(pResId) + 1000);
            if (tmp_npcObj != null)
            {
                tmp_npcObj.transform.position = new Vector3(200, 0.1f, 0);//先把NPC设到不可视的地方
                // Only a freshly created object takes the setup block below; a cached one skips it
                // and is returned straight away.
                isInitNpc = true;
            }
        }
        else
        {
            BTTaskNPC tmp_taskNpc = tmp_npcObj.GetComponent<BTTaskNPC>();
            tmp_taskNpc.SetAISteps(pSteps);
        }
        if (tmp_npcObj != null && isInitNpc)
        {
            m_CurrentTaskNPCObjs.Add(tmp_npcObj);
            DHNpc tmp_dhNpc = tmp_npcObj.GetComponent<DHNpc>();
            if (tmp_dhNpc != null)
            {
                // The name key is built from the id; for example, pResId 3 looks up
                // Task_NPC_PASSIVE_NAME_3.
                tmp_dhNpc.characterName = Localization.GetValue("Task_NPC_PASSIVE_NAME_"+pResId);
                tmp_dhNpc.cid = pResId;

                CharacterItem tmp_characterItem = new CharacterItem();
                tmp_characterItem.m_characterObj = tmp_npcObj;
                tmp_characterItem.m_eTag = CharaterTag.E_CHARACTER_TAG_PASSIVE_ROLE;
                tmp_dhNpc.addToRadarMap();

                tmp_dhNpc.SuperArmorGlobal = true;//这里是为了针对BOSS引导，模拟不给它打硬
				tmp_dhNpc.IsTaskSpec = true;

                // BTTaskNPC is added only here, at creation, which is why the cached path above
                // can fetch it with GetComponent. isHelperNpc false sets this NPC apart from the
                // helper made by CreatePcForTask.
                BTTaskNPC tmp_taskNpc = tmp_npcObj.AddComponent<BTTaskNPC>();
                tmp_taskNpc.SetAISteps(pSteps);
                tmp_taskNpc.cid = pResId;
                tmp_taskNpc.isHelperNpc = false;

                return tmp_npcObj;
            }
            else
            {
                DestroyImmediate(tmp_npcObj);
                return null;
            }
        }

        return tmp_npcObj;
    }

    /// <summary>
    /// Acts only when the list has at least one step and the first step has a position. If that
    /// step is CHANGE_SCENE, a portal is made beside the step's position, measured against the
    /// player's position, and stored in m_CurrentTaskPortalObj. Any other first step destroys the
    /// current portal. Both paths then report the current task step done, so empty input or a
    /// missing position leaves the step unreported.
    /// </summary>
    public void CreateTaskPortalBackHome(List<Cmd.TaskNPC.TaskNPCStep> pSteps)
    {
        if (pSteps != null && pSteps.Count > 0)
        {
            var tmp_pos = pSteps[0].pos;
            if (tmp_pos != null)
            {
                if (pSteps[0].type == (int)DHAIStepType.CHANGE_SCENE)
                {
                    var tmp_createPos = DHUtils.GetPositionBeside(tmp_pos, DHMain.playerFunction.transform.position);
                    m_CurrentTaskPortalObj = DHScene.createSceneObjectEx((int)DH_SCENE_OBJECT_TYPE.TYPE_PORTAL, tmp_createPos);
                    if (m_CurrentTaskPortalObj != null)
                    {
                        DHPortal tmp_dhPortal = m_CurrentTaskPortalObj.GetComponent<DHPortal>();
                        if (tmp_dhPortal != null)
                        {
                            // With one step, the portal becomes ePortalSecretEnemy, is marked on
                            // the map and has its component disabled. With two or more steps, it
                            // becomes a back-to-town portal whose scene id comes from the second
                            // step's position through ConvertXToInt, and it is registered with
                            // DHPortalManager; steps after the second are not read.
                            if (pSteps.Count == 1)
                            {
                                tmp_dhPortal.Kind = DHPortalKind.ePortalSecretEnemy;
                                tmp_dhPortal.setMapPoint();
                                tmp_dhPortal.enabled = false;
                            }
                            else
                            {
                                tmp_dhPortal.Kind = DHPortalKind.ePortalBackTown;
                                tmp_dhPortal.Type = DHSceneType.eTown;
                                tmp_dhPortal.SceneId = DHUtils.ConvertXToInt(pSteps[1].pos);

                                DHPortalManager.addPortal(tmp_dhPortal);
                            }


                        }
                    }
                }
                else
                {
                    if (m_CurrentTaskPortalObj != null)
                    {
                        Destroy(m_CurrentTaskPortalObj);
                    }
                }
                DHTaskManager.delegateCurrentStepDone();
            }
        }
    }

    /// <summary>
    /// Builds a helper that copies the local player's class: the factory makes an other-player
    /// character from the player's pid. The same cache check, parking and m_CurrentTaskNPCObjs
    /// listing apply as in CreatePassiveRoleForTask. Setup needs a DHPassiveRole component; without
    /// one the object is destroyed and null is returned. The helper gets hard-coded looks and stats
    /// instead of the player's own, joins the player's team, and receives a BTTaskNPC with
    /// isHelperNpc true.
    /// </summary>
    public GameObject CreatePcForTask(int pResId, List<Cmd.TaskNPC.TaskNPCStep> pSteps)
    {
        bool isInitNpc = false;

        var tmp_pcObj = GetTaskNPCCachedByID(pResId);
        if (tmp_pcObj == null)
        {
            tmp_pcObj = DHCharacterFactory.createCharacter(DH_CHAR_TYPE.kTypeOtherPlayer, DHMain.playerFunction.pid, 0);
            if (tmp_pcObj != null)
            {
                tmp_pcObj.transform.position = new Vector3(200, 0.1f, 0);//先把NPC设到不可视的地方
                isInitNpc = true;
            }
        }
        else
        {
            BTTaskNPC btNpc = tmp_pcObj.GetComponent<BTTaskNPC>();
            btNpc.SetAISteps(pSteps);
        }
        if (tmp_pcObj != null && isInitNpc)
        {
            m_CurrentTaskNPCObjs.Add(tmp_pcObj);
            DHPassiveRole dhNpc = tmp_pcObj.GetComponent<DHPassiveRole>();
            if (dhNpc != null)
            {
                // The CharacterShow is filled here but applied only after the class-specific
                // equipment and skills below, through UpdateCharacterShow.
                CharacterShow show = new CharacterShow();
                show.cid = pResId;
                show.pid = DHMain.playerFunction.pid;
                show.name = Localization.GetValue("Task_NPC_HELPER_NAME_00");
                show.p_lv = 60;
                show.status =(int) CharaterStatus.GAME;
                show.teamId = DHMain.playerFunction.GetTeamId();
                show.maxNormalAttack = 7;
                //皮肤登记，无所谓问题不大
                dhNpc.SkillInit();
                // Each case builds the same shape: six EquipmentShow entries for parts 1 to 6 at
                // strength 60, then four level-10 skills bound to keys 1 to 4, each with cd 40.
                // Only the mesh, material and skill ids differ between cases.
                switch (DHMain.playerFunction.pid)
                {
                    #region 男战士
                    case 12:
                        List<EquipmentShow> equipListbengsa = new List<EquipmentShow>();
                        var equipItembengsa = new EquipmentShow();
                        equipItembengsa.partId = 1;
                        equipItembengsa.meshId = 62210006;
                        equipItembengsa.matId = 61210006;
                        equipItembengsa.strength_lv = 60;
                        equipListbengsa.Add(equipItembengsa);
                        equipItembengsa = new EquipmentShow();
                        equipItembengsa.partId = 2;
                        equipItembengsa.meshId = 62220006;
                        equipItembengsa.matId = 61220006;
                        equipItembengsa.strength_lv = 60;
                        equipListbengsa.Add(equipItembengsa);
                        equipItembengsa = new EquipmentShow();
                        equipItembengsa.partId = 3;
                        equipItembengsa.meshId = 62230006;
                        equipItembengsa.matId = 61230006;
                        equipItembengsa.strength_lv = 60;
                        equipListbengsa.Add(equipItembengsa);
                        equipItembengsa = new EquipmentShow();
                        equipItembengsa.partId = 4;
                        equipItembengsa.meshId = 62240006;
                        equipItembengsa.matId = 61240006;
                        equipItembengsa.strength_lv = 60;
                        equipListbengsa.Add(equipItembengsa);
                        equipItembengsa = new EquipmentShow();
                        equipItembengsa.partId = 5;
                        equipItembengsa.meshId = 62250006;
                        equipItembengsa.matId = 61250006;
                        equipItembengsa.strength_lv = 60;
                        equipListbengsa.Add(equipItembengsa);
                        equipItembengsa = new EquipmentShow();
                        equipItembengsa.partId = 6;
                        equipItembengsa.meshId = 62260013;
                        equipItembengsa.matId = 61260013;
                        equipItembengsa.strength_lv = 60;
                        equipListbengsa.Add(equipItembengsa);
                        dhNpc.UpdateEquipShow(equipListbengsa, false);
                        List<Cmd.Skill> benSkillList = new List<Cmd.Skill>();
                        var skill = new Cmd.Skill();
                        skill.id = 12314005;
                        skill.level = 10;
                        skill.key = 1;
                        skill.cd = 40;
                        benSkillList.Add(skill);
                        skill = new Cmd.Skill();
                        skill.id = 12314008;
                        skill.level = 10;
                        skill.key = 2;
                        skill.cd = 40;
                        benSkillList.Add(skill);
                        skill = new Cmd.Skill();
                        skill.id = 12314014;
                        skill.level = 10;
                        skill.key = 3;
                        skill.cd = 40;
                        benSkillList.Add(skill);
                        skill = new Cmd.Skill();
                        skill.id = 12314013;
                        skill.level = 10;
                        skill.key = 4;
                        skill.cd = 40;
                        benSkillList.Add(skill);
                        dhNpc.SkillInitWith(benSkillList);
                        break;
                    #endregion
                    #region 女刺客
                    case 13:
                        List<EquipmentShow> equipList2 = new List<EquipmentShow>();
                        var equipItem2 = new EquipmentShow();
                        equipItem2.partId = 1;
                        equipItem2.meshId = 62310006;
                        equipItem2.matId = 61310006;
                        equipItem2.strength_lv = 60;
                        equipList2.Add(equipItem2);
                        equipItem2 = new EquipmentShow();
                        equipItem2.partId = 2;
                        equipItem2.meshId = 62320006;
                        equipItem2.matId = 61320006;
                        equipItem2.strength_lv = 60;
                        equipList2.Add(equipItem2);
                        equipItem2 = new EquipmentShow();
                        equipItem2.partId = 3;
                        equipItem2.meshId = 62330006;
                        equipItem2.matId = 61330006;
                        equipItem2.strength_lv = 60;
                        equipList2.Add(equipItem2);
                        equipItem2 = new EquipmentShow();
                        equipItem2.partId = 4;
                        equipItem2.meshId = 62340006;
                        equipItem2.matId = 61340006;
                        equipItem2.strength_lv = 60;
                        equipList2.Add(equipItem2);
                        equipItem2 = new EquipmentShow();
                        equipItem2.partId = 5;
                        equipItem2.meshId = 62350006;
                        equipItem2.matId = 61350006;
                        equipItem2.strength_lv = 60;
                        equipList2.Add(equipItem2);
                        equipItem2 = new EquipmentShow();
                        equipItem2.partId = 6;
                        equipItem2.meshId = 62360013;
                        equipItem2.matId = 61360013;
                        equipItem2.strength_lv = 60;
                        equipList2.Add(equipItem2);
                        dhNpc.UpdateEquipShow(equipList2, false);
                        List<Cmd.Skill> nvtSkillList = new List<Cmd.Skill>();
                        var skill2 = new Cmd.Skill();
                        skill2.id = 13314002;
                        skill2.level = 10;
                        skill2.key = 1;
                        skill2.cd = 40;
                        nvtSkillList.Add(skill2);
                        skill2 = new Cmd.Skill();
                        skill2.id = 13314003;
                        skill2.level = 10;
                        skill2.key = 2;
                        skill2.cd = 40;
                        nvtSkillList.Add(skill2);
                        skill2 = new Cmd.Skill();
                        skill2.id = 13314014;
                        skill2.level = 10;
                        skill2.key = 3;
                        skill2.cd = 40;
                        nvtSkillList.Add(skill2);
                        skill2 = new Cmd.Skill();
                        skill2.id = 13314015;
                        skill2.level = 10;
                        skill2.key = 4;
                        skill2.cd = 40;
                        nvtSkillList.Add(skill2);
                        dhNpc.SkillInitWith(nvtSkillList);
                        break;
                    #endregion
                    #region 男刺客
                    case 11:
                        List<EquipmentShow> equipList3 = new List<EquipmentShow>();
                        var equipItem3 = new EquipmentShow();
                        equipItem3.partId = 1;
                        equipItem3.meshId = 62110006;
                        equipItem3.matId = 61110006;
                        equipItem3.strength_lv = 60;
                        equipList3.Add(equipItem3);
                        equipItem3 = new EquipmentShow();
                        equipItem3.partId = 2;
                        equipItem3.meshId = 62120006;
                        equipItem3.matId = 61120006;
                        equipItem3.strength_lv = 60;
                        equipList3.Add(equipItem3);
                        equipItem3 = new EquipmentShow();
                        equipItem3.partId = 3;
                        equipItem3.meshId = 62130006;
                        equipItem3.matId = 61130006;
                        equipItem3.strength_lv = 60;
                        equipList3.Add(equipItem3);
                        equipItem3 = new EquipmentShow();
                        equipItem3.partId = 4;
                        equipItem3.meshId = 62140006;
                        equipItem3.matId = 61140006;
                        equipItem3.strength_lv = 60;
                        equipList3.Add(equipItem3);
                        equipItem3 = new EquipmentShow();
                        equipItem3.partId = 5;
                        equipItem3.meshId = 62150006;
                        equipItem3.matId = 61150006;
                        equipItem3.strength_lv = 60;
                        equipList3.Add(equipItem3);
                        equipItem3 = new EquipmentShow();
                        equipItem3.partId = 6;
                        equipItem3.meshId = 62160013;
                        equipItem3.matId = 61160013;
                        equipItem3.strength_lv = 60;
                        equipList3.Add(equipItem3);
                       dhNpc.UpdateEquipShow(equipList3, false);
                        List<Cmd.Skill> nanSkillList = new List<Cmd.Skill>();
                        var skill3 = new Cmd.Skill();
                        skill3.id = 11314003;
                        skill3.level = 10;
                        skill3.key = 1;
                        skill3.cd = 40;
                        nanSkillList.Add(skill3);
                        skill3 = new Cmd.Skill();
                        skill3.id = 11314006;
                        skill3.level = 10;
                        skill3.key = 2;
                        skill3.cd = 40;
                        nanSkillList.Add(skill3);
                        skill3 = new Cmd.Skill();
                        skill3.id = 11314001;
                        skill3.level = 10;
                        skill3.key = 3;
                        skill3.cd = 40;
                        nanSkillList.Add(skill3);
                        skill3 = new Cmd.Skill();
                        skill3.id = 11314007;
                        skill3.level = 10;
                        skill3.key = 4;
                        skill3.cd = 40;
                        nanSkillList.Add(skill3);
                        dhNpc.SkillInitWith(nanSkillList);
                        break;
                    #endregion
                    default:
                        break;
                }
                // cid gets the task id rather than the player's pid, matching the cid given to
                // BTTaskNPC below.
                dhNpc.cid = pResId;
                dhNpc.UpdateCharacterShow(show, false,false);
                //攻防属性
                CombatAttr attr = new CombatAttr();
                // Fixed attributes: 1000 for most values, 100 for dodge and the rate fields, speed
                // 5, and maxHp equal to hp.
                attr.speed = 5;
                attr.hp = 1000;
                attr.strength = 1000;
                attr.dexterity = 1000;
                attr.intelligence = 1000;
                attr.vitality = 1000;
                attr.ac = 1000;
                attr.chc = 1000;
                attr.chd = 1000;
                attr.dodge = 100;
                attr.attackMin = 1000;
                attr.attackMax = 1000;
                attr.cdChangeRate = 100;
                attr.bloodSuckRate = 100;
                attr.dps = 1000;
                attr.maxHp = 1000;
                attr.doubleHitRate = 100;
                attr.speedRate = 100;
                dhNpc.UpdateCombatAttr(attr);
                // The team id matches show.teamId set above, so both carry the player's team.
                dhNpc.m_teamId = DHMain.playerFunction.GetTeamId();

                CharacterItem tmp_characterItem = new CharacterItem();
                tmp_characterItem.m_characterObj = tmp_pcObj;
                tmp_characterItem.m_eTag = CharaterTag.E_CHARACTER_TAG_PASSIVE_ROLE;
                dhNpc.addToRadarMap();
				dhNpc.IsTaskSpec = true;

                BTTaskNPC tmp_taskNpc = tmp_pcObj.AddComponent<BTTaskNPC>();
                tmp_taskNpc.SetAISteps(pSteps);
                tmp_taskNpc.cid = pResId;
                tmp_taskNpc.isHelperNpc = true;

                // Also writes (2000, 6000) into the local player's m_localHitDamageNpc, so
                // creating the helper changes state on the player as well as on the new object.
                DHMain.playerFunction.m_localHitDamageNpc = new Vector2(2000, 6000);
                return tmp_pcObj;
            }
            else
            {
                DestroyImmediate(tmp_pcObj);
                return null;
            }
        }

        return tmp_pcObj;
    }

    /// <summary>
    /// Takes over an enemy already in the scene instead of spawning one. It finds the enemy by id,
    /// reuses its BTTaskEnemy or adds one, loads the steps and sets m_doNotDestroy. An id with no
    /// matching enemy is ignored.
    /// </summary>
    private void ControlEnemyForTask(int pId, List<Cmd.TaskNPC.TaskNPCStep> pSteps)
    {
        var tmp_findEnemy = Self.FindEnemyByID(pId);
        if (tmp_findEnemy != null)
        {
            BTTaskEnemy tmp_taskEnemy = tmp_findEnemy.GetComponent<BTTaskEnemy>();
            if (tmp_taskEnemy == null)
            {
                tmp_taskEnemy = tmp_findEnemy.gameObject.AddComponent<BTTaskEnemy>();
            }
            tmp_taskEnemy.SetAISteps(pSteps);
            tmp_findEnemy.m_doNotDestroy = true;
        }
    }

    /// <summary>
    /// Routes an id by range, checked in the order written, so an id that fits more than one range
    /// takes the first matching branch. The starter guide id runs guide step 10 and ignores pSteps.
    /// Inside the FUKUREN range, HELPER_NPC and PORTAL_NEXT get their own creators and every other
    /// id gets a passive NPC. The enemy branch covers ENEMY_ID_70 up to but not including
    /// ENEMY_ID_500, plus any id at or below ENEMY_TEMP_MAX. Ids from ENEMY_ID_500 up take control
    /// of an existing enemy, and an id matching no range is dropped.
    /// </summary>
    public void CreateTaskNPC(int pId, List<Cmd.TaskNPC.TaskNPCStep> pSteps)
    {
        if (pId == (int)TASK_NPC_ID.STARTER_GUIDE)//新手NPC
        {
            DHTaskManager.DoGuideStep(10);
        }
        else if (pId >= (int)TASK_NPC_ID.FUKUREN && pId <= (int)TASK_NPC_ID.FUKUREN_MAX)//NPC
        {
            if (pId == (int)TASK_NPC_ID.HELPER_NPC)
            {
                CreatePcForTask(pId, pSteps);
            }
            else if (pId == (int)TASK_NPC_ID.PORTAL_NEXT)
            {
                CreateTaskPortalBackHome(pSteps);
            }
            else
            {
                CreatePassiveRoleForTask(pId, pSteps);
            }
        }
        else if ((pId >= (int)TASK_NPC_ID.ENEMY_ID_70 && pId < (int)TASK_NPC_ID.ENEMY_ID_500) 
            ||pId <=(int)TASK_NPC_ID.ENEMY_TEMP_MAX)//敌人
        {
			bool isForce_t = true;
            CreateEnemyForTask(pId, null, pSteps, isForce_t);
        }
        else if (pId >= (int)TASK_NPC_ID.ENEMY_ID_500)
        {
            ControlEnemyForTask(pId, pSteps);
        }
    }

    /// <summary>
    /// Returns the position of the first MOVE_TO step that has a position, converted to a Vector2.
    /// A null list, or a list with no such step, yields Vector2.zero, which a caller cannot tell
    /// apart from a real step at the origin.
    /// </summary>
    private Vector2 FindTaskEnemyBegionPos(List<Cmd.TaskNPC.TaskNPCStep> pSteps)
    {
        if (pSteps != null)
        {
            for (int i = 0; i < pSteps.Count; i++)
            {
                if (pSteps[i].type == (int)DHAIStepType.MOVE_TO && pSteps[i].pos != null)
                {
                    return DHUtils.ConvertToPosition(pSteps[i].pos);
                }
            }
        }
        return Vector2.zero;
    }
}
