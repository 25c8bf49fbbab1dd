/*
 * A battle popup that offers actions on another player's character: show their info, kick them, or
 * add them as a friend. setCurrentInfo moves the panel to a character icon, stores the character,
 * sets whether the add button can be used, and fades the panel in. Update hides it again after 3
 * seconds. Each action closes the panel with a fast fade.
 */
using UnityEngine;
using Cmd;

public class DHBattleFriendInteraction : MonoBehaviour
{
    /// <summary>
    /// Start always overwrites this reference, while init only fills it when it is empty. OnDestroy
    /// clears it.
    /// </summary>
    private static DHBattleFriendInteraction mSelf;
    public static DHBattleFriendInteraction Self
    {
        get { return mSelf; }
    }

    DHCharacter m_CurrentChar = null;
    bool isShowPanel = false;
    /// <summary>
    /// Seconds since the panel was last shown or hidden. Showing or hiding resets it to zero.
    /// </summary>
    float m_CurrentActiveValidTime = 0;
    UIPanel panel;

    // Use this for initialization
    void Start()
    {
        mSelf = this;
        panel = this.GetComponent<UIPanel>();
    }

    // Update is called once per frame
    void Update()
    {
        // The timer also runs while a fade-out still leaves alpha above zero, not only while the
        // panel is marked as shown.
        if (isShowPanel||panel.alpha>0)
        {
            // Once 3 seconds of deltaTime have added up, a 0.5 s fade-out starts.
            if (m_CurrentActiveValidTime >= 3)
            {
                disablePanel();
                return;
            }
            m_CurrentActiveValidTime += Time.deltaTime;
        }
    }

    void OnDestroy()
    {
        mSelf = null;
    }

    public void init()
    {
        if (mSelf == null)
        {
            mSelf = this;
        }
    }

    public void setCurrentInfo(DHCharacter pChar,GameObject pIconObj)
    {
        transform.localPosition = pIconObj.transform.localPosition;
        m_CurrentChar = pChar;
        CharAttention friendInfo = DHSocialDataController.instance.getFriendInfoByCID(m_CurrentChar.cid);
        // A relation above zero makes the add button unusable. A missing entry or a relation of
        // zero leaves it usable.
        if (friendInfo != null && friendInfo.relation > 0)
        {
            DHUtils.SetUIImageButtonUsable(addBtn, false);
        }
        else
        {
            DHUtils.SetUIImageButtonUsable(addBtn, true);
        }
        // Every call restarts the 3 second window.
        TweenAlpha.Begin(gameObject, 0.25f, 0f, 1f);
        m_CurrentActiveValidTime = 0;
        isShowPanel = true;
    }

    public void disablePanel()
    {
        TweenAlpha.Begin(gameObject, 0.5f, 1f, 0f);
        isShowPanel = false;
        m_CurrentActiveValidTime = 0;
    }

    public void disablePanelQuickly()
    {
        TweenAlpha.Begin(gameObject, 0.1f, 1f, 0f);
        isShowPanel = false;
        m_CurrentActiveValidTime = 0;
    }

    void OnInfo()
    {
        // Nothing is opened for a missing character or the player's own character, but the panel
        // still closes.
        if (m_CurrentChar != null && m_CurrentChar.cid != DHMain.playerFunction.cid)
        {
            CharacterShow data = new CharacterShow();
            data.name = m_CurrentChar.GetName();
            data.cid = m_CurrentChar.GetCid();
            data.pid = m_CurrentChar.GetPid();
            data.p_lv = m_CurrentChar.GetLv();
            data.vip_lv = m_CurrentChar.VipLv;

            DHSocialWindowController.instance.OpenOtherSocialSelection(data);
        }
        disablePanelQuickly();
    }
    void OnKick()
    {
        if (m_CurrentChar != null && m_CurrentChar.cid != DHMain.playerFunction.cid)
        {
            BattleLaunchKick data = new BattleLaunchKick();
            data.cid = m_CurrentChar.cid;
            DHMain.App.SendNetworkMsg<BattleLaunchKick>((MsgNode.E_CMD)2600, data);
        }
        disablePanelQuickly();
    }
    public void OnAdd()
    {
        if (m_CurrentChar == null)
        {
            return;
        }

        // At 300 or more friends, a warning is shown and no request is sent. The panel also stays
        // open.
        if (DHSocialDataController.instance.allFriends.Count >= 300)
        {
            DHUtils.showHallWarning(DHSocialWindowController.instance.rootOfWindow, new Vector3(0, 0, -55), Localization.instance.Get("609"), Color.black, 1, null);
            return;
        }
        // The attention is recorded only when a selection window exists. The add request is sent
        // either way.
        if (DHSocialSelectionWindowController.instance != null)
        {
            CharAttention data = new CharAttention();
            data.cid = m_CurrentChar.cid;
            DHSocialSelectionWindowController.instance.setCurrentAttention(data);
        }

        AttentionAddFriend data2 = new AttentionAddFriend();
        data2.cid = m_CurrentChar.cid;
        DHMain.App.SendNetworkMsg<AttentionAddFriend>((MsgNode.E_CMD)6020, data2);

        disablePanelQuickly();
    }
    public GameObject addBtn;
}
