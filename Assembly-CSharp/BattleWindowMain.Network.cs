/*
 * Turns each incoming battle message, chosen by its command type, into changes to the battle
 * scene: it creates, reuses, moves and removes characters, applies hits and buffs, and handles
 * item pickups, revives, potions, kicks, invites and scene setup. Until m_isLaunchFinish is set,
 * only the scene-init message is handled, and that handler sets the flag only after the scene info
 * parses, so scene init must arrive before anything else can take effect. Characters live in
 * m_characerList as CharacterItem entries and are found by a linear search on cid, using the
 * cached m_characterScr when it is set and a GetComponent lookup otherwise. Enemies come from
 * m_enemyPool, which the NPC resource message fills once, or from the character factory. Teammates
 * live in TeamWindowMain.m_staTeamerList and only join m_characerList when a show-PC message
 * places them.
 */
using UnityEngine;
using System.Collections.Generic;
using DHScripts;

public partial class BattleWindowMain : MonoBehaviour
{
    /// <summary>
    /// Handles one queued message. Most cases build an empty protobuf object and fill it from
    /// node.msg with DHAppManager.ProtoBufDeserialize before reading any field. Several cases leave
    /// with return instead of break, so any code placed after the switch would not run for those
    /// paths.
    /// </summary>
    private void NetWorkMsgProc(MsgNode node)
    {
        // Until the scene has been initialized, every message except the scene-init one is thrown
        // away here, not queued, so a message that arrives before init is never handled later.
        if (!m_isLaunchFinish && (MsgNode.E_CMD)node.msgType != MsgNode.E_CMD.E_LC_MSG_SYSTEM_INIT_SCENE)
        {
            return;
        }
        switch ((MsgNode.E_CMD)node.msgType)
        {
            case MsgNode.E_CMD.E_LC_MSG_OTHER_MOZUN_CHANGE:
                {
                    Cmd.RadioChangeToMoZun msg = new Cmd.RadioChangeToMoZun();
                    DHAppManager.ProtoBufDeserialize<Cmd.RadioChangeToMoZun>(msg, node.msg);
                    // The true argument marks the character with this charId as switched to the
                    // transformed state, and the model id and map fields are passed on from the
                    // message.
                    UpdateOtherMozunPlayerState(msg.charId, true, msg.miZunModel, msg.mozunMap);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_MOZUN_CHANGE_OVER:
                {
                    Cmd.CancleChangeToMoZun msg = new Cmd.CancleChangeToMoZun();
                    DHAppManager.ProtoBufDeserialize<Cmd.CancleChangeToMoZun>(msg, node.msg);
                    Debug.Log("E_LC_MSG_MOZUN_BIAN_SHEN_OVER, cid = " + msg.charId);
                    // Ends the transformed state for charId; the log line only records which cid
                    // it was.
                    MozunActiveOverHandle(msg.charId);
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_TEST_BOSS_DEAD_20000:
                {
                    // Boss mode only: each enemy-tagged entry that has both its object and its
                    // script is sent into its death action. m_isBossLoaded is cleared so that a
                    // later show-NPC message that misses the pool can set it again.
                    if (DHMain.IsBossMode)
                    {
                        for (int j = 0; j < m_characerList.Count; j++)
                        {
                            CharacterItem t = (CharacterItem)m_characerList[j];
                            if (t != null && t.m_eTag == CharaterTag.E_CHARACTER_TAG_ENEMY && t.m_characterObj != null && t.m_characterScr != null)
                            {
                                this.m_isBossLoaded = false;
                                t.m_characterScr.doActionDead();
                            }
                        }
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_CREATE_PC://创建角色
                {
                    // No remote PCs are created during the first task. The show-NPC, show-PC and
                    // portal cases make the same check, and scene init handles this task's player
                    // entry itself.
                    if (DHTaskManager.isFirstTask())
                    {
                        return;
                    }
                    Cmd.BattlePcInit msg = new Cmd.BattlePcInit();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattlePcInit>(msg, node.msg);
                    // A missing list returns from the whole handler, not just from this case; for
                    // this message the effect is the same as break.
                    if (msg.pcInitInfo == null)
                    {
                        return;
                    }
                    int pcCount = msg.pcInitInfo.Count;
                    for (int i = 0; i < pcCount; ++i)
                    {
                        if (msg.pcInitInfo[i] == null)
                        {
                            continue;
                        }
                        //检测PC是否已经存在
                        bool isPcExisted = false;
                        // Known teammates are matched by cid in the static teamer list. On a match
                        // the role is updated in place and the search stops, so a cid already in
                        // the list is updated rather than created a second time.
                        foreach (GameObject passRole in TeamWindowMain.m_staTeamerList)
                        {
                            DHPassiveRole currRole = passRole.GetComponent<DHPassiveRole>();
                            if (currRole == null)
                            {
                                continue;
                            }
                            if (currRole.cid == msg.pcInitInfo[i].characterShow.cid)
                            {
                                isPcExisted = true;
                                currRole.UpdateCombatAttr(msg.pcInitInfo[i].combatAttr);
                                // Null is passed for the show data, so only the cached combat
                                // attributes are refreshed for a role that already exists; the
                                // creation path below passes both the show data and the
                                // attributes.
                                SetPassRoleCahedData(currRole, null, msg.pcInitInfo[i].combatAttr);
                                // characterShow.status picks the follow-up action. -1 takes the
                                // teammate out of the team list, and also out of the shown
                                // characters outside boss mode. 1 refreshes equipment and strips
                                // all gear when eqShow is null or empty. 2 marks the friend button
                                // dead, 3 marks it reborn. Any other value changes nothing beyond
                                // the combat attributes already set.
                                if (msg.pcInitInfo[i].characterShow.status == -1)
                                {
                                    TeamWindowMain.TeamerListRemove(passRole);
                                    if (!DHMain.IsBossMode)
                                    {
                                        removeFromShowCharacter(currRole);
                                    }
                                }
                                else if (msg.pcInitInfo[i].characterShow.status == 1)
                                {
                                    if (msg.pcInitInfo[i].characterShow.eqShow == null || msg.pcInitInfo[i].characterShow.eqShow.Count <= 0)
                                    {
                                        currRole.takeoffAllEquipment();
                                    }
                                    else
                                    {
                                        currRole.UpdateCharacterShow(msg.pcInitInfo[i].characterShow, false, false);
                                    }
                                }
                                else if (msg.pcInitInfo[i].characterShow.status == 2)
                                {
                                    setFriendBtnDie(currRole.cid);
                                }
                                else if (msg.pcInitInfo[i].characterShow.status == 3)
                                {
                                    setFriendBtnReborn(currRole.cid);
                                }
                                break;
                            }
                        }
                        if (!isPcExisted)
                        {
                            // isChange picks the factory path. 1 builds the transformed model from
                            // radioChangeToMoZun. Any other value builds a normal remote PC, and a
                            // null characterShow leaves it at 0.
                            int teamId = 0;
                            if (msg.pcInitInfo[i].characterShow != null)
                            {
                                teamId = msg.pcInitInfo[i].characterShow.isChange;
                            }

                            GameObject go = null;
                            //创建PC
                            if (teamId == 1)
                            {
                                Cmd.CharacterShow mCharacterShow = msg.pcInitInfo[i].characterShow;
                                int mozunId = mCharacterShow.radioChangeToMoZun.miZunModel;
                                int mozunMap = mCharacterShow.radioChangeToMoZun.mozunMap;
                                go = DHCharacterFactory.CreateOtherMozunPlayer(mCharacterShow, mozunId, mozunMap, true);
                            }
                            else
                            {
                                go = DHCharacterFactory.CreatePcFromRemote(msg.pcInitInfo[i].characterShow, true); 
                            }
                            
                            if (go != null)
                            {
                                // New teammates start inactive. The show-PC status 1 branch is the
                                // code that positions and activates objects from the teamer list.
                                go.SetActive(false);
                                DHPassiveRole role = go.GetComponent<DHPassiveRole>();
                                if (role != null)
                                {
                                    role.UpdateCombatAttr(msg.pcInitInfo[i].combatAttr);
                                    SetPassRoleCahedData(role, msg.pcInitInfo[i].characterShow, msg.pcInitInfo[i].combatAttr);
                                    role.m_teamId = msg.pcInitInfo[i].characterShow.teamId;
                                    if (!DHMain.IsBossMode)
                                    {
                                        AddToShowCharacter(role);
                                    }
                                    // A PC that arrives already at status 2 is created with hp 0
                                    // and its friend button set to the dead state, without waiting
                                    // for a later message.
                                    if (msg.pcInitInfo[i].characterShow.status == 2)
                                    {
                                        role.hp = 0;
                                        setFriendBtnDie(role.cid);
                                    }
                                    
                                }
                                // The object goes into the team list even when it has no
                                // DHPassiveRole, and its cid is added to mTeamersCidList.
                                TeamWindowMain.TeamerListAdd(go);
                                mTeamersCidList.Add(role.cid);
                            }
                        }
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_LOAD_NPC_RES://预先加载Enemy资源
                {
                    // Preloading runs only once. If the pool already holds any material entry, the
                    // whole message is ignored, including any new material ids it lists.
                    if (m_enemyPool.Count > 0)
                    {
                        return;
                    }
                    Cmd.BattleNpcResInit msg = new Cmd.BattleNpcResInit();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleNpcResInit>(msg, node.msg);
                    int count = 0;
                    

                    if (msg.npcResInfo != null)
                    {
                        for (int i = 0; i < msg.npcResInfo.Count; ++i)
                        {
                            GameObject enemyTmp = null;
                            if (msg.npcResInfo[i] != null)
                            {
                                // Integer division keeps the leading digits of the mesh id. For
                                // example, 34012345 / 1000000 = 34, so that mesh is not pooled
                                // here. The show-NPC case creates such meshes as breakable objects
                                // when they are needed.
                                if (msg.npcResInfo[i].meshID / 1000000 == 34)
                                {
                                    continue;
                                }
                                SingleEnemyPool pool = null;
                                // There is one pool per matID. A matID that repeats in the same
                                // message is skipped, so its second count is never added to the
                                // first pool.
                                if (m_enemyPool.ContainsKey(msg.npcResInfo[i].matID))
                                {
                                    continue;
                                }
                                pool = new SingleEnemyPool();
                                m_enemyPool.Add(msg.npcResInfo[i].matID, pool);
                                pool.Count = 0;
                                // Creates up to npcResInfo[i].count copies. Each one is
                                // deactivated and kept across scene loads with DontDestroyOnLoad.
                                // It gets SoundsInit and PostInit once and is flagged Catched, so
                                // reuse in the show-NPC case runs PreInit and ReStart and skips
                                // the first-time sound setup. Failed creations are not counted.
                                for (int j = 0, len = msg.npcResInfo[i].count; j < len; j++)
                                {
                                    enemyTmp = DHCharacterFactory.createCharacter(DHScripts.DH_CHAR_TYPE.kTypeEnemy,
                                        msg.npcResInfo[i].meshID, msg.npcResInfo[i].matID);
                                    if (enemyTmp != null)
                                    {
                                        pool.EnemyList.Add(enemyTmp);
                                        enemyTmp.SetActive(false);
                                        DontDestroyOnLoad(enemyTmp);
                                        DHCharacter enemry = enemyTmp.GetComponent<DHCharacter>();
                                        
                                        if (enemry != null)
                                        {
                                            enemry.SoundsInit();
                                            enemry.PostInit();
                                            enemry.Catched = true;
                                        }

                                        // pool.Count is the number of copies still free in this
                                        // pool, while count is the total across all materials.
                                        // When count reaches MAX_PRELOAD_ENEMY_COUNT the inner
                                        // loop stops and the outer check below ends the outer
                                        // loop. Example with a cap of 10: entries asking for 6 and
                                        // 8 copies get 6 and 4, and any later entries get none.
                                        pool.Count++;
                                        count++;
                                        if (count >= MAX_PRELOAD_ENEMY_COUNT)
                                        {
                                            break;
                                        }
                                    }
                                    
                                }
                                
                            }
                            if (count >= MAX_PRELOAD_ENEMY_COUNT)
                            {
                                break;
                            }
                        }
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_SKILL_INIT://技能初始化
                {
                    // Answers skill init at once with a ready message (isReady = 1); nothing is
                    // read from the incoming body.
                    Cmd.BattlePlayerReady req = new Cmd.BattlePlayerReady();
                    req.isReady = 1;
                    DHMain.App.SendNetworkMsg<Cmd.BattlePlayerReady>(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_PLAYER_READY, req);
                }
                break;
            case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_SHOW_NPC:
                {
                    // NPC display is skipped during local-NPC tasks, during the first task, and
                    // while mCanNotCreateNpc is set.
                    if (DHTaskManager.isLocalNPCTask() || DHTaskManager.isFirstTask())
                    {
                        return;
                    }
                    if (mCanNotCreateNpc)
                    {
                        return;
                    }
                    Cmd.BattleShowNPC msg = new Cmd.BattleShowNPC();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleShowNPC>(msg, node.msg);
                    for (int i = 0; i < msg.npc.Count; ++i)
                    {
                        Cmd.BattleNPC npc = msg.npc[i];
                        // m_tempBossNpc is assigned before the null check, so after the loop it
                        // holds the last entry visited, which can be null.
                        m_tempBossNpc = npc;
                        if (npc == null)
                        {
                            continue;
                        }
                        bool isEnemyExisted = false;
                        // An NPC whose cid is already in the list is not created again. Only an
                        // object whose exact type is DHEnemy gets UpdateData, because GetType is
                        // compared for equality, so a derived type is only marked as existing.
                        foreach (CharacterItem enemry in m_characerList)
                        {
                            if (enemry != null)
                            {
                                DHCharacter curEnemy = null;
                                curEnemy = enemry.m_characterScr;
                                if (curEnemy != null && curEnemy.cid == npc.cid)
                                {
                                    isEnemyExisted = true;
                                    if (curEnemy.GetType() == typeof(DHEnemy))
                                    {
                                        DHEnemy tempEnemy = (DHEnemy)curEnemy;
                                        tempEnemy.UpdateData(npc);
                                    }
                                    break;
                                }
                            }
                        }
                        if (isEnemyExisted)
                        {
                            continue;
                        }
                        // Entries without a position are skipped, because every creation path
                        // below places the object at pos.
                        if (npc.pos == null)
                        {
                            continue;
                        }
                        // Breakable meshes, whose leading digits are 34, skip the pool and are
                        // built fresh each time. An NPC with hp of 0 or less is created by neither
                        // branch.
                        if (npc.meshId / 1000000 == 34 && npc.hp > 0)
                        {
                            GameObject brkObj = DHCharacterFactory.createCharacter(DHScripts.DH_CHAR_TYPE.kBreakableObj,
                                npc.meshId, 0);
                            if (brkObj != null)
                            {
                                // Server positions are 2D: pos.x becomes world x, pos.y becomes
                                // world z, and height is fixed at 0. The other handlers here use
                                // the same mapping.
                                brkObj.transform.localPosition = new Vector3(npc.pos.x, 0, npc.pos.y);
                                DHBreakableObject obj = brkObj.GetComponent<DHBreakableObject>();
                                obj.pid = npc.ctype;
                                obj.cid = npc.cid;
                                obj.m_teamId = npc.teamId;
                                obj.m_appearType = (DH_APPEAR_TYPE)npc.showMethod;
                                obj.Speed = npc.speed;
                                obj.TrunLeftImmediate(true);
                                CharacterItem item = new CharacterItem();
                                item.m_characterObj = brkObj;
                                item.m_eTag = CharaterTag.E_CHARACTER_TAG_ENEMY;
                                item.m_characterScr = obj;
                                m_characerList.Add(item);
                                obj.SoundsInit();
                                brkObj.SetActive(true);
                                // In time-limited stages, a breakable object with a non-zero
                                // appear type is put on the radar and moved using showMethod. With
                                // appear type 0, or without a time limit, it stays where it was
                                // placed.
                                if (m_isTimeLimit)
                                {
                                    if ((int)obj.m_appearType != 0)
                                    {
                                        obj.addToRadarMap();
                                        obj.autoMove(npc.showMethod);
                                    }
                                }
                            }
                        }
                        else if (npc.hp > 0)
                        {
                            // npcType 2 gives an elite and 3 gives a boss. Type 1 and any unlisted
                            // value give a normal enemy.
                            DH_CHAR_TYPE kind = DH_CHAR_TYPE.kTypeEnemy;
                            if (npc.npcType == 1)
                            {
                                kind = DH_CHAR_TYPE.kTypeEnemy;
                            }
                            else if (npc.npcType == 2)
                            {
                                kind = DH_CHAR_TYPE.kTypeElite;
                            }
                            else if (npc.npcType == 3)
                            {
                                kind = DH_CHAR_TYPE.kTypeBoss;
                            }
                            
                            GameObject enemy = null;
                            bool isCatched = true;
                            // Pool miss: either there is no pool for matId or its free count is 0.
                            // A fresh enemy is built and isCatched is false, which decides the
                            // init calls made below. In boss mode this path also sets
                            // m_isBossLoaded.
                            if ( !m_enemyPool.ContainsKey(npc.matId) || m_enemyPool[npc.matId].Count <= 0 )
                            {
                                if (DHMain.IsBossMode)
                                {
                                    m_isBossLoaded = true;
                                }
                                enemy = DHCharacterFactory.createCharacter(kind, npc.meshId, npc.matId);
                                isCatched = false;
                            }
                            else
                            {
                                // Pool hit: takes the first pooled object that is inactive, or
                                // that is dead and not a ghost, and lowers the free count by one.
                                // If no object qualifies, enemy stays null and the setup block
                                // below is skipped for this NPC.
                                for (int j = 0; j < m_enemyPool[npc.matId].EnemyList.Count; j++)
                                {
                                    if (m_enemyPool[npc.matId].EnemyList[j] != null)
                                    {
                                        DHCharacter dhc = m_enemyPool[npc.matId].EnemyList[j].GetComponent<DHCharacter>();
                                        //if the enemy is not active or the enemy is dead and called from other object, we can reuse it...
                                        //not chant the exsited dead character to ant because the hp may be updated when new enemy enter as camp
                                        if ( !m_enemyPool[npc.matId].EnemyList[j].activeSelf || 
                                              (dhc != null && dhc.state == DH_CHAR_STATE.kStateDead && !dhc.m_isGhost )
                                           )
                                        {
                                            enemy = m_enemyPool[npc.matId].EnemyList[j];
                                            m_enemyPool[npc.matId].Count--;
                                            break;
                                        }
                                    }
                                }
                            }
                            

                            if (enemy != null)
                            {
                                // The object is deactivated while its fields are set and is
                                // activated only after it is registered, so it becomes active
                                // already carrying this NPC's data.
                                enemy.SetActive(false);
                                enemy.transform.localPosition = new Vector3(npc.pos.x, 0, npc.pos.y);
                                DHEnemy enemyScript = enemy.GetComponent<DHEnemy>();
                                // Pooled objects get PreInit before setup and ReStart after
                                // activation. Fresh ones get SoundsInit instead, which pooled
                                // objects already received during preload.
                                if (isCatched)
                                {
                                    enemyScript.PreInit();
                                }
                                enemyScript.type = kind;
                                enemyScript.pid = npc.ctype;
                                enemyScript.cid = npc.cid;
                                enemyScript.characterName = npc.name;
                                // HpMax and hp both start at the NPC's current hp, and boss mode
                                // then sets HpMax from maxHp. Example: hp 600 and maxHp 1000 give
                                // HpMax 600 outside boss mode and 1000 in it, with hp 600 either
                                // way.
                                enemyScript.HpMax = npc.hp;
                                enemyScript.hp = npc.hp;
                                enemyScript.m_teamId = npc.teamId;
                                enemyScript.Catched = isCatched;
                                enemyScript.lv = npc.level;
                                if (DHMain.IsBossMode)
                                {
                                    enemyScript.HpMax = npc.maxHp;
                                    DHBattleEnemyPanel.Self.ShowChar(enemyScript);
                                }
                                if (npc.selfBombSkill > 0)
                                {
                                    // A positive selfBombSkill becomes the enemy's DeadAction,
                                    // built by DHAction.Create for this enemy.
                                    enemyScript.DeadAction = DHAction.Create(enemyScript, npc.selfBombSkill);
                                }
                                // BeHitToAttack is true only when isSuper is 1. Like the other
                                // fields set here, it is assigned every time, so a reused pool
                                // object does not keep the previous NPC's value for it.
                                enemyScript.BeHitToAttack = npc.isSuper == 1;
                                // The enemy faces left when there is no active player or when it
                                // spawns to the player's right, meaning a larger x than the
                                // player's transform.
                                if (DHMain.player == null || !DHMain.player.activeInHierarchy
                                    || npc.pos.x > DHMain.playerFunction.T_transform.position.x)
                                {
                                    enemyScript.TrunLeft(true);
                                }
                                enemyScript.m_appearType = (DH_APPEAR_TYPE)npc.showMethod;
                                enemyScript.AppearStartTime = npc.bornTime;
                                enemyScript.SetImmunityList(npc.immunityArr);
                                enemyScript.Speed = npc.speed;
                                enemyScript.TargetPosition = new Vector3(npc.pos.x, 0, npc.pos.y);

                                CharacterItem item = new CharacterItem();
                                item.m_characterObj = enemy;
                                item.m_eTag = CharaterTag.E_CHARACTER_TAG_ENEMY;
                                item.m_characterScr = enemyScript;
                                this.m_characerList.Add(item);
                                // Every enemy registered here raises m_enemyCount and clears
                                // m_isEnemyClear. The show-PC case reads that flag when it decides
                                // whether to move the player's entry point.
                                ++m_enemyCount;
                                if (m_enemyCount > 0)
                                {
                                    m_isEnemyClear = false;
                                }
                                if (!isCatched)
                                {
                                    enemyScript.SoundsInit();
                                }
                                enemy.SetActive(true);
                                enemyScript.addToRadarMap();
                                // Only the spawn x is passed to CreateEnemyAppearHints.
                                CreateEnemyAppearHints(npc.pos.x);
                                if (isCatched)
                                {
                                    enemyScript.ReStart();
                                }
                                enemyScript.ResetELiteEffect();
                            }
                        }
                    }
                }

                break;
            case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_SHOW_PC://通知进入场景
                {
                    // Show-PC is skipped in the first task, like PC creation, because scene init
                    // places that task's player itself.
                    if (DHTaskManager.isFirstTask())
                    {
                        return;
                    }
                    Cmd.BattleShowPC msg = new Cmd.BattleShowPC();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleShowPC>(msg, node.msg);
                    foreach (Cmd.BattleShowPC.BattleShowPCInfo info in msg.showPcInfo)
                    {
                        if (info == null)
                        {
                            continue;
                        }
                        // The entry whose cid matches the local player sets up the camera and
                        // enters the scene. Every other cid is handled as a teammate in the else
                        // branch.
                        Cmd.PcPosition pcPos = info.pc;
                        //第一次进入场景，通知显示玩家和宠物
                        if (pcPos.cid == DHMain.playerFunction.cid)
                        {
                            DHMain.playerFunction.initCamera();
                            // Outside PK and PVP the server position is used, with height fixed at
                            // 0.05. In PK or PVP the side position worked out during scene init is
                            // used instead.
                            if (!DHMain.isPkMode && !DHMain.isPVP)
                            {
                                posOfPlayerInit.x = pcPos.pos.x;
                                posOfPlayerInit.y = 0.05f;
                                posOfPlayerInit.z = pcPos.pos.y;
                                // invad ai into anothor scene
                                if ( DHMain.currentScene != null && DHTaskManager.getCurrentTargetScene() == DHMain.currentScene.m_sceneId && DHTaskManager.getCurrentTargetDiff() == DHMain.roomDefficulty)
                                {
                                    // These moves apply only when this scene and difficulty are
                                    // the current task target. With before-killed steps, a player
                                    // more than 5 units right of the left limit moves to the left
                                    // limit + 3. With after-killed steps, once enemies are clear
                                    // and every block is open, a player more than 5 units left of
                                    // the right limit moves to the right limit - 5. Example with
                                    // limits 0..100 and server x 40: the result is 3 or 95.
                                    if (DHTaskManager.IsContainOtherMovementStepBeforeKilled && posOfPlayerInit.x - DHMain.currentScene.m_sceneLimitMinX > 5f)
                                    {
                                        posOfPlayerInit.x = DHMain.currentScene.m_sceneLimitMinX + 3f;
                                    }
                                    else if(DHTaskManager.IsContainOtherMovementStepAfterKilled && m_isEnemyClear && DHMain.playerFunction.OpendSceneBlock >= DHMain.playerFunction.TotalBlock &&
                                        DHMain.currentScene.m_sceneLimitMaxX - posOfPlayerInit.x > 5f)
                                    {
                                        posOfPlayerInit.x = DHMain.currentScene.m_sceneLimitMaxX - 5f;
                                    }
                                }
                            }
                            else
                            {
                                posOfPlayerInit = posOfPKPlayer;
                            }
                            DHMain.playerFunction.enterScene(posOfPlayerInit);
                            // Position reporting to the server starts only after the player has
                            // entered the scene, so the first report uses the final entry
                            // position.
                            StartToSendPosToServer();

                            // PK hides the pet. Otherwise, once the boss fight has begun, the main
                            // task runs on entry; before that, startBossFight is scheduled from
                            // scene init.
                            if (DHMain.isPkMode)
                            {
                                DHMain.playerFunction.hidePet();
                            }
                            else if (m_bossFightBegins)
                            {
                                // here we want to execute task when initializing the scene
                                DHTaskManager.wannaExecuteMainTaskWhenInitScene();
                            }
                        }
                        else
                        {
                            // For a teammate, status 1 places the object, activates it, makes it
                            // idle, adds it to the radar and registers it as a passive role. -1
                            // removes it from the radar and from the list, then deactivates it. 3
                            // revives it and refreshes its combat attributes.
                            foreach (GameObject passRole in TeamWindowMain.m_staTeamerList)
                            {
                                DHPassiveRole currRole = passRole.GetComponent<DHPassiveRole>();
                                if (currRole.cid == pcPos.cid)
                                {
                                    if (info.status == 1)
                                    {
                                        passRole.transform.localPosition = new Vector3(pcPos.pos.x, 0, pcPos.pos.y);
                                        passRole.SetActive(true);
                                        CharacterItem item = new CharacterItem();
                                        item.m_characterObj = passRole;
                                        item.m_eTag = CharaterTag.E_CHARACTER_TAG_PASSIVE_ROLE;
                                        item.m_characterScr = currRole;
                                        currRole.letRoleIdle();
                                        currRole.addToRadarMap();
                                        m_characerList.Add(item);
                                    }
                                    else if (info.status == -1)
                                    {
                                        currRole.removeFromRadarMap();
                                        // The loop stops right after Remove, so the foreach never
                                        // continues over the list it just changed. Only the first
                                        // entry with this cid is removed.
                                        foreach (CharacterItem player in m_characerList)
                                        {
                                            if (player != null && player.m_characterObj != null && player.m_eTag == CharaterTag.E_CHARACTER_TAG_PASSIVE_ROLE)
                                            {
                                                DHPassiveRole pr = player.m_characterScr != null ? (player.m_characterScr as DHPassiveRole) : player.m_characterObj.GetComponent<DHPassiveRole>();
                                                if (pr.cid == pcPos.cid)
                                                {
                                                    m_characerList.Remove(player);
                                                    break;
                                                }
                                            }
                                        }
                                        passRole.SetActive(false);
                                    }
                                    else if (info.status == 3)
                                    {
                                        currRole.reborn();
                                        currRole.UpdateCombatAttr(info.combatAttr);
                                        SetPassRoleCahedData(currRole, null, info.combatAttr);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
 
                break;
            case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_MOVE://战斗，角色移动
                {
                    // Move messages apply only while DHMain.send2008 is true. The position case
                    // below handles characters when it is false.
                    if (DHMain.send2008 == false )
                    {
                        return;
                    }
                    Cmd.BattleMove msg = new Cmd.BattleMove();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleMove>(msg, node.msg);
                    DHCharacter mCharacter = null;
                    // Only enemy and passive-role entries are checked. The first one carrying the
                    // message cid walks to pos through moveByServer and the search stops.
                    foreach (CharacterItem item in m_characerList)
                    {
                        if (item == null || item.m_characterObj == null)
                        {
                            continue;
                        }
                        if (item.m_eTag == CharaterTag.E_CHARACTER_TAG_ENEMY)
                        {
                            mCharacter = item.m_characterScr != null ? item.m_characterScr : item.m_characterObj.GetComponent<DHEnemy>();
                        }
                        else if (item.m_eTag == CharaterTag.E_CHARACTER_TAG_PASSIVE_ROLE)
                        {
                            mCharacter = item.m_characterScr != null ? item.m_characterScr : item.m_characterObj.GetComponent<DHPassiveRole>();
                        }
                        
                        if (mCharacter != null && mCharacter.cid == msg.cid)
                        {
                            Vector3 destPos = new Vector3(msg.pos.x, 0, msg.pos.y);
                            mCharacter.moveByServer(destPos);
                            break;
                        }
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_PLAYER_POS: //通知场景中所有 Actor 的位置。
                {
                    Cmd.BattleCharacterPosition msg = new Cmd.BattleCharacterPosition();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleCharacterPosition>(msg, node.msg);
                    DHCharacter mCharacter = null;
                    foreach (CharacterItem item in m_characerList)
                    {
                        if (item == null || item.m_characterObj == null)
                        {
                            continue;
                        }
                        mCharacter = item.m_characterScr != null ? item.m_characterScr : item.m_characterObj.GetComponent<DHCharacter>();
                        if (mCharacter != null && mCharacter.cid == msg.cid)
                        {
                            // The position is applied unless the character is walking while
                            // send2008 is on; in that case the move messages drive it. A match
                            // that is skipped does not break, so the search goes on through later
                            // entries.
                            if (mCharacter.state != DH_CHAR_STATE.kStateWalk || DHMain.send2008 == false)
                            {
                                Vector3 destPos = new Vector3(msg.pos.x, 0, msg.pos.y);
                                mCharacter.moveByServer(destPos);
                                break;
                            }
                        }
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_MOVE_BY_SKILL:
                {
                    Cmd.BattleMoveBySkill msg = new Cmd.BattleMoveBySkill();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleMoveBySkill>(msg, node.msg);
                    // Looks for the first enemy or passive role carrying the message cid and stops
                    // there; no move is applied in this case.
                    foreach (CharacterItem item in m_characerList)
                    {
                        if (item == null)
                        {
                            continue;
                        }
                        DHCharacter mCharacter = null;
                        if (item.m_eTag == CharaterTag.E_CHARACTER_TAG_ENEMY)
                        {
                            mCharacter = item.m_characterScr != null ? item.m_characterScr : item.m_characterObj.GetComponent<DHEnemy>();
                        }
                        else if (item.m_eTag == CharaterTag.E_CHARACTER_TAG_PASSIVE_ROLE)
                        {
                            mCharacter = item.m_characterScr != null ? item.m_characterScr : item.m_characterObj.GetComponent<DHPassiveRole>();
                        }

                        if (mCharacter != null && mCharacter.cid == msg.cid)
                        {
                            break;
                        }
                    }
                }
                break;
            // Client-reported hits need no handling here, so they are consumed without effect.
            case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_CLIENT_SKILL_HITTED:
                break;
            case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_RSP_FOR_CLIENT_SKILL_HITTED:
                {
                    Cmd.BattleRspForClientSkill msg = new Cmd.BattleRspForClientSkill();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleRspForClientSkill>(msg, node.msg);
                    // Server reply to a client skill hit: the player data, states and dead list go
                    // to CharacterBeHitProc with a final flag of true. The server-originated hit
                    // case below passes false.
                    CharacterBeHitProc(msg.player, msg.states, msg.characterDeadArr, true, true);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_RUN_SKILL_BY_OTHER:
                {
                    Cmd.BattleRunSkillByOther msg = new Cmd.BattleRunSkillByOther();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleRunSkillByOther>(msg, node.msg);
                    foreach (CharacterItem item in m_characerList)
                    {
                        if (item != null && item.m_eTag == CharaterTag.E_CHARACTER_TAG_PASSIVE_ROLE)
                        {
                            DHPassiveRole role = item.m_characterScr != null ? (item.m_characterScr as DHPassiveRole)
                                : (item.m_characterObj == null ? null : item.m_characterObj.GetComponent<DHPassiveRole>());
                            if (role != null && role.cid == msg.cid)
                            {
                                Vector3 targetPos = new Vector3(msg.targetPos.x, 0, msg.targetPos.y);
                                DHAction action = null;
                                // Skill ids from 60000000 up to but not including 70000000 come
                                // from findOrCreatePetSkill; all others are built by
                                // createAndSetAction. Only passive roles are searched in this
                                // case.
                                if ( msg.sid >= 60000000 && msg.sid < 70000000)
                                {
                                    action = role.findOrCreatePetSkill(msg.sid);
                                }
                                else
                                {
                                    action = role.createAndSetAction(msg.sid, false);
                                }
                                role.wantToAttackTarget(targetPos, action, false);
                                break;
                            }
                        }
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_BE_HITTED_BY_SERVER:
                {
                    Cmd.BattleBeHittedByServer msg = new Cmd.BattleBeHittedByServer();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleBeHittedByServer>(msg, node.msg);
                    CharacterBeHitProc(msg.player, msg.skillStates, msg.characterDeadArr, true, false);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_RUN_FAR_SKILL:
                {
                    Cmd.BattleRunFarSkill msg = new Cmd.BattleRunFarSkill();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleRunFarSkill>(msg, node.msg);
                    DHCharacter mCharacter = null;
                    // Any character type can cast here, found by cid; the first match is used.
                    foreach (CharacterItem item in m_characerList)
                    {
                        if (item == null || item.m_characterObj == null)
                        {
                            continue;
                        }

                        DHCharacter currChar = item.m_characterScr != null ? item.m_characterScr : item.m_characterObj.GetComponent<DHCharacter>();
                        if (currChar != null && currChar.cid == msg.cid)
                        {
                            mCharacter = currChar;
                            break;
                        }
                    }

                    if (mCharacter != null)
                    {
                        DHAction action = null;
                        if (msg.sid >= 60000000 && msg.sid < 70000000)
                        {
                            action = mCharacter.findOrCreatePetSkill(msg.sid);
                        }
                        else
                        {
                            action = mCharacter.createAndSetAction(msg.sid, false);
                        }
                        
                        Vector3 targetPos = new Vector3(msg.targetPos.x, 0, msg.targetPos.y);
                        bool didAttack = false;
                        // An exact DHEnemy attacks from the server's source position through
                        // attackByServer, then sends bullet info tagged with the caster cid. Any
                        // other character aims at the target with wantToAttackTarget.
                        if (mCharacter.GetType() == typeof(DHEnemy))
                        {
                            Vector3 srcPos = new Vector3(msg.srcPos.x, 0, msg.srcPos.y);
                            DHEnemy mEnemy = (DHEnemy)mCharacter;
                            didAttack = mEnemy.attackByServer(srcPos, targetPos, action, true);
                            action.sendBulletsInfo(msg.cid);
                        }
                        else
                        {
                            didAttack = mCharacter.wantToAttackTarget(targetPos, action, true);
                        }

                        // After a successful attack, actions outside the 60000000 to 69999999
                        // range take their break rules from the message. Unless the action is
                        // invincible, notCanBeBrken 1 gives super armor and any other value gives
                        // normal. canBreak 1 sets CanBreak and any other value clears it.
                        if (didAttack && mCharacter.CurrentAction != null )
                        {
                            if (mCharacter.CurrentAction.Id < 60000000 ||
                                mCharacter.CurrentAction.Id >= 70000000
                                )
                            {
                                if (mCharacter.CurrentAction.BodyType != DHBodyType.eInvincible)
                                {
                                    if (msg.notCanBeBrken == 1)
                                    {
                                        mCharacter.CurrentAction.BodyType = DHBodyType.eSuperArmor;
                                    }
                                    else
                                    {
                                        mCharacter.CurrentAction.BodyType = DHBodyType.eNormal;
                                    }
                                }
                                if (msg.canBreak == 1)
                                {
                                    mCharacter.CurrentAction.CanBreak = true;
                                }
                                else
                                {
                                    mCharacter.CurrentAction.CanBreak = false;
                                }
                            }
                        }
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_SERVER_SKILL_HITTED:
                {
                    Cmd.BattleServerSkillHitted msg = new Cmd.BattleServerSkillHitted();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleServerSkillHitted>(msg, node.msg);
                    // Without a hit context or skill states there is nothing to apply, so the
                    // handler returns.
                    if (msg.beHittedCntx == null || msg.beHittedCntx.skillStates == null)
                    {
                        return;
                    }

                    bool posInited = false;
                    DHCharacter srcCharacter = null;
                    Vector3 srcPos = new Vector3(0, 0, 0);
                    // One pass over every character does three jobs: it finds the non-player
                    // source by cid, marks characters named in the dead list, and applies each
                    // character's matching skill status. If several non-player entries share the
                    // source cid, the last one found is used.
                    foreach (CharacterItem item in m_characerList)
                    {
                        if (item == null || item.m_characterObj == null)
                        {
                            continue;
                        }

                        DHCharacter curChar = item.m_characterScr != null ? item.m_characterScr : item.m_characterObj.GetComponent<DHCharacter>();
                        if (curChar == null)
                        {
                            continue;
                        }

                        if (curChar.cid == msg.cid && curChar.type != DH_CHAR_TYPE.kTypePlayer)
                        {
                            srcCharacter = curChar;
                        }


                        // A character named in characterDeadArr gets that record stored in
                        // CharacterDead, and its hit is forced to hp 0 whatever currHp says.
                        bool mIsDied = false;
                        if (msg.beHittedCntx.characterDeadArr != null)
                        {
                            foreach (Cmd.BattleCharacterDead dead in msg.beHittedCntx.characterDeadArr)
                            {
                                if (dead.cid == curChar.cid)
                                {
                                    curChar.CharacterDead = dead;
                                    mIsDied = true;
                                    break;
                                }
                            }
                        }

                        // Only the first status entry that matches a character is applied, because
                        // the loop breaks after beHit.
                        int cnt = msg.beHittedCntx.skillStates.skillStatus.Count;
                        for (int j = 0; j < cnt; ++j)
                        {
                            if (curChar.cid == msg.beHittedCntx.skillStates.skillStatus[j].cid)
                            {
                                DHScripts.T_DHDamage mHit = new DHScripts.T_DHDamage();
                                mHit.m_playerGave = false;
                                mHit.m_val = msg.beHittedCntx.skillStates.skillStatus[j].hpChange;

                                // Breakable objects take the damage but no buffs. left_time is in
                                // milliseconds, so 2500 becomes 2.5 seconds, and the caster cid
                                // and skill id go along with each buff.
                                if (curChar.type != DH_CHAR_TYPE.kBreakableObj)
                                {
                                    foreach (Cmd.BuffState buff in msg.beHittedCntx.skillStates.skillStatus[j].buffState)
                                    {
                                        if (buff != null)
                                        {
                                            curChar.AddBufferWithId((DHScripts.BufferType)buff.id, buff.left_time / 1000f, buff.showNum, msg.cid, msg.beHittedCntx.skillStates.sid);
                                        }
                                    }
                                }

                                // criticalHit picks the damage type: 1 critical, 2 double, 4 heal,
                                // 5 miss, and any other value normal. 3 leaves this character's
                                // loop with no hit shown, but the buffs added above stay.
                                if (msg.beHittedCntx.skillStates.skillStatus[j].criticalHit == 1)
                                {
                                    mHit.m_type = DH_DAMAGE_TYPE.kDamageCriticalHit;
                                }
                                else if (msg.beHittedCntx.skillStates.skillStatus[j].criticalHit == 2)
                                {
                                    mHit.m_type = DH_DAMAGE_TYPE.kDamageDoubleHit;
                                }
                                else if (msg.beHittedCntx.skillStates.skillStatus[j].criticalHit == 3)
                                {
                                    break;
                                }
                                else if (msg.beHittedCntx.skillStates.skillStatus[j].criticalHit == 4)
                                {
                                    mHit.m_type = DH_DAMAGE_TYPE.kDamageIncHp;
                                }
                                else if (msg.beHittedCntx.skillStates.skillStatus[j].criticalHit == 5)
                                {
                                    mHit.m_type = DH_DAMAGE_TYPE.kDamegeMiss;
                                }
                                else
                                {
                                    mHit.m_type = DH_DAMAGE_TYPE.kDamageNormal;
                                }

                                if (mIsDied)
                                {
                                    mHit.m_currHp = 0;
                                }
                                else
                                {
                                    mHit.m_currHp = msg.beHittedCntx.skillStates.skillStatus[j].currHp;
                                }

                                curChar.beHit(mHit);
                                // srcPos is taken from the first character actually hit, in list
                                // order. The source character's replayed skill is aimed at it.
                                if (!posInited)
                                {
                                    srcPos = item.m_characterObj.transform.localPosition;
                                    posInited = true;
                                }
                                break;
                            }
                        }

                    }

                    if (srcCharacter != null)
                    {
                        // The source replays the skill aimed at that first hit target. If nothing
                        // was hit, srcPos stays at the origin.
                        DHAction ac = srcCharacter.createAndSetAction(msg.beHittedCntx.skillStates.sid, true);
                        srcCharacter.wantToAttackTarget(srcPos, ac, false);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_CHARACTER_DEAD:
                {
                    Cmd.BattleCharacterDead msg = new Cmd.BattleCharacterDead();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleCharacterDead>(msg, node.msg);
                    DHCharacter mCharacter = null;
                    foreach (CharacterItem item in m_characerList)
                    {
                        if (item == null)
                        {
                            continue;
                        }

                        mCharacter = item.m_characterScr != null ? item.m_characterScr : item.m_characterObj.GetComponent<DHCharacter>();
                        if (mCharacter != null && mCharacter.cid == msg.cid)
                        {
                            break;
                        }
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_FOR_BACK_TO_HALL:
                {
                    // On return to the hall: the win/lose buttons are turned back on, that panel
                    // is hidden, the revive window state is cleared (mode -1), and the player
                    // enters the last town.
                    WinOrLostWindowSetButtonsUsable(true);
                    m_winOrLostWindowPanel.SetActive(false);
                    m_rebornWindow = null;
                    m_rebornWindowMode = -1;
                    DHMain.enterLastTown();
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_ITEM_PICK_UP:
                {
                    Cmd.BattleRspForItemPickUp msg = new Cmd.BattleRspForItemPickUp();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleRspForItemPickUp>(msg, node.msg);
                    // Drops are matched by item id. After any Remove the loop is left by return or
                    // break, so the enumeration never continues over the changed list.
                    foreach (DropItem item in m_dropItemList)
                    {
                        DHDropItem itemScr = item.mDropItemObj.GetComponent<DHDropItem>();
                        if (itemScr.m_itemId == msg.id)
                        {
                            if (msg.msg != null)
                            {
                                // Codes 226 and 275 leave the item on the ground: mCanPickUp is
                                // set and m_hadSentMsg is cleared, and the handler returns without
                                // the pickup effect.
                                if (msg.msg.code == 226 || msg.msg.code == 275)
                                {
                                    itemScr.mCanPickUp = true;
                                    itemScr.m_hadSentMsg = false;
                                    return;
                                }
                            }
                            m_dropItemList.Remove(item);
                            itemScr.PlayPickUpEffect();
                            // Type 631 shows the free bag space when 1 to 10 slots are left. For
                            // example, capacity 60 with 52 items gives 8 and a prompt, while 0 or
                            // 11 and more give none. Types 632101 and 632102 float the item name
                            // one unit above the drop.
                            if (itemScr.mItemType == 631)
                            {
                                int leftEmptySlot = DHMain.playerFunction.mBagCapacity - DHMain.playerFunction.mBagItemList.Count;
                                if (leftEmptySlot <= 10 && leftEmptySlot > 0)
                                {
                                    DHNewPrompt.AddPrompt(string.Format(Localization.instance.Get("BAG_LEFT_EMPTY_SLOT"), leftEmptySlot));
                                }
                            }
                            else if (itemScr.mItemType == 632102 || itemScr.mItemType == 632101)
                            {
                                Vector3 floatingPos = new Vector3(itemScr.transform.localPosition.x, itemScr.transform.localPosition.y + 1, itemScr.transform.localPosition.z);
                                DHMain.playerFunction.createFloatingGoldText(string.Format("+ {0}", itemScr.mNameText), floatingPos);
                            }
                            break;
                        }
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_FOR_REBORN:
                {
                    Cmd.BattleRspForReborn msg = new Cmd.BattleRspForReborn();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleRspForReborn>(msg, node.msg);
                    WinOrLostWindowSetButtonsUsable(true);
                    // Any code other than 311 shows the server text in a popup. 311 revives the
                    // player, but only while the win/lose panel exists. A null msg.msg does
                    // nothing except re-enable the buttons.
                    if (msg.msg != null)
                    {
                        if (msg.msg.code != 311)
                        {
                            DHUtils.OpenPopupWindow(msg.msg.msg);
                        }
                        else if (m_winOrLostWindowPanel != null)
                        {
                            // Finds the first player-tagged entry that has a DHPlayer. It hides
                            // the panel, clears the revive state, moves the player to the server
                            // pos at height 0.1 when one is given, revives it, and then applies
                            // the new player data.
                            foreach (CharacterItem item in m_characerList)
                            {
                                if (item.m_eTag != CharaterTag.E_CHARACTER_TAG_PLAYER || item == null || item.m_characterObj == null)
                                {
                                    continue;
                                }
                                DHPlayer pc = item.m_characterObj.GetComponent<DHPlayer>();
                                if (pc != null && msg.player != null)
                                {
                                    m_winOrLostWindowPanel.SetActive(false);
                                    m_rebornWindow = null;
                                    m_rebornWindowMode = -1;
                                    if (msg.player.pos != null)
                                    {
                                        item.m_characterObj.transform.localPosition = new Vector3(msg.player.pos.x, 0.1f, msg.player.pos.y);
                                    }
                                    pc.reborn();
                                    pc.UpdatePlayerData(msg.player);
                                    break;
                                }
                            }
                        }
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_FOR_USE_POTION:
                {
                    Cmd.BattleRspForUsePotion msg = new Cmd.BattleRspForUsePotion();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleRspForUsePotion>(msg, node.msg);
                    // Code 313 shows the potion as a heal on the local player: the current hp
                    // comes from attr.hp and the shown amount from hpChange.
                    if ( msg.msg.code == 313)
                    {
                        DHScripts.T_DHDamage damage = new DHScripts.T_DHDamage();
                        damage.m_currHp = msg.attr.hp;
                        damage.m_type = DH_DAMAGE_TYPE.kDamageIncHp;
                        damage.m_val = msg.hpChange;
                        DHMain.playerFunction.beHit(damage);                        
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_INIT_REBORN_INFO:
                {
                    Cmd.BattleInitRebornInfo msg = new Cmd.BattleInitRebornInfo();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleInitRebornInfo>(msg, node.msg);
                    m_rebornInfo = msg;
                    // The revive limit is the free limit plus the paid limit; for example, 2 free
                    // and 3 paid give 5. The whole message is also kept in m_rebornInfo.
                    m_rebornLimit = m_rebornInfo.freeRebornLimit + m_rebornInfo.pay_reborn_Limit;
                }
                break;
            #region E_LC_MSG_SYSTEM_SHOW_PORTAL
            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_SHOW_PORTAL:
                {
                    if (DHTaskManager.isFirstTask())
                    {
                        return;
                    }
                    Cmd.SystemDisplayPortals msg = new Cmd.SystemDisplayPortals();
                    DHAppManager.ProtoBufDeserialize<Cmd.SystemDisplayPortals>(msg, node.msg);
                    // Each portal in the list is created in the scene. Like other first-task
                    // checks, nothing is shown during the first task.
                    foreach (Cmd.Portal port in msg.portal_arr)
                    {
                        m_scene.createPortal(port);
                    }
                }
                break;
            #endregion

            #region E_LC_MSG_SYSTEM_INIT_SCENE, 进入场景
            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_INIT_SCENE:
                {
                    // Init runs only once; a repeated init message is ignored after the first one
                    // succeeds.
                    if (m_isLaunchFinish == true)
                    {
                        break;
                    }
                    Cmd.SystemInitScene msg = new Cmd.SystemInitScene();
                    DHAppManager.ProtoBufDeserialize <Cmd.SystemInitScene>(msg, node.msg);
                    // Codes 856 and 1122, and a failed parseSceneInfo, each open a back-to-hall
                    // window and return before m_isLaunchFinish is set. The gate at the top
                    // therefore keeps blocking every other message type.
                    if (msg.msg != null && msg.msg.code == 856)
                    {
                        DHUtils.OpenQueryWindow(gameObject, "BackToHall", "error", "Level not requied!", true);
                        return;
                    }
                    if (msg.msg != null && msg.msg.code == 1122)
                    {
                        DHUtils.OpenQueryWindow(gameObject, "BackToHall", Localization.GetValue("TIP"), msg.msg.msg, true);
                        return;
                    }
                    if (!m_scene.parseSceneInfo(msg))
                    {
                        DHUtils.OpenQueryWindow(gameObject, "BackToHall", "error", "create map error!", true);
                        return;
                    }
                    // From here on every message type reaches its handler, and the global loading
                    // flag is marked done.
                    m_isLaunchFinish = true;
                    DHAppManager.m_isFinishLoading = true;
                    if (DHMain.playerFunction != null)
                    {
                        DHMain.playerFunction.UpdatePlayerData(msg.player);
                    }


                    // inviteStatus 0 turns the invite button on; any other value turns it off.
                    if (msg.inviteStatus == 0)
                    {
                        Messenger.Broadcast<bool>("ActiveInviteBtn", true);
                    }
                    else
                    {
                        Messenger.Broadcast<bool>("ActiveInviteBtn", false);
                    }

                    // A positive towerMaxHp turns on the tower-defence HP widgets, seeds them with
                    // the max and current values, and marks this stage as tower defence.
                    if (msg.towerMaxHp > 0)
                    {
                        mBattleMainPanelCS.mTowerDefendHp.SetActive(true);
                        mBattleMainPanelCS.mTowerDefendPg.SetActive(true);

                        DHBattleTowerDefendHp towerHp = mBattleMainPanelCS.mTowerDefendHp.GetComponent<DHBattleTowerDefendHp>();
                        towerHp.mMaxHp = msg.towerMaxHp;
                        towerHp.mCurrHp = msg.towerHp;
                        towerHp.UpdateHp(towerHp.mCurrHp);
                        mIsTowerDefendStage = true;
                    }
                    //detail = "W8",  W = wave
                    if (!string.IsNullOrEmpty(msg.detail))
                    {
                        // detail is a type letter followed by a number. Only 'W' is read: for
                        // example, "W8" sets 8 total waves and broadcasts them with the current
                        // wave. A lone "W" changes nothing.
                        string type = msg.detail.Substring(0, 1);
                        if (type == "W")
                        {
                            string gameWave = msg.detail.Substring(1);
                            if (!string.IsNullOrEmpty(gameWave))
                            {
                                mTotalWameOfEnemy = DHUtils.ParseInt(gameWave);
                                Messenger.Broadcast<int, int>("UpdateTDProgressBar", mCurrWaveOfEnemy, mTotalWameOfEnemy);
                            }
                        }
                    }

                    // A positive timeLimit shows the stage countdown and sets m_isTimeLimit, which
                    // the show-NPC case checks before auto-moving breakable objects.
                    if (msg.timeLimit > 0)
                    {
                        mBattleMainPanelCS.mStageCdTime.SetActive(true);
                        DHBattleStageCD stageCd = mBattleMainPanelCS.mStageCdTime.GetComponent<DHBattleStageCD>();
                        stageCd.mCdTime = msg.timeLimit;
                        m_isTimeLimit = true;
                    }
                    if (DHMain.isPkMode)
                    {
                        // In PK, the two sides sit 1.5 units inside the left and right scene
                        // limits at height 0.1. The AI takes the side opposite
                        // DHMain.pvpStandSide. The show-PC case reuses posOfPKPlayer when it
                        // places the player.
                        posOfPKPlayer = new Vector3(DHScene.Self.m_sceneLimitMinX + 1.5f, 0.1f, 0);
                        posOfPKAi = new Vector3(DHScene.Self.m_sceneLimitMaxX - 1.5f, 0.1f, 0);
                        if (pkAIObjCtrl != null)
                        {
                            pkAIObjCtrl.transform.localPosition = GetPKSide(GetPVPOpposite(DHMain.pvpStandSide));
                        }
                        DHMain.playerFunction.transform.localPosition = GetPKSide(DHMain.pvpStandSide);
                        DHMain.playerFunction.lockCaremaAtRelativePosition(0.5f);
                        FixPVPInitPosition();
                    }
                    else
                    {
                        // Outside PK, the unlocked blocks are opened first. Then either a boss
                        // wait runs (countdown shown, touch disabled, startBossFight after
                        // remainTime) or the fight begins at once.
                        DHMain.playerFunction.setUnlockedBlock(msg.screenSeq);
                        if (msg.remainTime > 0)
                        {
                            DHSocialPopupWindowCtr.instance.delegateCountdownNotifyWithoutConfirm(msg.remainTime, "BATTLE_BOSS_WAIT_OTHER");
                            DHUIRootSingleton.uiTouchEnable(false);
                            DHMain.m_timerManager.StartTimer(startBossFight, msg.remainTime);
                        }
                        else
                        {
                            m_bossFightBegins = true;
                        }
                        if (DHBattleUIPotionBtn.Self != null)
                        {
                            // forbid_blood_bottle 0 shows the potion button; any other value hides
                            // it. Nothing happens if the button does not exist.
                            if (msg.forbid_blood_bottle == 0)
                            {
                                DHBattleUIPotionBtn.Self.Hide = false;
                            }
                            else
                            {
                                DHBattleUIPotionBtn.Self.Hide = true;
                            }
                        }
                    }

                    initInviteBtn();
                    // change player position
                    if (DHTaskManager.isFirstTask())
                    {
                        // In the first task the player enters at the map's bottom-left corner,
                        // offset by 1.5 in x and 3 in z, and the main task runs now. The PC, NPC
                        // and show-PC cases return early for this task.
                        Vector3 newPos = new Vector3(msg.mapInfo.map_bound_bottom_left.x + 1.5f, 0.01f, 
                            msg.mapInfo.map_bound_bottom_left.y + 3f);
                        DHMain.playerFunction.enterScene(newPos);
                        DHTaskManager.wannaExecuteMainTaskWhenInitScene();
                    }
                    // A pending help-other click is confirmed to the server, and the flag is
                    // cleared in either case so the confirm is sent at most once per click.
                    if (DHLivenessWindow.ClickHelpOtherButton)
                    {
                        Cmd.ConfirmHelpOther info = new Cmd.ConfirmHelpOther();
                        DHMain.App.SendNetworkMsg<Cmd.ConfirmHelpOther>(MsgNode.E_CMD.E_LC_MSG_ACTIVENESS_2523, info);
                    }
                    DHLivenessWindow.ClickHelpOtherButton = false;
                    // PVE levels restore the hook button state; any other scene stops the hook
                    // loop.
                    if (DHMain.currentScene != null && DHMain.currentScene.m_isPVELevel)
                    {
                        if (DHHookSettingBtn.Self != null)
                        {
                            DHHookSettingBtn.Self.ResumeButtonState();
                        }
                    }
                    else
                    {
                        DHHookLoop.StopHookLoop();
                    }
                }
                break;
            #endregion
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_INVITE_JOIN_RSP:
                {
                    Cmd.BattleRspForInviteToJoin msg = new Cmd.BattleRspForInviteToJoin();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleRspForInviteToJoin>(msg, node.msg);
                    if (msg != null )
                    {
                        // Known invite codes map to fixed prompt keys. Any other code is used
                        // directly as the localization key, as its decimal string.
                        switch ((MsgNode.E_CODE)msg.msg.code)
                        {
                            case MsgNode.E_CODE.BATTLE_INVITE_HAS_SEND:
                                DHMain.m_promptManager.AddPrompt(Localization.GetValue("316"));
                                break;
                            case MsgNode.E_CODE.BATTLE_INVITE_OTHER_INBATTLE:
                                DHMain.m_promptManager.AddPrompt(Localization.GetValue("317"));
                                break;
                            case MsgNode.E_CODE.BATTLE_INVITE_OTHER_OFFLINE:
                                DHMain.m_promptManager.AddPrompt(Localization.GetValue("318"));
                                break;
                            case MsgNode.E_CODE.BATTLE_INVITE_OTHER_CANT_PAY:
                                DHMain.m_promptManager.AddPrompt(Localization.GetValue("321"));
                                break;
                            case MsgNode.E_CODE.BATTLE_INVITE_HOOK_FOBBIDEN:
                                DHMain.m_promptManager.AddPrompt(Localization.GetValue("335"));
                                break;
                            default:
                                DHMain.m_promptManager.AddPrompt(Localization.GetValue(msg.msg.code + string.Empty));
                                break;
                        }
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_HALL_INIT_PNPC:
                break;
            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_RSP_CONSUME_PRICE:
                {
                    Cmd.SystemRspForConsumePrice msg = new Cmd.SystemRspForConsumePrice();
                    DHAppManager.ProtoBufDeserialize<Cmd.SystemRspForConsumePrice>(msg, node.msg);
                    // The waiting window is closed before the reply is checked, so it closes even
                    // when the player data is missing.
                    DHUtils.CloseHalfWaitingWindow();
                    if (msg != null && msg.player != null && DHMain.playerFunction != null)
                    {
                        DHMain.playerFunction.UpdatePlayerData(msg.player);
                        Messenger.Broadcast<Cmd.SystemRspForConsumePrice>("DELEGATE_NAME_CONSUME_PRICE_RESULT", msg);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_WANNA_KICK_SOMEONE:
                {
                    Cmd.BattleRspForLaunchKick msg = new Cmd.BattleRspForLaunchKick();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleRspForLaunchKick>(msg, node.msg);
                    // For kick replies, codes 323 to 327 each show the prompt keyed by the same
                    // code; any other code shows nothing.
                    if ( msg.msg != null && msg.msg.code == 324)
                    {
                        DHMain.m_promptManager.AddPrompt(Localization.GetValue("324"));
                    }
                    else if( msg.msg != null && msg.msg.code == 325)
                    {
                        DHMain.m_promptManager.AddPrompt(Localization.GetValue("325"));
                    }
                    else if( msg.msg != null && msg.msg.code == 326)
                    {
                        DHMain.m_promptManager.AddPrompt(Localization.GetValue("326"));
                    }
                    else if( msg.msg != null && msg.msg.code == 327)
                    {
                        DHMain.m_promptManager.AddPrompt(Localization.GetValue("327"));
                    }
                    else if (msg.msg != null && msg.msg.code == 323) //发起踢出成功！
                    {
                        DHMain.m_promptManager.AddPrompt(Localization.GetValue("323"));
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_KICK_VOTE_NOTIFY:
                {
                    Cmd.BattleKickAsk msg = new Cmd.BattleKickAsk();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleKickAsk>(msg, node.msg);
                    if (msg.characterShow != null)
                    {
                        DHSocialPopupWindowCtr.instance.delegateShowBattleNotice(msg.characterShow);
                    } 
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_SOMEONE_WAS_KICK:
                {
                    Cmd.BattleKickNotice msg = new Cmd.BattleKickNotice();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleKickNotice>(msg, node.msg);
                    // For the local player, code 328 sets isKickByOthers and returns to the hall.
                    // For another player, 328 and 329 show their prompts.
                    if (msg.characterShow.cid == DHMain.playerFunction.cid) //自己
                    {
                        if (msg.msg != null && msg.msg.code == 328)
                        {
                            DHMain.isKickByOthers = true;
                            BackToHall();
                        }
                    }
                    else
                    {
                        if (msg.msg != null && msg.msg.code == 328)
                        {
                            DHMain.m_promptManager.AddPrompt(Localization.GetValue("328"));
                        }
                        else if( msg.msg != null && msg.msg.code == 329)
                        {
                            DHMain.m_promptManager.AddPrompt(Localization.GetValue("329"));
                        }
                    }
                }
                break;

            #region 塔防数据
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_CLOSE_INVITE_FUNC_2510:
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_REFRESH_DEVICE_2530:
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_BROADCAST_MSG_2550:
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_COMBAT_RESULT_2570:
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_REFRESH_TOWER_HP_2590:
                {
                    // These tower-defence messages are passed on with their command type and raw
                    // body, so TowerDefendNetworkProc does its own deserializing.
                    TowerDefendNetworkProc((MsgNode.E_CMD)node.msgType, node.msg);
                    break;
                }
            #endregion
            #region 副本
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_BOSSROOM_ENTER_NOTITY:
                {
                    Cmd.InInstanceNotice msg = new Cmd.InInstanceNotice();
                    DHAppManager.ProtoBufDeserialize<Cmd.InInstanceNotice>(msg, node.msg);
                    // Shows a countdown of remainTime, with no confirm button, before the boss
                    // room closes.
                    DHSocialPopupWindowCtr.instance.delegateCountdownNotifyWithoutConfirm(msg.remainTime, "BATTLE_BOSSROOM_WILL_CLOSE");
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_BOSSROOM_START_FIGHT_NOTIFY:
                {
                    // Starts the boss fight at once; scene init can also schedule the same call
                    // after a wait.
                    startBossFight();
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_UNLOCK_NEXT_BLOCK:
                {
                    // Opens the next scene block for the local player.
                    DHMain.playerFunction.unlockBlock();
                }
                break;
            #endregion
            #region boss模式
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_END_OF_LAST_WAVE:
                {
                   // The last-wave flag is set before TryGetFriendShip is called on the local
                   // player.
                   m_endOfLastWave = true;
                   DHMain.playerFunction.TryGetFriendShip();
                }
                break;
            #endregion
            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_RSP_FOR_GET_RECHARGE_INFO_9510:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.SystemRechargeInfo msg = new Cmd.SystemRechargeInfo();
                    DHAppManager.ProtoBufDeserialize<Cmd.SystemRechargeInfo>(msg, node.msg);
                    // Recharge info with at least one vip entry opens the recharge window through
                    // the object named MainPanel. An empty or missing list shows an error dialog
                    // instead.
                    if (msg.vipArr != null && msg.vipArr.Count > 0)
                    {
                        GameObject battleMainPanel = GameObject.Find("MainPanel");
                        if (battleMainPanel != null)
                        {
                            DHBattleMainPanel mainPanelScr = battleMainPanel.GetComponent<DHBattleMainPanel>();
                            if (mainPanelScr != null)
                            {
                                mainPanelScr.ShowRechargeWindow(msg);
                            }
                        }
                    }
                    else
                    {
                        DHUtils.OpenCommonDialog("ERROR 2008");
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_RESULT_NOTITY:
                {
                    Cmd.BattleResultNotify msg = new Cmd.BattleResultNotify();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleResultNotify>(msg, node.msg);
                    // The new stars are stored on the panel. If a main mission sits at this scene,
                    // the rating waits for task completion; otherwise the rating panel is shown
                    // right away.
                    if (DHBattleMainPanel.instance != null)
                    {
                        DHBattleMainPanel.instance.mStarStatusList = msg.newStars;
                        if (DHMain.currentScene != null && DHTaskManager.CheckIfMainMissionAt(DHMain.currentScene.m_sceneId))
                        {
                            DHBattleMainPanel.instance.AddListenerForTaskFinish();
                        }
                        else
                        {
                            DHBattleMainPanel.instance.ShowRatingResultPanel();
                        }
                        
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_BATTLEINFO:
                {
                    Cmd.WorldBossBattleInfo msg = new Cmd.WorldBossBattleInfo();
                    DHAppManager.ProtoBufDeserialize<Cmd.WorldBossBattleInfo>(msg, node.msg);
                    // World boss info refreshes the rank UI and the participant count, sets the
                    // damage rank when statistics exist, and sets the countdown only when leftTime
                    // is positive.
                    DHUIRootSingleton.instance.m_rankUI.SetUI(msg);
                    DHWorldBossData.Instance.ParticipateCount = msg.countOfPlayer;
                    if (StatisticsController.instance.wstais != null)
                    {
                        StatisticsController.instance.wstais.SetDamageRank(msg.damage, msg.rank);
                    }
                    if (msg.leftTime > 0)
                    {
                        DHWorldBossData.Instance.CountDown = msg.leftTime;
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_TOWER_RESULT_10208:
                {
                    Cmd.babelResultInfo msg = new Cmd.babelResultInfo();
                    DHAppManager.ProtoBufDeserialize<Cmd.babelResultInfo>(msg, node.msg);
                    // A positive result refreshes the player data, and the panel receives the
                    // result either way.
                    if (msg.result > 0)
                    {
                        DHMain.playerFunction.UpdatePlayerData(msg.player);
                    }
                    if (DHBattleMainPanel.instance != null)
                    {
                        DHBattleMainPanel.instance.SetTowerResult(msg);
                    }
                }
                break;
            default:
                break;
        }
    }
}
