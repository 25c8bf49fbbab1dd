/*
 * Drives an AI fighter in a PK duel against the local player's character, taken from
 * DHMain.playerFunction, through a behaviour tree. Start sets a fallback attack radius and then
 * ticks the tree at its frequency. The handlers stay passive until the "DELEGATE_NAME_PK_START"
 * message raises the game-start flag. SelectTopPriority picks the tree branch from
 * currentSelectPriority, and Reset runs the game-over check. That check reports the result to the
 * server, stops the duel and may switch the priority to Idle. The escape, skill, attack and
 * tracking handlers recompute targets on every tick and share the chosen advanced action, the
 * attack stand position and their cooldown timestamps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Behave.Runtime;
using Tree = Behave.Runtime.Tree;

public class BTPlayerKill : MonoBehaviour, IAgent
{

    /// <summary>
    /// Compared with hp / HpMax, so an AI at 300 of 1000 HP (0.3) is low enough to consider
    /// escaping.
    /// </summary>
    const float m_EscapeHP_Percent = 0.3f;  //逃跑的血量%數

    /// <summary>
    /// Besides spacing normal attacks, this value is also the Lerp fraction in MoveBackFromEnemy,
    /// so a fallback escape step covers 5% of the way.
    /// </summary>
    const float m_AttackInterval = 0.05f;   //攻擊冷卻時間
    const float m_SkillManualMoveInterval = 0.15f;  //使用技能手動移動冷卻時間
    const float m_TrackingInterval = 1.0f;  //追蹤冷卻時間

    bool m_GameStart = false;
    Tree m_Tree;

    /// <summary>
    /// While set, writes to posOfAttack are ignored, so the AI holds its spot; checkIfCanAttack
    /// sets it, and DoSkill and DoAttack clear it.
    /// </summary>
    bool isPosOfAttackConst = false;
    float m_attackRadius = 4.0f;

    Vector3 m_posOfAttack = Vector3.zero;
    /// <summary>
    /// Starts far in the past so the first locked write to posOfAttack unlocks at once.
    /// </summary>
    float m_posOfAttackTime = -100f;

    float currentAttackTime = 0f;    //當前攻擊冷却時間
    float currentSkillMMTime = 0f;   //當前使用技能手動移動冷却時間
    float currentTrackingTime = 0f;  //當前追蹤冷却時間

    DHAction currentAdvancedAction;  //進階技能
    DHCharacter currentPlayer;       //當前角色
    BLPlayerKill.PriorityType currentSelectPriority = BLPlayerKill.PriorityType.Escape;           //當前優先度

    Vector3 m_EscapePos = Vector3.zero;    //逃跑位置

    /// <summary>
    /// Subtracted from the x gap to the enemy before it is compared with the attack radius.
    /// </summary>
    float m_Hero_ColliderRadious = 0.5f; //碰撞半徑

    /// <summary>
    /// This radius is only a fallback: the attackRadius property prefers the range of base action
    /// 0. Without a DHCharacter the tree is never created and the coroutine ends at once.
    /// </summary>
    IEnumerator Start()
    {
        currentPlayer = gameObject.GetComponent<DHCharacter>();

        if(currentPlayer != null)
        {
            // The character's pid is read as a CharType; only Wizard gets a larger fallback radius
            // (5.5 instead of 4).
            DHScripts.CharType charType = (DHScripts.CharType)currentPlayer.pid;
            switch (charType)
            {
                case DHScripts.CharType.Warrior:

                    m_attackRadius = 4f;
                    break;
                case DHScripts.CharType.Assassin:
                    m_attackRadius = 4f;
                    break;
                case DHScripts.CharType.Wizard:
                    m_attackRadius = 5.5f;
                    break;
                default:
                    m_attackRadius = 4f;
                    break;
            }

            m_Tree = BLPlayerKill.InstantiateTree(BLPlayerKill.TreeType.PK_All, this);

            while (Application.isPlaying && null != m_Tree)
            {
                yield return new WaitForSeconds(1.0f / m_Tree.Frequency);
                AIUpdate();
            }
        }
    }

    void OnEnable()
    {
        // OnEnable runs before Start, so the tree is normally null here. On a later re-enable,
        // clearing it ends the Start loop, and since Start runs only once the tree is not rebuilt.
        m_Tree = null;
        Messenger.AddListener("DELEGATE_NAME_PK_START", delegateHandleGameStart);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("DELEGATE_NAME_PK_START", delegateHandleGameStart);
    }

    void AIUpdate()
    {
        if (null == m_Tree)
        {
            return;
        }
        m_Tree.Tick();
    }

    void delegateHandleGameStart()
    {
        m_GameStart = true;
    }

    #region IAgent
    public BehaveResult Tick(Tree sender, bool init)
    {
        return BehaveResult.Success;
    }

    public BehaveResult Tick(Tree sender)
    {
        return BehaveResult.Success;
    }

    public void Reset(Tree sender)
    {
        checkIsGameOver();
    }

    public int SelectTopPriority(Tree sender, params int[] IDs)
    {
        // The enum value indexes the tree's ID list, so the PriorityType order must match the
        // order of the tree's prioritised children; an index past the list throws.
        return IDs[(int)currentSelectPriority];
    }
    #endregion

    #region method

    bool checkIfHasEnemy()
    {
        if (!IsGameStart)
        {
            return false;
        }
        // PreDead counts as dead so the AI stops targeting the enemy before its death state is
        // set.
        if (null == EnemyScript || EnemyScript.state == DHScripts.DH_CHAR_STATE.kStateDead || EnemyScript.PreDead == true)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Reports the result only while PkResult is empty: -1 when the enemy has died and 1 when the
    /// AI has died, with PKEnemyId as the cid in both cases. After reporting, the game-start flag
    /// is cleared, so later calls return false at the top until the start message arrives again.
    /// Only the enemy-death branch leaves the priority unchanged, which is what lets checkIfAiWin
    /// succeed.
    /// </summary>
    bool checkIsGameOver()
    {
        if (false == IsGameStart)
        {
            return false;
        }
        if (null == EnemyScript || EnemyScript.state == DHScripts.DH_CHAR_STATE.kStateDead || EnemyScript.PreDead == true)
        {
            // send message to server: player3 is dead, other player win
            if (DHJJCWindowCtrl.Self.PkResult == null)
            {
                Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");
                Cmd.PkResult result = new Cmd.PkResult();
                result.cid = DHMain.PKEnemyId;
                result.result = -1;
                if (DHLandLordWindow.IsLandLordFight == true)
                {
                    DHMain.App.SendNetworkMsg(MsgNode.E_CMD.PK_CORE_LAND_RANK_PK_RESULT_REQUEST, result);
                }
                else
                {
                    DHMain.App.SendNetworkMsg(MsgNode.E_CMD.PK_RESULT_REQUEST, result);
                    // Storing the result outside land-lord fights stops the other branch or a
                    // later call from sending a second result for the same duel.
                    DHJJCWindowCtrl.Self.PkResult = result;
                }
                currentPlayer.BloodEnable = false;
                EnemyScript.BloodEnable = false;

                if (DHBattleEnemyPanel.Self)
                {
                    DHBattleEnemyPanel.Self.ShowChar(null);
                }
            }
            if (currentPlayer.state != DHScripts.DH_CHAR_STATE.kStateIdle)
            {
                currentPlayer.letRoleIdle();
            }
            m_GameStart = false;
            return true;
        }
        if (null == currentPlayer || currentPlayer.state == DHScripts.DH_CHAR_STATE.kStateDead || currentPlayer.PreDead == true)
        {
            // send message to server: player($pid) is dead, other player win
            if (DHJJCWindowCtrl.Self.PkResult == null)
            {
                Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");
                Cmd.PkResult result = new Cmd.PkResult();
                result.cid = DHMain.PKEnemyId;
                result.result = 1;
                if (DHLandLordWindow.IsLandLordFight == true)
                {
                    DHMain.App.SendNetworkMsg(MsgNode.E_CMD.PK_CORE_LAND_RANK_PK_RESULT_REQUEST, result);
                }
                else
                {
                    DHMain.App.SendNetworkMsg(MsgNode.E_CMD.PK_RESULT_REQUEST, result);
                    DHJJCWindowCtrl.Self.PkResult = result;
                }

                currentPlayer.BloodEnable = false;
                EnemyScript.BloodEnable = false;
                if (DHBattleEnemyPanel.Self)
                {
                    DHBattleEnemyPanel.Self.ShowChar(null);
                }
            }
            // Switching to Idle both sends the tree to the idle branch and makes checkIfAiWin
            // false for this loss.
            currentSelectPriority = BLPlayerKill.PriorityType.Idle;
            m_GameStart = false;
            return true;
        }
        return false;
    }

    bool checkIfAiWin()
    {
        // True only on the call that detects the enemy's death; because checkIsGameOver clears the
        // start flag, later calls return false.
        if (checkIsGameOver() && currentSelectPriority != BLPlayerKill.PriorityType.Idle)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Also chooses m_EscapePos as a side effect. Escape is refused while the x gap is within the
    /// enemy's attack range. Otherwise the target sits 1.25 ranges from the enemy on the AI's side.
    /// For example, with the enemy at x=0, the AI at x=8 and range 4, the target x is 5. If that
    /// spot is not a valid place, MoveBackFromEnemy supplies a point and the method still returns
    /// true.
    /// </summary>
    bool checkIfCanEscape() //檢查能否逃跑
    {
        if (false == IsGameStart)
        {
            return false;
        }
        // Defaults to the current position, so any early false leaves the escape target where the
        // AI stands.
        m_EscapePos = AIT.position; //最初逃跑位置
        if (false ==checkIfHasEnemy())
        {
            return false;
        }
        
        if (DistanceXWithEnemy <= EnemyAttackRang) //離敵人傷害範圍內
        {
            return false;
        }

        bool IsReverse = false; //是否在面對敵人
        if (EnemyT.position.x < AIT.position.x)
        {
            IsReverse = true;
        }
        Vector3 EscapePosTemp = Vector3.zero; //逃跑位置
        if (true == IsReverse)
        {
            EscapePosTemp = EnemyT.position + Vector3.right * (EnemyAttackRang * 1.25f);
        }
        else
        {
            EscapePosTemp = EnemyT.position - Vector3.right * (EnemyAttackRang * 1.25f);
        }
        if (DHScene.IsValidPlace(EscapePosTemp)) //有站的地方
        {
            m_EscapePos = EscapePosTemp;
            return true;
        }
        else
        {
            //不能往敵人方向逃跑就往遠的地方逃
            MoveBackFromEnemy(out m_EscapePos);
        }
        return true;
    }
    bool checkIfNeedEscape()
    {
        if (false == IsGameStart)
        {
            return false;
        }
        if (false == checkIfCanEscape())
        {
            return false;
        }

        // While the enemy is casting, the AI stays if one of its own skills is in range and ready.
        // Otherwise it escapes only when the facing side it derives from positions matches the
        // enemy's IsReverse flag.
        if (EnemyScript.IsSkillActionState == true) //如果正在發動技能 
        {
            // This call also replaces currentAdvancedAction, which DoSkill and DoSkillManualMove
            // read later.
            if (checkIfHasSkillReady())//發動技能正在就緒中
            {
                return false; //不能逃離
            }

            bool IsReverse = false;
            if (EnemyT.position.x < AIT.position.x)
            {
                IsReverse = true;
            }
            if (IsReverse != EnemyScript.IsReverse)
            {
                return false;
            }
            return true;
        }

        if (currentPlayer.GetAdvancedActionCount() < 1) //沒裝進階技能
        {
            return false;
        }
        // Low HP alone is not enough: the AI escapes only when it has advanced actions equipped
        // but none of them is ready.
        if (HpPercent <= m_EscapeHP_Percent && currentPlayer.GetReadyAdvancedActionCount() <1) //血量在30%以下
        {
            return true;
        }
        return false;
    }

    bool checkIfPlaySkilling()
    {
        if (!checkIfHasEnemy())
        {
            return false;
        }
        if (currentAdvancedAction != null && currentPlayer.IsSkillActionState)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Each ready action's AttackRect (x and y offsets, z width, w depth) is moved to the AI's x/z
    /// position and tested for overlap against the enemy hit box bounds on the x/z plane. The first
    /// overlapping action is stored and its AttackReady flag is returned. If nothing overlaps, the
    /// result is false and currentAdvancedAction is null.
    /// </summary>
    bool checkIfHasSkillReady()
    {
        currentAdvancedAction = null;
        DHAction[] actions = currentPlayer.GetReadyAdvancedActionArray();
        bool isNeedReverse = false;
        if (EnemyT.position.x < AIT.position.x)
        {
            isNeedReverse = true;
        }
        if (actions != null && actions.Length > 0)
        {
            for (int i = 0; i < actions.Length; ++i)
            {
                Vector4 actRange = actions[i].AttackRect;
                Vector4 enemyRange = Vector4.zero;
                actRange.x += AIT.position.x;
                actRange.y += AIT.position.z;
                if (isNeedReverse)
                {
                    // Mirrors the rectangle about the AI's x when the enemy is on the left. For
                    // example, with the AI at x=10 and a rect at offset 1 and width 3, the span
                    // 11..14 becomes 20-11-3 = 6, giving 6..9.
                    actRange.x = AIT.position.x * 2 - actRange.x - actRange.z;
                }

                Bounds b = EnemyScript.BeHitBox.collider.bounds;
                enemyRange.x = b.center.x - b.size.x / 2;
                enemyRange.y = b.center.z - b.size.z / 2;
                enemyRange.z = b.size.x;
                enemyRange.w = b.size.z;

                if (actRange.x > enemyRange.x + enemyRange.z ||
                    actRange.x + actRange.z < enemyRange.x ||
                    actRange.y > enemyRange.y + enemyRange.w ||
                    actRange.y + actRange.w < enemyRange.y)
                {
                    continue;
                }
                currentAdvancedAction = actions[i];
                return currentAdvancedAction.AttackReady;
            }
        }
        else
        {
            return false;
        }
        return false;
    }

    /// <summary>
    /// Outside range it only sets a stand position and returns false. Inside range it allows an
    /// attack when the angle to the enemy is within 40 degrees of the facing axis, or when the
    /// enemy is within 1.8 units at 75 degrees or more. Otherwise it picks a stand position, and at
    /// 70 degrees or more it locks that position.
    /// </summary>
    bool checkIfCanAttack()
    {
        if (!checkIfHasEnemy())
        {
            return false;
        }
        bool IsReverse = false; //判斷是否反面對自己敵人
        if (EnemyT.position.x < AIT.position.x)
        {
            IsReverse = true;
        }
        // The x gap is reduced by the AI's collider radius. For example, with the AI at x=10, the
        // enemy at x=3 and radius 4, the gap is 6.5, which is beyond range. The enemy is on the
        // left, so the stand position is 3 + 3.2 = 6.2.
        float distancePlayer2Enemy = Mathf.Abs(AIT.position.x - EnemyT.position.x) - m_Hero_ColliderRadious; 
        if (distancePlayer2Enemy > attackRadius)//距離超過攻擊範圍
        {
            if (IsReverse)//在面對敵人
            {
                Vector3 tempPos = EnemyT.position + Vector3.right * attackRadius * 0.8f;
                // The preferred stand spot is 0.8 attack radii from the enemy on the AI's side; if
                // that spot is not a valid place, the mirror spot on the far side is used.
                if (!DHScene.IsValidPlace(tempPos))
                {
                    posOfAttack = EnemyT.position - Vector3.right * attackRadius * 0.8f;
                }
                else
                {
                    posOfAttack = tempPos;
                }
            }
            else
            {
                Vector3 tempPos = EnemyT.position - Vector3.right * attackRadius * 0.8f;
                if (!DHScene.IsValidPlace(tempPos))
                {
                    posOfAttack = EnemyT.position + Vector3.right * attackRadius * 0.8f;
                }
                else
                {
                    posOfAttack = tempPos;
                }
            }
            return false;
        }
        Vector3 p1 = EnemyT.position - AIT.position;
        float Angle = 0.0f;
        if (!IsReverse)
        {
            Angle = Vector3.Angle(p1, Vector3.right);
        }
        else
        {
            Angle = Vector3.Angle(p1, Vector3.right * -1.0f);
        }
        Angle = Mathf.Abs(Angle);
        // Past the early return above, the distance test here always holds, so this branch reduces
        // to the angle check.
        if (distancePlayer2Enemy <= attackRadius && Angle <= 40.0f)
        {
            return true;
        }
        // 3.24 is compared with a squared distance, which means within 1.8 units.
        if (DistanceWithEnemy <= 3.24f && Angle >= 75f)
        {
            return true;
        }
        if (Angle <= 10.0f)
        {
            return true;
        }
        if (IsReverse)
        {
            Vector3 tempPos = EnemyT.position + Vector3.right * attackRadius * 0.8f;
            if (!DHScene.IsValidPlace(tempPos))
            {
                posOfAttack = EnemyT.position - Vector3.right * attackRadius * 0.8f;
            }
            else
            {
                posOfAttack = tempPos;
            }
        }
        else
        {
            Vector3 tempPos = EnemyT.position - Vector3.right * attackRadius * 0.8f;
            if (!DHScene.IsValidPlace(tempPos))
            {
                posOfAttack = EnemyT.position + Vector3.right * attackRadius * 0.8f;
            }
            else
            {
                posOfAttack = tempPos;
            }
        }
        if (Angle >= 70f)
        {
            isPosOfAttackConst = true;  //如果角度在70°以上, 已經跑到對方身後, 則站住不動
        }
        return false;
    }
    #endregion

    #region Proerty
    bool IsGameStart { get { return m_GameStart; } }    //遊戲是否開始

    Vector3 posOfAttack
    {
        get { return m_posOfAttack; }
        // A lock is honoured only if the previous release happened less than 2 seconds ago.
        // Otherwise this write stamps the time, unlocks and is stored. That is why the first lock
        // is dropped on the very next write.
        set
        {
            if (isPosOfAttackConst)
            {
                if (Time.realtimeSinceStartup - m_posOfAttackTime > 2.0f)
                {
                    m_posOfAttackTime = Time.realtimeSinceStartup;
                    isPosOfAttackConst = false;     //每隔兩秒都解除可否更改目標站位置
                }
            }
            if (!isPosOfAttackConst)
            {
                m_posOfAttack = value;
            }
        }
    }
    float attackRadius
    {
        // Reads the live range of base action 0 each time and falls back to the per-class radius
        // from Start only when that action is missing.
        get {
            DHAction act = currentPlayer.BaseActionAtIndex(0);
            if (act != null)
            {
                return act.AttackRange.x;
            }
            else
            {
                return m_attackRadius;
            }
        }
    }   //攻擊半徑

    float EnemyAttackRang
    {
        get {
            // While the enemy casts, the range of its current skill is used; otherwise the range
            // of its base action 0.
            if (EnemyScript.IsSkillActionState)
            {
                return EnemyScript.CurrentAction.AttackRange.x;
            }
            else
            {
                return EnemyScript.BaseActionAtIndex(0).AttackRange.x;
            }
        }
    }   //敵人攻擊範圍

    float HpPercent
    {
        get
        {
            if (null == currentPlayer || currentPlayer.HpMax == 0)
            {
                return 0f;
            }
            // The 1.0f factor forces floating-point division, so 300 of 1000 gives 0.3 rather than
            // 0; a missing character or a zero HpMax gives 0.
            return currentPlayer.hp * 1.0f / currentPlayer.HpMax;
        }
    }

    float DistanceWithEnemy
    {
        get
        {
            // The squared distance avoids a square root; callers compare it with squared
            // thresholds such as 3.24.
            return (EnemyT.position - AIT.position).sqrMagnitude;
        }
    }   //與敵人距離的平方

    float DistanceXWithEnemy
    {
        get
        {
            return Mathf.Abs(EnemyT.position.x - AIT.position.x);
        }
    }

    Transform EnemyT
    {
        get
        {
            return null == EnemyScript ? null : EnemyScript.T_transform;
        }
    }

    DHPlayer EnemyScript
    {
        get
        {
            // Both arms of the conditional yield DHMain.playerFunction, so this is simply the
            // local player's character or null.
            return null == DHMain.playerFunction ? null : DHMain.playerFunction;
        }
    }

    Transform AIT
    {
        get
        {
            return null == currentPlayer ? null : currentPlayer.T_transform;
        }
    }
    #endregion

    #region Action
    /// <summary>
    /// Aims at the scene z limit farther from the enemy (ties go to the max limit), 0.01 left of
    /// the enemy's x and at the AI's height, then takes only 5% of the way there. For example, the
    /// AI at (10,0,0) with a target of (-0.01,0,5) gives (9.4995,0,0.25).
    /// </summary>
    void MoveBackFromEnemy(out Vector3 oPos)   
    {
        if (Mathf.Abs(EnemyT.position.z - DHScene.Self.m_sceneLimitMaxZ) >= Mathf.Abs(EnemyT.position.z - DHScene.Self.m_sceneLimitMinZ))
        {
            Vector3 EscapePosTemp = new Vector3(EnemyT.position.x - 0.01f, AIT.position.y, DHScene.Self.m_sceneLimitMaxZ);

            oPos = Vector3.Lerp(AIT.position, EscapePosTemp, m_AttackInterval);
        }
        else
        {
            Vector3 EscapePosTemp = new Vector3(EnemyT.position.x - 0.01f, AIT.position.y, DHScene.Self.m_sceneLimitMinZ);

            oPos = Vector3.Lerp(AIT.position, EscapePosTemp, m_AttackInterval);
        }
    }

    void DoEscape()
    {
        currentPlayer.moveToPosition(m_EscapePos, false, false);
    }

    void DoSkill()
    {
        if (!checkIfHasEnemy())
        {
            return;
        }
        if (currentAdvancedAction !=null && currentAdvancedAction.AttackReady)  //AI2有進階技能, 且冷卻備便好時
        {

            // Clearing the lock lets checkIfCanAttack choose a fresh stand position after the
            // skill.
            isPosOfAttackConst = false;
            currentPlayer.wantToAttackTarget(EnemyT.position, currentAdvancedAction, true);
        }
    }

    void DoSkillManualMove()//使用技能時手動移動
    {
        // Runs at most once per 0.15 s while the current skill allows manual movement; each run
        // picks a random point within 2 units of the enemy.
        if (currentAdvancedAction != null && currentAdvancedAction.ManualMove && Time.realtimeSinceStartup - currentSkillMMTime > m_SkillManualMoveInterval) //不更換目標, 且冷卻時間達到
        {
            currentSkillMMTime = Time.realtimeSinceStartup;
            //產生三度空間的亂數，範圍為半徑內的圓。
            Vector3 temp = Random.insideUnitSphere * 2;
            //將亂數範圍設在敵人身上。
            Vector3 pos = EnemyT.position + temp;

            //因為產生的亂數為三度空間的亂數，Y軸有可能會讓角色因為偏離地板而掉下去，所以將Y強制設成自己的Y位置。
            Vector3 newPos = new Vector3(pos.x, AIT.position.y, pos.z);

            //將角色移動到計算好的座標位置。
            currentPlayer.moveToPosition(newPos, false, false);
        }
    }

    void DoAttack()//使用普通攻擊
    {
        if (!checkIfHasEnemy())
        {
            return;
        }

        // Attacks closer together than 0.05 s are dropped; the timestamp only advances when an
        // attack is issued.
        if (Time.realtimeSinceStartup - currentAttackTime <= m_AttackInterval)
        {
            return;
        }
        currentAttackTime = Time.realtimeSinceStartup;
        isPosOfAttackConst = false;
        currentPlayer.wantToAttackTarget(EnemyT.position, true);
    }

    void DoTracking()//追蹤敵人
    {
        // While the enemy walks, the path to posOfAttack is refreshed at most once per second;
        // while the enemy stands, it is re-issued on every tick.
        if (EnemyScript.state == DHScripts.DH_CHAR_STATE.kStateWalk && Time.realtimeSinceStartup - currentTrackingTime >= m_TrackingInterval)//敵人正在走動, 且時間間隔已達到才更新候選站點
        {
            currentTrackingTime = Time.realtimeSinceStartup;
            currentPlayer.moveToPosition(posOfAttack, false, false);
        }
        else if (EnemyScript.state != DHScripts.DH_CHAR_STATE.kStateWalk) //敵人沒走動
        {
            currentPlayer.moveToPosition(posOfAttack, false, false);
        }
    }
    #endregion

    #region TickDecorator
    public BehaveResult TickDeEscapeDecorator(Tree sender)//修飾逃跑
    {
        return BehaveResult.Success;
    }

    public BehaveResult TickDoEscapeAction(Tree sender)
    {
        // Stays Running as long as escape is needed, so lower-priority branches wait.
        if (checkIfNeedEscape() && null !=currentPlayer && currentPlayer.state != DHScripts.DH_CHAR_STATE.kStateDead)
        {
            DoEscape();
            return BehaveResult.Running;
        }
        return BehaveResult.Failure;
    }

    public BehaveResult TickDoSkillAction(Tree sender)
    {
        // A skill already playing keeps the branch Running with manual moves. Otherwise, a ready
        // in-range skill is fired and the branch succeeds; with no such skill it fails.
        if (checkIfPlaySkilling()&& null != currentPlayer && currentPlayer.state != DHScripts.DH_CHAR_STATE.kStateDead)
        {
            DoSkillManualMove();
            return BehaveResult.Running;
        }
        if (checkIfHasSkillReady())
        {
            DoSkill();
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public BehaveResult TickDoAttackAction(Tree sender)
    {
        if (checkIfCanAttack())
        {
            DoAttack();
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public BehaveResult TickDoTrackingAction(Tree sender)
    {
        // Success once an attack is possible hands control to the attack branch; checkIfCanAttack
        // also refreshes posOfAttack, which DoTracking then walks to.
        if (checkIfCanAttack())
        {
            return BehaveResult.Success;
        }
        if (checkIfHasEnemy() && null != currentPlayer && currentPlayer.state != DHScripts.DH_CHAR_STATE.kStateDead)
        {
            DoTracking();
            return BehaveResult.Running;
        }
        return BehaveResult.Failure;
    }

    public BehaveResult TickDeDeadDecorator(Tree sender)
    {
        return BehaveResult.Success;
    }

    public BehaveResult TickDeIdleDecorator(Tree sender)
    {
        return BehaveResult.Success;
    }

    public BehaveResult TickDoDeadAction(Tree sender)
    {
        // Returns Success whether or not the enemy has died; the enemy is only forced idle when it
        // is dead or about to die.
        if (EnemyScript.state == DHScripts.DH_CHAR_STATE.kStateDead || EnemyScript.PreDead)
        {
            EnemyScript.letRoleIdle();
        }
        return BehaveResult.Success;
    }


    public BehaveResult TickDoIdleAction(Tree sender)
    {
        // Holds the AI idle and Running before the duel starts and after its win; once the duel is
        // running and the AI has not won, Failure lets the other branches act.
        if (!IsGameStart)
        {
            if (currentPlayer.state != DHScripts.DH_CHAR_STATE.kStateIdle)
            {
                currentPlayer.letRoleIdle();
            }
            return BehaveResult.Running;
        }
        if (checkIfAiWin() )
        {
            if (currentPlayer.state != DHScripts.DH_CHAR_STATE.kStateIdle)
            {
                currentPlayer.letRoleIdle();
            }
            return BehaveResult.Running;
        }
        return BehaveResult.Failure;
    }
    #endregion
}
