/*
 * Runs a wandering NPC from a behaviour tree: a coroutine ticks the tree at its frequency, and the
 * tree calls the public Tick* handlers, which share the idle, move and wait flags. An idle period
 * lasting a random 5 to 20 seconds ends with a coin flip that sets either the moving or the
 * waiting flag. Moving walks to a random point near the spawn position, and waiting plays the
 * "spwait" clip for its length. Both end by starting a new idle period. The talk decorator fails
 * the branch and restarts idle when the player touches the NPC or is navigating to it for a task,
 * as long as the NPC has no master.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Behave.Runtime;
using Tree = Behave.Runtime.Tree;

public class BTNPCWalk : MonoBehaviour, IAgent
{
    const float MIN_IDLE_TIME = 5f;
    const float MAX_IDLE_TIME = 20f;
    const float MAX_IDLE_TIME_AFTER_WAIT = 20f;

    /// <summary>
    /// Length in seconds of the current idle period, measured from m_IdleTimeMark; ResetIdleInfo
    /// replaces it with a random value between the two constants.
    /// </summary>
    float m_IdleTime = MIN_IDLE_TIME;   //空閒時間
    Tree m_Tree;
    DHNpc m_Character;

    float m_IdleTimeMark;   //紀錄開始閒置的時間
    float m_waitTimeMark;   //紀錄開始等待的時間
    float m_waitTime;   //等待的時間

    Vector3 m_OriPosition;  //原來的位置
    Vector3 m_NextPosition; //下一次要走到的位置
    /// <summary>
    /// Set when an idle period ends and cleared by the NextPosition getter, so a fresh target is
    /// picked once and the same point is returned on every later read during that move.
    /// </summary>
    bool m_isNeedChangeNextPos; //是否需要轉換下次位置   

    bool m_isMoving;    //是否正在移動
    bool m_isWait;  //是否在等待

    /// <summary>
    /// The tree is created before the character is looked up. The cast throws if the DHCharacter on
    /// this object is not a DHNpc. The spawn position becomes the centre that every wander target
    /// is drawn around.
    /// </summary>
    IEnumerator Start()
    {
        m_Tree = BLPlayerOnhook.InstantiateTree(BLPlayerOnhook.TreeType.NpcWalk, this);
        m_Character = (DHNpc)GetComponent<DHCharacter>();

        m_OriPosition = m_Character.transform.position; //存玩家一開始的位置        

        ResetIdleInfo();    //重設閒置時間

        while (Application.isPlaying && null != m_Tree)
        {
            // The tick spacing is the inverse of the tree frequency, so a frequency of 10 gives
            // one AIUpdate every 0.1 seconds.
            yield return new WaitForSeconds(1.0f / m_Tree.Frequency);
            AIUpdate();
        }
    }

    void AIUpdate()
    {
        if (null == m_Tree)
        {
            return;
        }
        m_Tree.Tick();
    }

    void OnDestroy()
    {
        if (null != m_Tree)
        {
            // Nulling the tree makes the Start loop exit the next time it wakes.
            m_Tree = null;
        }
    }

    #region IAgent Impletement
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
    }

    public int SelectTopPriority(Tree sender, params int[] IDs)
    {
        // The first ID is always chosen, so the tree's own order decides priority; an empty ID
        // list throws here.
        return IDs[0];
    }
    #endregion

    #region Property
    DHNpc AIScript { get { return m_Character; } }  //角色腳本

    float CurrentIdleTime { get { return m_IdleTime; } }  //當前閒置時間

    float IdleTimeSystemMark { get { return m_IdleTimeMark; } }  //開始閒置時間

    /// <summary>
    /// The x offset is first drawn in ±0.8 and then pushed 0.7 away from zero, giving a magnitude
    /// between 0.7 and 1.5. It is mirrored when x plus the current AiPos.x lands more than 1.5 from
    /// the origin; z is drawn in ±1. For example, a draw of 0.3 becomes 1.0; with AiPos.x at
    /// origin+1 the sum is origin+2, so it flips to -1.0. Up to 5 candidates are tried, and the
    /// last one is kept even if it is invalid.
    /// </summary>
    Vector3 NextPosition    //下次要走的位置
    {
        get
        {
            if (m_isNeedChangeNextPos)
            {
                m_isNeedChangeNextPos = false;
                //以下是簡易實現功能的方法, 實際直接座標隨機走不奇怪
                //首先是取得當前腳色的X, Y, Z
                Vector3 AiPos = AIScript.transform.position;
                int times = 0;
                // If the spawn point itself is not a valid place, no candidate is drawn and the
                // target stays at the NPC's current position.
                if (DHScene.IsValidPlace(m_OriPosition))
                {
                    do
                    {
                        //取得隨機後的UnitsPreSecond
                        float xValue = Random.Range(-0.8f, 0.8f);
                        if (xValue < 0) { xValue -= 0.7f; }
                        else { xValue += 0.7f; }

                        //確認有沒有超過範圍(屏幕左上在前面)
                        float addXValue = xValue + AiPos.x;
                        if (addXValue > m_OriPosition.x + 1.5f || addXValue < m_OriPosition.x - 1.5f) {
                            xValue = -xValue; 
                        }
                        float zValue = Random.Range(-1f, 1f);

                        AiPos = m_OriPosition + new Vector3(xValue, 0, zValue);
                        times += 1;
                    }
                    while (!DHScene.IsValidPlace(AiPos)&& times < 5);//不符合移動條件時
                }

                //存取得的值
                m_NextPosition = AiPos;
            }
            return m_NextPosition;
        }
    }
    #endregion

    #region DoAction
    bool checkIfTalking()   //判斷是否有人跟你對話
    {
        // NPCs that follow a master never count as talking, so they keep running their other
        // branches.
        if (null == AIScript.Master)
        {
            //判斷如果不是我正在進任務, 且他是對我點選就停止要走
            if ( (null != AIScript && AIScript.IsTouchPlayer) ||
                ( DHMain.playerFunction.IsTaskNavi && DHMain.playerFunction.m_taskTargetCid == AIScript.cid))
            {
                // Talking restarts the idle timer, so once the conversation ends the NPC idles a
                // full new period before moving again.
                ResetIdleInfo();    //重設閒置時間
                return true;
            }

        }
        return false;
    }

    void DoTalkAction()
    {
        AIScript.moveToPositionFinish();
    }

    bool checkIfIdleState() //判斷是否在閒置
    {
        // Idle lasts while real time since the mark stays within the period. For example, a mark
        // at 100 s with a 12 s period keeps idling until 112 s.
        if (Time.realtimeSinceStartup - IdleTimeSystemMark <= CurrentIdleTime)
        {
            return true;
        }
        // Raised here so the first NextPosition read after idle ends draws a new target instead of
        // reusing the previous one.
        m_isNeedChangeNextPos = true;   //判斷需要變更下次位置為真

        //Random控制idle狀態結束後要走or等
        float a = Random.Range(0f, 1f);
        if (a > 0.5f)
        {
            m_isMoving = true;
            m_isWait = false;
        }
        else
        {
            m_isWait = true;
            m_isMoving = false;
            // A zero wait time tells checkIfWaitOver and DoWaitAction that the wait has not been
            // measured or started yet.
            m_waitTime = 0;
        }

        return false;
    }

    void ResetIdleInfo()    //決定閒置狀態
    {
        m_IdleTimeMark = Time.realtimeSinceStartup; //紀錄閒置時間
        //決定minIdleTime和maxIdleTime之間哪個時間繼續
        m_IdleTime = Random.Range(MIN_IDLE_TIME, MAX_IDLE_TIME);
    }

    void ResetIdleInfoAfterWait()    //決定等待後閒置狀態
    {
        // Currently identical to ResetIdleInfo: it starts a new idle period of random length from
        // now.
        m_IdleTimeMark = Time.realtimeSinceStartup; //紀錄閒置時間
        //決定minIdleTime和maxIdleTime之間哪個時間繼續
        m_IdleTime = Random.Range(MIN_IDLE_TIME, MAX_IDLE_TIME);
    }

    void DoIdleAction() //做閒置動作
    {
        AIScript.letRoleIdle(0.6f);
    }

    bool checkIfMoving()    //判斷是否在移動
    {
        return m_isMoving;
    }

    /// <summary>
    /// Only fromPos has its y zeroed, and the threshold is compared with the squared distance, so
    /// the default 0.25 means within 0.5 units and followMaster's 4 means within 2 units.
    /// </summary>
    bool checkIfMoveOver(Vector3 toPos, Vector3 fromPos, float thd = 0.25f) //判斷移動是否結束
    {
        //y軸補零
        fromPos = new Vector3(fromPos.x, 0, fromPos.z);
        if ((toPos - fromPos).sqrMagnitude <= thd)
        {
            return true;
        }
        return false;
    }

    void DoMoveAction() //移動動作
    {
        //目的地座標 - 當前座標 >0.25 && 角色可移動
        if (checkIfMoveOver(NextPosition, AIScript.transform.position) == false && AIScript.canWalk() == true)
        {
            // A walk is only issued when not already walking, so the same walk command is not
            // restarted on every tick.
            if (AIScript.state != DHScripts.DH_CHAR_STATE.kStateWalk)
            {
                AIScript.walkToPosition(NextPosition);
            }
        }
        else//已移動到定點
        {
            ResetIdleInfo();    //重設閒置時間
            m_isMoving = false;
            m_isWait = false;
        }
    }

    bool checkIfWait()  //判斷是否在等待
    {
        return m_isWait;
    }

    bool checkIfWaitOver()  //判斷等待狀態是否結束
    {
        // On the first check of a wait, the length of the "spwait" clip becomes the wait time and
        // the start is stamped. Without that clip the wait time stays 0, and the test below passes
        // at once, ending the wait immediately.
        if (m_waitTime == 0
             && AIScript.animation != null
            && AIScript.animation["spwait"] != null)
        {
            m_waitTime = AIScript.animation["spwait"].length;
            //判斷角色等待時間是否已超過播放動畫時間
            m_waitTimeMark = Time.realtimeSinceStartup;
        }

        if (Time.realtimeSinceStartup - m_waitTimeMark >= m_waitTime)
        {
            return true;
        }
        return false;
    }

    void DoWaitAction()
    {
        // Captured before checkIfWaitOver sets the wait time, so the wait animation is started
        // only on the first tick of a wait.
        bool isWaitStart = (m_waitTime == 0);
        if (checkIfWaitOver())
        {
            m_isWait = false;
            ResetIdleInfoAfterWait();
        }
        else if (isWaitStart)
        {
            AIScript.letRoleWait();
        }
    }

    bool followMaster()
    {
        // This only acts in battle scenes when the NPC is more than 2 units from its master (a
        // squared threshold of 4). It then picks a point exactly 1 unit from the master: z is
        // random in ±1, and x is the matching circle value with the sign of master x minus NPC x.
        if (null != AIScript.Master)
        {
            if (DHMain.currentSceneType == DHSceneType.eBattle)
            {
                if (checkIfMoveOver(AIScript.transform.position, AIScript.Master.transform.position, 4) == false)
                {
                    float tempDoubleX = Random.Range(-1f, 1f);
                    float tempDoubleZ = Mathf.Sqrt(1 - tempDoubleX * tempDoubleX) * Mathf.Sign(AIScript.Master.transform.position.x - AIScript.transform.position.x);

                    Vector3 newPos = AIScript.Master.transform.position + new Vector3((float)tempDoubleZ, 0, tempDoubleX);

                    AIScript.moveToPosition(newPos, false);
                    ResetIdleInfo();
                    return true;
                }
            }
        }
        return false;
    }

    public BehaveResult TickDoIdleAction(Tree sender)
    {
        //checkIfIdleState中deltaTest時間內沒做事就要做idle動作
        if (checkIfIdleState() == true)
        {
            DoIdleAction();
            return BehaveResult.Running;
        }
        else
        {
            return BehaveResult.Failure;
        }
    }

    public BehaveResult TickDoMoveAction(Tree sender)
    {
        // Stays Running until DoMoveAction clears the moving flag on arrival.
        if (checkIfMoving() == true)
        {
            DoMoveAction();
            return BehaveResult.Running;
        }
        return BehaveResult.Failure;
    }

    public BehaveResult TickDoWaitAction(Tree sender)
    {
        if (checkIfWait() == true)
        {
            DoWaitAction();
            return BehaveResult.Running;
        }
        return BehaveResult.Failure;
    }

    public BehaveResult TickCheckIfTalkDecorator(Tree sender)
    {
        // Failure blocks the branch under this decorator after stopping the NPC's movement;
        // Success lets it run.
        if (checkIfTalking() == true )
        {
            DoTalkAction();
            return BehaveResult.Failure;
        }
        return BehaveResult.Success;
    }
    #endregion
}
