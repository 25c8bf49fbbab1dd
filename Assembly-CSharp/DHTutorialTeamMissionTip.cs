/*
 * Shows an arrow hint on a team help button until each hint kind has been clicked five times, with
 * the counts stored in PlayerPrefs. Start tries the character panel's sos button first, then the
 * battle window's invite button, and destroys itself if neither qualifies. A click adds one to the
 * current kind's count and tears the hint down. Leaving battle, having teammates or being disabled
 * also tears it down.
 */
using UnityEngine;
using System;

public class DHTutorialTeamMissionTip : MonoBehaviour
{
    public static DHTutorialTeamMissionTip Self;

    GameObject target;
    public GameObject tip;

    enum Type
    {
        sos = 1,         // 呼救
        invite = 2,      // 邀请
    }

    /// <summary> 总共弹出次数 </summary>
    static int _MaxCount = 5;
    /// <summary>
    /// The key is the shared prefix plus "TMT" plus the enum number, so sos uses prefix+"TMT1".
    /// PlayerPrefs.GetInt returns 0 for an absent key, so a new player starts at zero.
    /// </summary>
    private static int getTipCount(Type pType) 
    {
        return PlayerPrefs.GetInt(DHTutorialTipsManager._Prefix + "TMT" + ((int)pType));
    }
    private static void setTipCount(Type pType, int value) 
    {
        PlayerPrefs.SetInt(DHTutorialTipsManager._Prefix + "TMT" + ((int)pType), value);
    }

    Type mCurrentType = Type.sos;

    void Start()
    {
        Self = this;

        if (getTipCount(Type.sos) < _MaxCount && DHCharPanel.Self != null)
        {
            target = DHCharPanel.Self.m_sosBtn.gameObject;
            UIEventListener.Get(target).onClick += OnClickTarget;
            DHTutorialBase.CreateArrowObjAt(target.transform, DHTutorialBase.TutorialArrowType.right, "Task_Tutorial_Special_Team_Mission1", out tip);
            return;
        }
        if (getTipCount(Type.invite) < _MaxCount && BattleWindowMain.Self != null)
        {
            DHBattleFriendBtn pInviteBtn = BattleWindowMain.Self.GetInviteBtn();
            if(pInviteBtn != null)
            {
                target = pInviteBtn.gameObject;
                // This is recorded so that a click increments the invite count rather than the
                // default sos count.
                mCurrentType = Type.invite;
                UIEventListener.Get(target).onClick += OnClickTarget;
                DHTutorialBase.CreateArrowObjAt(pInviteBtn.transform, DHTutorialBase.TutorialArrowType.bottom, "Task_Tutorial_Special_Team_Mission2", out tip);
                return;
            }
        }
        DestroySelf();
    }

    void OnDestroy() 
    {
        Self = null;
    }

    void Update()
    {
        if (DHMain.currentSceneType != DHSceneType.eBattle)
        {
            DestroySelf();
        }
        else if (TeamWindowMain.m_staTeamerList.Count > 0)
        {
            DestroySelf();
        }
    }

    void OnDisable()
    {
        // Any exception thrown while tearing down from OnDisable is discarded here.
        try
        {
            DestroySelf();
        }
        catch (Exception) {}
    }

    public static bool checkIfEnd() 
    {
        // This is true only when both kinds have reached five clicks. For example, sos at 5 and
        // invite at 4 still returns false.
        return getTipCount(Type.sos) >= _MaxCount && getTipCount(Type.invite) >= _MaxCount;
    }

    void DestroySelf() 
    {
        if (tip != null)
        {
            Destroy(tip);
        }
        if (target != null)
        {
            UIEventListener.Get(target).onClick -= OnClickTarget;
        }
        Destroy(gameObject);
    }

    void OnClickTarget(GameObject go)
    {
        setTipCount(mCurrentType, getTipCount(mCurrentType) + 1);
        DestroySelf();
    }
}
