/*
 * Runs the combat side of the battle window, fed by server battle messages and by scene callbacks.
 * TowerDefendNetworkProc turns tower-defence packets into scene towers, wave progress, tower HP
 * updates and the end-of-battle result window with a back-to-town portal. CharacterBeHitProc and
 * the removal helpers keep m_characerList, m_enemyCount and m_isEnemyClear in step as enemies are
 * hit, collide, die or time out. Loot from dead characters is spread over free ground cells in
 * square rings around the death spot and tracked in m_dropItemList, which the placement checks
 * read back so later drops avoid earlier ones. Enemy lookup helpers search m_characerList first
 * and can fall back to scanning the whole scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class BattleWindowMain : MonoBehaviour
{   
    /// <summary>
    /// Runs its body only on the first call, because m_bossFightBegins latches true; later calls do
    /// nothing until something else resets the flag.
    /// </summary>
    void startBossFight()
    {
        if ( !m_bossFightBegins )
        {
            DHSocialPopupWindowCtr.instance.cancelCountdownNotifyWithoutConfirm();
            DHUIRootSingleton.uiTouchEnable(true);
            DHTaskManager.wannaExecuteMainTaskWhenInitScene();
            m_bossFightBegins = true;
        }
    }
    /// <summary>
    /// Dispatches tower-defence battle packets by command id; each case deserializes msg into its
    /// own protobuf type before using it, and unknown commands are ignored.
    /// </summary>
    void TowerDefendNetworkProc(MsgNode.E_CMD cmd, byte[] msg)
    {
        switch (cmd)
        {
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_CLOSE_INVITE_FUNC_2510:     //手动结束的ACK,点击开始或取消会有通知
                Cmd.BattleCloseInvite bci = new Cmd.BattleCloseInvite();
                DHAppManager.ProtoBufDeserialize(bci, msg);
                // An act of 1 hides the invite button; every other act value, including 0, shows
                // it again.
                if (bci != null && bci.act == 1)
                {
                    Messenger.Broadcast<bool>("ActiveInviteBtn", false);
                }
                else
                {
                    Messenger.Broadcast<bool>("ActiveInviteBtn", true);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_REFRESH_DEVICE_2530:   //塔的生成
                Cmd.BattleRefreshDevice brd = new Cmd.BattleRefreshDevice();
                DHAppManager.ProtoBufDeserialize(brd, msg);
                // A message with no device array changes nothing; otherwise each device is matched
                // by id against mTowerList to decide between creating a tower and possibly
                // removing one.
                if (brd.deviceArr != null)
                {
                    foreach (Cmd.BattleRefreshDevice.Device device in brd.deviceArr)
                    {
                        bool isCreatTower = true;

                        foreach (TowerItem towItem in mTowerList)
                        {
                            //有相对的就不是创建新的, 相反就是新创建的
                            if (device.id == towItem.mId)
                            {
                                isCreatTower = false;
                                break;
                            }
                        }

                        // Creation does not look at device.status, so an unknown id is always
                        // spawned, even if the same message marks it -1.
                        if (isCreatTower)
                        {
                            //创建没有的塔
                            GameObject towerGo = DHScene.createSceneObjectEx(2, new Vector3(device.position.x, 0, device.position.y));

                            if (towerGo != null)
                            {
                                TowerItem item = new TowerItem();
                                item.mId = device.id;
                                item.mTowerObj = towerGo;

                                //设置塔层
                                towerGo.layer = LayerMask.NameToLayer("our");

                                //侦测塔上面是否有怪物碰到 塔的防御区域 
                                DHPortal portal = towerGo.GetComponent<DHPortal>();
                                // The spawned object carries a portal component that is switched
                                // off so the tower does not act as a portal; its collider also
                                // starts off and is enabled elsewhere.
                                portal.enabled = false;
                                towerGo.AddComponent<DHTowerColliderProc>();
                                towerGo.collider.enabled = false; //默认塔的碰撞为关闭
                                DHTowerColliderProc cs = towerGo.GetComponent<DHTowerColliderProc>();
                                // Copies the server id onto the collider handler so a later
                                // collision can be matched to the same tower entry.
                                cs.mId = device.id;
                                mTowerList.Add(item);
                            }

                            // The floating guard hint is created once per window instance, over
                            // the first tower spawned, and is given DHGoKillSelf with a 5-second
                            // delay.
                            if (!mHaveCreateTowerHints)
                            {
                                mHaveCreateTowerHints = true;

                                GameObject copyObj = DHUtils.NewArrowTipAt(new Vector3(towerGo.transform.position.x, 1, towerGo.transform.position.z), DHScene.GetGameObject().transform, DHTutorialBase.TutorialArrowType.top, Localization.GetValue("TOWER_DEFEND_PROTECT_HINTS"));
                                // The arrow is parented under the scene root, so it is scaled down
                                // to 0.01 to suit world units.
                                copyObj.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);

                                //设置塔描述层
                                copyObj.layer = LayerMask.NameToLayer("edges");
                                DHGoKillSelf gk = copyObj.AddComponent<DHGoKillSelf>();
                                gk.mDelay = 5.0f;
                            }
                        }
                        else
                        {
                            //删除旧的塔
                            foreach (TowerItem towItem in mTowerList)
                            {
                                //找到相应的塔
                                if (device.id == towItem.mId)
                                {
                                    // Only status -1 removes a known tower; any other status
                                    // leaves the existing tower untouched.
                                    if (device.status == -1)
                                    {
                                        //删除
                                        UnityEngine.GameObject.Destroy(towItem.mTowerObj);
                                        // Removing during the foreach is followed directly by the
                                        // break below, so the enumerator is not advanced after the
                                        // list changes.
                                        mTowerList.Remove(towItem);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_BROADCAST_MSG_2550:   //广播
                Cmd.BattleBroadcastMsg broadM = new Cmd.BattleBroadcastMsg();
                DHAppManager.ProtoBufDeserialize(broadM, msg);
                DHMain.m_promptManager.AddPrompt(broadM.msg);
                // Each broadcast resets both side hints, letting CreateEnemyAppearHints show the
                // left and right warnings once more for the new wave.
                mCreatedLeftAppearHints = false;
                mCreatedRightAppearHints = false;

                // The wave number is read from the last two decimal digits of waveId; a single
                // digit is used as is. For example waveId 1203 gives "03", parsed to 3, and waveId
                // 7 gives 7.
                string waveStr = broadM.waveId.ToString();
                int wave = 0;
                if (waveStr.Length == 1)
                {
                    wave = broadM.waveId;
                }
                else
                {
                    string newWave = waveStr.Substring(waveStr.Length - 2);
                    wave = DHUtils.ParseInt(newWave);
                }

                // The shown wave only ever increases, so an out-of-order or repeated broadcast
                // cannot move the progress bar backwards.
                if (wave > mCurrWaveOfEnemy)
                {
                    mCurrWaveOfEnemy = wave;
                }
                Messenger.Broadcast<int, int>("UpdateTDProgressBar", mCurrWaveOfEnemy, mTotalWameOfEnemy);
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_COMBAT_RESULT_2570:
                Cmd.BattlCombatResult br = new Cmd.BattlCombatResult();
                DHAppManager.ProtoBufDeserialize(br, msg);
                // Stops further NPC creation once the result arrives, before any window is opened.
                mCanNotCreateNpc = true;
                Messenger.Broadcast<GameObject>("DELEGATE_NAME_SKILL_BTN_CLICK", null);

                // Closes an open win/lose (reborn) panel and resets its mode to -1 so it is not
                // reused after the result.
                if (m_winOrLostWindowPanel != null)
                {
                    m_winOrLostWindowPanel.SetActive(false);
                    m_rebornWindowMode = -1;
                }
                m_rebornWindow = null;

                // A result of 1 opens the result window with a final flag of true; in boss mode
                // the method returns here, which also skips the friendship call and the portal
                // below. Any other result kills all enemies first and passes false.
                if (br.result == 1)
                {
                    if(DHMain.IsBossMode)
                        return;
                    // activityEnd is handed over as the window's callback, so the player is
                    // revived when the result window calls it.
                    DHUtils.OpenBattleResultWindow(activityEnd, null, string.Empty, br.info, string.Empty, string.Empty, true, true);
                }
                else
                {
                    KillAllEnemy(true);
                    DHUtils.OpenBattleResultWindow(activityEnd, null, string.Empty, br.info, string.Empty, string.Empty, true, false);
                }
                DHMain.playerFunction.TryGetFriendShip(); //主角与NPC 的好感度相关关系, 没有这个或是没有友好度 主角身上不会有 是否与NPC有 相关的东西显示

                if (DHMain.playerFunction != null && DHMain.currentScene != null)
                {
                    Vector3 createPos = DHMain.playerFunction.T_transform.position;
                    createPos.y = 0;

                    // The portal is placed one unit inside the far z limit of the scene, at the
                    // player's x.
                    createPos.z = DHMain.currentScene.m_sceneLimitMaxZ - 1;

                    // If the player stands within 1.8 units of that far edge, the portal is moved
                    // 1.5 units sideways, preferring +x when more than 3 units remain to maxX,
                    // else -x when more than 3 remain to minX. Example: maxZ 20, player z 18.5
                    // (over 18.2), maxX 10, player x 5 gives portal x 6.5.
                    if (DHMain.playerFunction.T_transform.position.z > (DHMain.currentScene.m_sceneLimitMaxZ - 1.8f))
                    {
                        if (DHMain.currentScene.m_sceneLimitMaxX - DHMain.playerFunction.T_transform.position.x > 3)
                        {
                            createPos.x += 1.5f; 
                        }
                        else if (DHMain.playerFunction.T_transform.position.x - DHMain.currentScene.m_sceneLimitMinX > 3)
                        {
                            createPos.x -= 1.5f;
                        }
                    }

                    // Scene object kind 3 is configured as a back-to-town portal pointing at the
                    // last town scene recorded in DHMain.
                    GameObject refreshItem = DHScene.createSceneObjectEx(3, createPos);
                    if (refreshItem != null)
                    {
                        DHPortal ortal = refreshItem.GetComponent<DHPortal>();
                        if (ortal != null)
                        {
                            ortal.Kind = DHScripts.DHPortalKind.ePortalBackTown;
                            ortal.SceneId = DHMain.m_lastTownSceneInfo.sceneId;
                            ortal.setMapPoint();
                        }
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_REFRESH_TOWER_HP_2590:
                Cmd.BattlRefreshTowerHp trefresh = new Cmd.BattlRefreshTowerHp();
                DHAppManager.ProtoBufDeserialize(trefresh, msg);
                // Tower HP comes from the server as an absolute value, then the character named by
                // cid is removed from the battle and a prompt shows the HP left.
                DHBattleTowerDefendHp battleHp = mBattleMainPanelCS.mTowerDefendHp.GetComponent<DHBattleTowerDefendHp>();
                battleHp.UpdateHp(trefresh.towerHp);
                RemoveCharacterByCid(trefresh.cid);
                DHMain.m_promptManager.AddPrompt(string.Format(Localization.GetValue("TOWER_HP_LEFT_HINTS"), trefresh.towerHp));
                break;
            default:
                break;
        }
    }

    //保卫战碰撞
    void TowerDefendColliderProc(GameObject go)
    {
        if (go == null)
            return;
        for (int i = 0; i < m_characerList.Count; ++i)
        {
            CharacterItem battleCharacter = (CharacterItem)m_characerList[i];
            if (battleCharacter != null && battleCharacter.m_characterObj == go)
            {
                // Destruction is delayed 0.5 seconds through DHGoKillSelf, while the list entry
                // and enemy count are updated at once.
                go.AddComponent<DHGoKillSelf>().mDelay = 0.5f;
                // m_enemyCount can go below zero if more items are removed than were counted; the
                // <= 0 test still marks the stage clear in that case.
                m_enemyCount--;
                if (m_enemyCount <= 0)
                {
                    m_isEnemyClear = true;
                }

                m_characerList.Remove(battleCharacter);
                // Only the first matching entry is handled; breaking also ends the loop right
                // after the list was shrunk.
                break;
            }
        }
    }

    //TowerDefend End

    #region 保卫战塔创建提示
    void CreateEnemyAppearHints(float enemyPosX)
    {
        if (mIsTowerDefendStage && mTowerList.Count > 0)
        {
            // An enemy at a smaller x than the first tower counts as left; equal or greater x
            // counts as right.
            if (mTowerList[0].mTowerObj.transform.position.x > enemyPosX)
            {
                if (!mCreatedLeftAppearHints)
                {
                    mCreatedLeftAppearHints = true;
                    // The left hint sits 10 units left of the main UI panel's centre; the right
                    // hint sits at the centre and is turned 180 degrees about y to mirror it.
                    GameObject obj = DHUtils.CreateEnemyAppearHints(true);
                    obj.transform.parent = m_mainUiPanel.transform;
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = new Vector3(-10, 0, 0);
                }
            }
            else
            {
                if (!mCreatedRightAppearHints)
                {
                    mCreatedRightAppearHints = true;
                    GameObject obj = DHUtils.CreateEnemyAppearHints(false);
                    obj.transform.parent = m_mainUiPanel.transform;
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localEulerAngles = new Vector3(0, 180, 0);
                }
            }
        }
    }
    #endregion
    void BackToTown()
    {
        DHBackToTown.backToTown();
    }

    /// <summary>
    /// Clears IsGuildBoss before opening the window, so the time-over window is shown once per
    /// guild boss challenge; 10 is passed as the window's second argument.
    /// </summary>
    void ChallengeGuildBossEnd()
    {
        if (DHGuildHuntingPanel.IsGuildBoss)
        {
            DHGuildHuntingPanel.IsGuildBoss = false;
            DHUtils.OpenGuildForceTownWindow(Localization.GetValue("GUILD_BOSS_CHALLENGE_TIMEOVER"), 10);
        }
    }

    /// <summary>
    /// Destroys only enemy-tagged objects but clears every entry from m_characerList, non-enemy
    /// entries included.
    /// </summary>
    void StageCdEnd()
    {
        foreach (CharacterItem item in m_characerList)
        {
            if (item != null && item.m_eTag == CharaterTag.E_CHARACTER_TAG_ENEMY)
            {
                GameObject.Destroy(item.m_characterObj);
            }
        }

        m_characerList.Clear();
        //Server may not send character dead info when time over
        m_enemyCount = 0;
        m_isEnemyClear = true;
    }

    /// <summary>
    /// Destroys the object immediately, unlike the delayed removal on tower collision, and counts
    /// it against m_enemyCount without checking its tag.
    /// </summary>
    void RemoveCharacterByCid(long cid)
    {
        for (int i = 0; i < m_characerList.Count; ++i)
        {
            CharacterItem battleCharacter = (CharacterItem)m_characerList[i];
            if (battleCharacter != null && battleCharacter.m_characterScr != null && battleCharacter.m_characterScr.cid == cid)
            {
                GameObject.Destroy(battleCharacter.m_characterObj);
                m_characerList.Remove(battleCharacter);
                --m_enemyCount;
                if (m_enemyCount <= 0)
                {
                    m_isEnemyClear = true;
                }
                break;
            }
        }
    }

    /// <summary>
    /// 角色被击中处理
    /// </summary>
    void CharacterBeHitProc(Cmd.Player player, Cmd.BattleSkillStates skillStates, List<Cmd.BattleCharacterDead> characterDeadArr,
                            bool fixPosition, bool playerGave)
    {   
        // The player's data is refreshed from the packet even when there are no skill statuses to
        // apply.
        if (DHMain.playerFunction != null)
        {
            DHMain.playerFunction.UpdatePlayerData(player);
        }
        if (skillStates.skillStatus == null)
        {
            return;
        }
        // For each live character, the first status entry with a matching cid is applied and the
        // inner loop then breaks, so a character takes at most one entry per call.
        int skillCount = skillStates.skillStatus.Count;

        for (int i = 0; i < m_characerList.Count; ++i)
        {   
            CharacterItem battleCharacter = (CharacterItem)m_characerList[i];
            // a null m_characterObj means the object has been destoryed(should never happen)
            if (battleCharacter == null || battleCharacter.m_characterObj == null)
            {
                continue;
            }
            // Uses the cached script when present and only falls back to GetComponent for entries
            // created without it.
            DHCharacter character = (battleCharacter.m_characterScr != null)
                                    ? battleCharacter.m_characterScr
                                    : battleCharacter.m_characterObj.GetComponent<DHCharacter>();
            for (int j = 0; j < skillCount; ++j)
            {   
                if (skillStates.skillStatus[j] == null)
                {
                    continue;
                }
                if (character != null && character.cid == skillStates.skillStatus[j].cid) {
                    DHScripts.T_DHDamage damage = new DHScripts.T_DHDamage();
                    damage.m_playerGave = playerGave;
                    damage.m_val = skillStates.skillStatus[j].hpChange;
                    // criticalHit codes map to damage types: 1 critical, 2 double hit, 4 HP
                    // increase, 5 miss; any other code, 0 and 3 included, is shown as normal.
                    if (skillStates.skillStatus[j].criticalHit == 1) {
                        damage.m_type = DHScripts.DH_DAMAGE_TYPE.kDamageCriticalHit;
                    } else if (skillStates.skillStatus[j].criticalHit == 2) {
                        damage.m_type = DHScripts.DH_DAMAGE_TYPE.kDamageDoubleHit;
                    } else if (skillStates.skillStatus[j].criticalHit == 4) {
                        damage.m_type = DHScripts.DH_DAMAGE_TYPE.kDamageIncHp;
                    }else if (skillStates.skillStatus[j].criticalHit == 5) {
                        damage.m_type = DHScripts.DH_DAMAGE_TYPE.kDamegeMiss;
                    }
                    else {
                        damage.m_type = DHScripts.DH_DAMAGE_TYPE.kDamageNormal;
                    }
                    damage.m_currHp = skillStates.skillStatus[j].currHp;

                    // Breakable objects never receive buffs; other characters get each non-null
                    // buff with its remaining time converted from milliseconds, e.g. left_time
                    // 2500 becomes 2.5 seconds.
                    if (character.type != DHScripts.DH_CHAR_TYPE.kBreakableObj) {
                        foreach (Cmd.BuffState bufferState in skillStates.skillStatus[j].buffState) {
                            if (bufferState != null) {
                                //持续时间换算至秒
                                character.AddBufferWithId(
                                            (DHScripts.BufferType)bufferState.id,
                                            (float)(bufferState.left_time / 1000.0f),
                                            bufferState.showNum,
                                            skillStates.attackerCid,
                                            skillStates.sid);
                            }
                        }
                    }

                    // For code 3 the buffs above are already applied but the character takes no
                    // beHit, no death handling and no boss damage count.
                    if (skillStates.skillStatus[j].criticalHit == 3) {//闪避
                        break;
                    } 

                    // A character found in the dead list gets the death record attached and its
                    // damage's current HP forced to 0; any positive EXP floats as text above the
                    // player at height 2.
                    if (characterDeadArr != null) {
                        Vector3 expPos = DHMain.playerFunction.transform.position;
                        expPos.y = 2;
                        foreach (Cmd.BattleCharacterDead cdead in characterDeadArr) {
                            if (cdead.cid == character.cid) {
                                //为死亡的角色赋值
                                character.CharacterDead = cdead;
                                damage.m_currHp = 0;
                                if (cdead != null && cdead.exp > 0) {
                                    DHMain.playerFunction.createFloatingGoldText("+ " + cdead.exp + " EXP", expPos);
                                }

                                break ;
                            }
                        }
                    }
                    
                    #region 世界BOSS
                    // In boss mode, damage dealt by the local player adds up in DHWorldBossData,
                    // leaving out entries typed as HP increase, and the total is pushed to the
                    // statistics view and rank UI when those exist.
                    if (DHMain.IsBossMode && skillStates.attackerCid == DHMain.playerFunction.cid &&
                        skillStates.skillStatus[j].criticalHit != 4)
                    {
                        DHWorldBossData.Instance.curDamage += damage.m_val;
                        if (null != StatisticsController.instance.wstais)
                        {
                            StatisticsController.instance.wstais.SetDamage(DHWorldBossData.Instance.curDamage);
                        }
                        if (null != DHUIRootSingleton.instance.m_rankUI)
                        {
                            DHUIRootSingleton.instance.m_rankUI.SetPlayer(DHWorldBossData.Instance.curDamage);
                        }
                    }
                    #endregion

                    // beHit runs after the death record is set, so the character already carries
                    // its CharacterDead data when it processes the hit.
                    character.beHit(damage);
                    
                    // The position correction needs both positions and applies only when the
                    // runtime type is exactly DHEnemy, since GetType is compared rather than
                    // tested with is; subclasses are skipped. A negative duration also skips it.
                    if (fixPosition
                        && skillStates.skillStatus[j].srcPos != null && skillStates.skillStatus[j].desPos != null
                        && character.GetType() == typeof(DHEnemy))
                    {
                        DHEnemy enemy = (DHEnemy)character;
                        if (skillStates.skillStatus[j].duration >= 0)
                        {
                            enemy.fixPosition(skillStates.skillStatus[j].srcPos,
                                skillStates.skillStatus[j].desPos, skillStates.skillStatus[j].duration);
                        }
                    }
                    
                    break;
                }
            }
        }
    }
    /// <summary>
    /// 角色死亡处理
    /// </summary>
    /// <param name="chara">角色</param>
    void CharacterDeadProc(DHCharacter chara)
    {
        bool beFound = false;
        for (int i = 0; i < m_characerList.Count; ++i)
        {
            CharacterItem battleCharacter = (CharacterItem)m_characerList[i];
            // a null m_characterObj means the object has been destoryed
            if (battleCharacter == null || battleCharacter.m_characterObj == null)
            {
                continue;
            }
            if (battleCharacter.m_eTag == CharaterTag.E_CHARACTER_TAG_ENEMY)
            {         
                if (battleCharacter.m_characterObj == null)
                {
                    continue;
                }
                DHCharacter character = (battleCharacter.m_characterScr != null)
                                        ? battleCharacter.m_characterScr
                                        : battleCharacter.m_characterObj.GetComponent<DHCharacter>();
                if (character == chara && character != null)
                {
                    beFound = true;
                    m_characerList.Remove(battleCharacter);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// For a character flagged Catched, the GameObject name is parsed as the pool key; a name that
    /// is not an integer yields 0, and the count is raised only if that key already exists.
    /// </summary>
    void EnemyPoolProc(DHCharacter chara)
    {
        if(chara!=null && chara.Catched)
        {
            int enemyid = 0;
            int.TryParse(chara.name, out enemyid);
            if(m_enemyPool.ContainsKey(enemyid))
            {
                m_enemyPool[enemyid].Count++;
            }
        }
    }

    /// <summary>
    /// 角色死亡后掉落物品
    /// </summary>
    void CharacterDeadDrop(Cmd.BattleCharacterDead msg, Vector3 deadPos)
    {
        if (msg != null) {
            if (msg.dropItemArr == null || deadPos == mInvalidPlace)
                return;
            if (msg.dropItemArr.Count > 0)
            {
                Vector3 startPlace = deadPos;

                int index = 0;
                float shift = 0;

                float x = startPlace.x;
                float z = startPlace.z; 

                float newX = 0;
                float newZ = 0;

                int dropIndex = 0;
                Vector3 newPos = Vector3.zero;

                // Ring 0 is the death spot itself; ring n is the perimeter of the square of
                // half-width n, walked as four sides of 2n one-unit cells each, 8n cells in all,
                // e.g. 8 cells for ring 1.
                do
                {
                    bool foundValidPlace = false;
                    if (shift == 0)
                    {
                        // Count is above zero here, so the first item can be read without a bound
                        // check.
                        if (IsValidPlace(startPlace))
                        {
                            newPos = startPlace;
                            foundValidPlace = true;
                            CreateDropItem(deadPos, newPos, msg.dropItemArr[dropIndex++]);
                        }
                    }
                    else
                    {
                        // index runs 1 to 4 for the z-minus, x-minus, z-plus and x-plus sides,
                        // then hits default, which resets it to 0 and ends the ring.
                        do
                        {
                            index++;

                            switch (index)
                            {
                                case 3:
                                    // Every free cell on a side takes the next item; the method
                                    // returns as soon as a free cell is found with no items left.
                                    for (float i = -shift; i < shift; ++i)
                                    {
                                        newX = x + i;
                                        newZ = z + shift;
                                        newPos.x = newX;
                                        newPos.z = newZ;
                                        if (IsValidPlace(newPos))
                                        {
                                            foundValidPlace = true;
                                            if (dropIndex < msg.dropItemArr.Count)
                                            {
                                                CreateDropItem(deadPos, newPos, msg.dropItemArr[dropIndex++]);
                                            }
                                            else
                                            {
                                                return;
                                            }
                                        }
                                    }
                                    break;
                                case 4:
                                    for (float i = shift; i > -shift; --i)
                                    {
                                        newX = x + shift;
                                        newZ = z + i;
                                        newPos.x = newX;
                                        newPos.z = newZ;
                                        if (IsValidPlace(newPos))
                                        {
                                            foundValidPlace = true;
                                            if (dropIndex < msg.dropItemArr.Count)
                                            {
                                                CreateDropItem(deadPos, newPos, msg.dropItemArr[dropIndex++]);
                                            }
                                            else
                                            {
                                                return;
                                            }
                                        }
                                    }
                                    break;
                                case 1:
                                    // For ring 1 with death spot (x, z), this side tries (x+1,
                                    // z-1) then (x, z-1); the next side continues from (x-1, z-1).
                                    for (float i = shift; i > -shift; --i)
                                    {
                                        newX = x + i;
                                        newZ = z - shift;
                                        newPos.x = newX;
                                        newPos.z = newZ;
                                        if (IsValidPlace(newPos))
                                        {
                                            foundValidPlace = true;
                                            if (dropIndex < msg.dropItemArr.Count)
                                            {
                                                CreateDropItem(deadPos, newPos, msg.dropItemArr[dropIndex++]);
                                            }
                                            else
                                            {
                                                return;
                                            }
                                        }
                                    }
                                    break;
                                case 2:
                                    for (float i = -shift; i < shift; ++i)
                                    {
                                        newX = x - shift;
                                        newZ = z + i;
                                        newPos.x = newX;
                                        newPos.z = newZ;
                                        if (IsValidPlace(newPos))
                                        {
                                            foundValidPlace = true;
                                            if (dropIndex < msg.dropItemArr.Count)
                                            {
                                                CreateDropItem(deadPos, newPos, msg.dropItemArr[dropIndex++]);
                                            }
                                            else
                                            {
                                                return;
                                            }
                                        }
                                    }
                                    break;
                                default:
                                    index = 0;
                                    break;
                            }
                        }while(index != 0);
                    }

                    // Rings stop at shift 39; items that find no free cell by then are not
                    // dropped. Ring cells keep y at 0 since newPos started as Vector3.zero.
                    ++shift;
				}while(shift < 40 && dropIndex < msg.dropItemArr.Count);
			}
		}
	}
    
    /// <summary>
    /// Spawns a drop object at org with y set to 0, aimed at target, and registers it in
    /// m_dropItemList, which later placement checks read; a target equal to mInvalidPlace creates
    /// nothing.
    /// </summary>
    void CreateDropItem(Vector3 org, Vector3 target, Cmd.BattleCharacterDead.DropItem droppingItem)
    {
        if (target != mInvalidPlace)
        {
            GameObject dropObj = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Item/ItemDrop"));
            if (dropObj != null)
            {
                dropObj.transform.parent = DHScene.GetGameObject().transform;
                dropObj.transform.localPosition = new Vector3(org.x, 0, org.z);
                dropObj.transform.localScale = Vector3.one;

                DHDropItem script = dropObj.GetComponent<DHDropItem>();
                if (script != null)
                {
                    script.m_itemId = droppingItem.item.ser_id;
                    script.mTargetPos = target;
                                
                    script.SetItemInfo(droppingItem.item, droppingItem.dropType);
                    // When the item type equals 6324 the object is moved straight onto its target
                    // and, after registration, picked up by the player at once.
                    if (script.mItemType == 6324)
                    {
                        dropObj.transform.localPosition = target;
                    }

                    // Only drops whose prefab has a DHDropItem are registered, so every list entry
                    // made here has a script.
                    DropItem item = new DropItem();
                    item.mDropItemObj = dropObj;
                    item.mTargetPos = target;
                    item.mDropItemScript = script;

                    m_dropItemList.Add(item);

                    if(script.mItemType == 6324)
                    {
                        script.PickUpByPlayer();
                    }
                }
            }
        }
    }

    /// <summary>
    /// 获取NPC
    /// </summary>
    /// <param name="cid">角色id</param>
    /// <returns>游戏物体上的角色脚本组件</returns>
    public DHCharacter getNPC(int cid) {
        // Returns the first character whose cid matches, searching m_characerList in order, or
        // null if none does.
        for (int i = 0; i < m_characerList.Count; ++i) {
            CharacterItem battleCharacter = (CharacterItem)m_characerList[i];
            if (battleCharacter == null) {
                continue;
            }
           
            DHCharacter character = (battleCharacter.m_characterScr != null)
                                    ? battleCharacter.m_characterScr
                                    : battleCharacter.m_characterObj.GetComponent<DHCharacter>();
            if (cid == character.cid) {
                return character;
            }
        }
        return null;
    }

    public List<DropItem> getValidDropItems()
    {
        // The same list instance is cleared and refilled on each call, so a list returned earlier
        // changes when this runs again.
        m_validDropList.Clear();

        for (int i = 0; i < m_dropItemList.Count; ++i)
        {
            // Keeps non-null drops whose HasEnter is still false.
            if (m_dropItemList[i] != null && !m_dropItemList[i].mDropItemScript.HasEnter)
            {
                m_validDropList.Add(m_dropItemList[i]);
            }
        }
        
        return m_validDropList;
    }

    /// <summary>
    /// Picks the pickable drop whose target position is nearest the player by squared distance;
    /// minDistance -1 marks that nothing has been chosen yet.
    /// </summary>
    public DropItem GetDropItemNearest()
    {
        if (m_dropItemList.Count <= 0)
        {
            return null;
        }

        DropItem item = null;
        float minDistance = -1;
        foreach (DropItem drapItem in m_dropItemList)
        {
            // Skips drops whose object or script is gone, whose HasEnter is set, or whose current
            // position is outside the scene bounds.
            if (drapItem.mDropItemObj == null || drapItem.mDropItemScript == null ||
               drapItem.mDropItemScript.HasEnter)
            {
                continue;
            }

            if (!DHUtils.IsValidPlaceInSceneBound(drapItem.mDropItemObj.transform.position))
            {
                continue;
            }

            if (minDistance == -1)
            {
                item = drapItem;
                // Distance is measured to mTargetPos, where the drop lands, not to the object's
                // current position.
                minDistance = (drapItem.mTargetPos - DHMain.playerFunction.transform.position).sqrMagnitude;
            }
            else
            {
                float checkLen = (drapItem.mTargetPos - DHMain.playerFunction.transform.position).sqrMagnitude;
                if (checkLen < minDistance)
                {
                    item = drapItem;
                    minDistance = checkLen;
                }
            }
        }

        return item;
    }

    /// <summary>
    /// A position is occupied when it lies strictly inside the box of any registered drop, centred
    /// on its target, sized by its BoxCollider size on x and z. Example: size x 1 at target x 3
    /// covers 2.5 to 3.5 exclusive, so x 3.5 counts as empty.
    /// </summary>
    bool IsEmptyPlace(Vector3 pos)
    {
        foreach (DropItem drapItem in m_dropItemList)
        {
            BoxCollider collider = drapItem.mDropItemObj.GetComponent<BoxCollider>();
            if (collider != null)
            {
                if (pos.x > (drapItem.mTargetPos.x - collider.size.x / 2) && pos.x < (drapItem.mTargetPos.x + collider.size.x / 2)
                    && pos.z > (drapItem.mTargetPos.z - collider.size.z / 2) && pos.z < (drapItem.mTargetPos.z + collider.size.z / 2))
                {
                    return false;
                }
            }
        }
        
        return true;
    }

    /// <summary>
    /// A cell is usable only when no drop covers it and DHUtils accepts it as inside the scene
    /// bounds.
    /// </summary>
    bool IsValidPlace(Vector3 pos)
    {
        if (IsEmptyPlace(pos) && DHUtils.IsValidPlaceInSceneBound(pos))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Uses the same ring search as CharacterDeadDrop but returns the first usable cell, or
    /// mInvalidPlace when rings 0 to 39 hold none.
    /// </summary>
    Vector3 FindEmptyPlace(Vector3 startPos)
    {
        int index = 0;
        float shift = 0;

        float x = startPos.x;
        float z = startPos.z;

        float newX = 0;
        float newZ = 0;
        Vector3 newPos = Vector3.zero;

        do
        {
            if (shift == 0)
            {
                // Only the start position keeps its own y; ring cells are returned with y 0.
                if (IsValidPlace(startPos))
                {
                    return startPos;
                }
            }

            // At shift 0 each side's loop has no iterations, so the ring pass just runs index up
            // to the reset and moves on to ring 1.
            do
            {
                index++;

                switch (index)
                {
                    case 3:
                        for (float i = -shift; i < shift; ++i)
                        {
                            newX = x + i;
                            newZ = z + shift;
                            newPos.x = newX;
                            newPos.z = newZ;
                            if (IsValidPlace(newPos))
                            {
                                return newPos;
                            }
                        }
                        break;
                    case 4:
                        for (float i = shift; i > -shift; --i)
                        {
                            newX = x + shift;
                            newZ = z + i;
                            newPos.x = newX;
                            newPos.z = newZ;
                            if (IsValidPlace(newPos))
                            {
                                return newPos;
                            }
                        }
                        break;
                    case 1:
                        for (float i = shift; i > -shift; --i)
                        {
                            newX = x + i;
                            newZ = z - shift;
                            newPos.x = newX;
                            newPos.z = newZ;
                            if (IsValidPlace(newPos))
                            {
                                return newPos;
                            }
                        }
                        break;
                    case 2:
                        for (float i = -shift; i < shift; ++i)
                        {
                            newX = x - shift;
                            newZ = z + i;
                            newPos.x = newX;
                            newPos.z = newZ;
                            if (IsValidPlace(newPos))
                            {
                                return newPos;
                            }
                        }
                        break;
                    default:
                        index = 0;
                        break;
                }
            } while (index != 0);

            ++shift;
        } while (shift < 40);

        return mInvalidPlace;
    }

    /// <summary>
    /// Removes the first entry whose object is go and destroys it; an object not in the list is
    /// left alone.
    /// </summary>
    void _RemoveDropItem(GameObject go)
    {
        foreach (DropItem drapItem in m_dropItemList)
        {
            if (go == drapItem.mDropItemObj)
            {
                m_dropItemList.Remove(drapItem);
                GameObject.Destroy(go);
                break;
            }
        }
    }

    /// <summary>
    /// Static entry point that forwards to the live window through mSelf and does nothing when
    /// there is none.
    /// </summary>
    public static void RemoveDropItem(GameObject go)
    {
        if (mSelf != null)
        {
            mSelf._RemoveDropItem(go);
        }
    }

    public void activityEnd()
    {
        if (DHMain.playerFunction != null)
        {
            DHMain.playerFunction.reborn();
            // Setting m_isGhost after reborn is the step the existing note ties to monsters
            // returning after revival.
            DHMain.playerFunction.m_isGhost = true;//解决复活后怪不回去的问题
        }
    }

    /// <summary>
    /// Returns the live list itself, so callers see and share later changes.
    /// </summary>
    public ArrayList GetAllCharacterList()
    {
        return m_characerList;
    }

    /// <summary>
    /// Returns the nearest usable enemy to tr, which defaults to the player's transform, or null if
    /// none is found.
    /// </summary>
    public CharacterItem FindNearestEnemy(Transform tr = null, bool isDepth = false)
    {
        CharacterItem ret = null;
        float dis = -1;

        if (tr == null)
            tr = DHMain.playerFunction.transform;
        for (int i = 0; i < m_characerList.Count; ++i)
        {
            CharacterItem battleCharacter = (CharacterItem)m_characerList[i];
            // In PK mode once isPKStart is set, the first living character other than the player
            // is returned at once without measuring distance; inactive DHPlayer objects are
            // skipped.
            if (DHMain.isPkMode && isPKStart)
            {
                if (battleCharacter.m_characterScr is DHPlayer)
                    if (!battleCharacter.m_characterObj.gameObject.activeSelf)
                        continue;
                if (battleCharacter != null
                    && battleCharacter.m_characterObj != DHMain.playerFunction.gameObject
                    && battleCharacter.m_characterScr != null
                    && !battleCharacter.m_characterScr.PreDead
                    && battleCharacter.m_characterScr.state!= DHScripts.DH_CHAR_STATE.kStateDead)
                    return battleCharacter;
            }
            if (battleCharacter != null && battleCharacter.m_eTag == CharaterTag.E_CHARACTER_TAG_ENEMY
                && battleCharacter.m_characterObj != null)
            {
                // Entries whose script is pre-dead, dead, still appearing or outside the
                // attackable area are ignored; an entry with no script is still measured.
                if (battleCharacter.m_characterScr != null &&(battleCharacter.m_characterScr.PreDead ||
                    battleCharacter.m_characterScr.state == DHScripts.DH_CHAR_STATE.kStateDead ||
                    battleCharacter.m_characterScr.IsAppearing || !DHUtils.IsValidAttackPlaceInSceneBound(battleCharacter.m_characterScr.transform.position)))
                {
                    continue;
                }
                if (dis == -1)
                {
                    ret = battleCharacter;
                    dis = DHUtils.SqlMagnitude(tr.position, battleCharacter.m_characterObj.transform.position);
                }
                else
                {
                    float dis2 = DHUtils.SqlMagnitude(tr.position, battleCharacter.m_characterObj.transform.position);
                    if (dis2 < dis)
                    {
                        ret = battleCharacter;
                        dis = dis2;
                    }
                }
            }
        }
        // isDepth also scans every DHEnemy in the scene, skipping cids of 500 or less, and
        // competes with the list result using the same dis value; a winner here is wrapped in a
        // new CharacterItem with only object and script set.
        if(isDepth)
        {
            DHEnemy[] objs = FindObjectsOfType(typeof(DHEnemy)) as DHEnemy[];
            if (objs!=null&&objs.Length > 0)
            {
                for (int i = 0; i < objs.Length; i++)
                {
                    if(objs[i]!=null)
                    {
                        if (objs[i].PreDead || objs[i].state == DHScripts.DH_CHAR_STATE.kStateDead || objs[i].IsAppearing ||
                            !DHUtils.IsValidAttackPlaceInSceneBound(objs[i].transform.position) || objs[i].cid <= 500)
                        {
                            continue;
                        }
                        if (dis == -1)
                        {
                            ret = new CharacterItem() { m_characterObj = objs[i].gameObject, m_characterScr = objs[i] };
                            dis = DHUtils.SqlMagnitude(tr.position, objs[i].transform.position);
                        }
                        else
                        {
                            float dis2 = DHUtils.SqlMagnitude(tr.position, objs[i].transform.position);
                            if (dis2 < dis)
                            {
                                ret = new CharacterItem() { m_characterObj = objs[i].gameObject, m_characterScr = objs[i] };
                                dis = dis2;
                            }
                        }
                    }
                }
            }
        }
        return ret;
    }
    /// <summary>
    /// Searches enemy-tagged list entries by pid first, then falls back to any DHCharacter in the
    /// scene with that pid, whatever its tag; null if neither finds one.
    /// </summary>
    public DHCharacter FindEnemyByID(long pId)
    {
        for (int i = 0; i < m_characerList.Count; ++i)
        {
            CharacterItem battleCharacter = (CharacterItem)m_characerList[i];
            if (battleCharacter != null && battleCharacter.m_eTag == CharaterTag.E_CHARACTER_TAG_ENEMY
                && battleCharacter.m_characterScr != null && battleCharacter.m_characterScr.GetPid() == pId)
            {
                return battleCharacter.m_characterScr;
            }
        }
        DHCharacter[] objs = FindObjectsOfType(typeof(DHCharacter)) as DHCharacter[];
        for (int i = 0; i < objs.Length; i++)
        {
            if (objs[i].GetPid()==pId)
            {
                return objs[i];
            }
        }
        return null;
    }
}
