/*
 * Root controller of the guild window, reachable through the static Self that Awake sets and
 * OnDestroy clears. The static entry points ShowGuildInfo, ShowGuildList, BackToMainPanel and
 * JumpToDonation do nothing when no instance exists. It switches between the main panel and the
 * guild list panel and swaps the title sprite to match. While enabled it handles the replies to
 * applying, quitting, dismissing and agreeing to an application, and for its whole lifetime it
 * listens for the close-all-windows broadcast. After a return to town from the guild boss, it asks
 * for the window to be shown again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cmd;

public class DHGuildWindowMain : MonoBehaviour
{
    public GameObject m_mainPanel;
    public DHGuildListPanel m_guildListPanel;
    public UISprite m_titleSprite;

    public DHGuildInfoPanel m_infoPanel;
    public UICheckbox m_infoCB;
    public GameObject root;

    public GameObject m_AltarPanel;
    public GameObject m_HuntingPanel;
    public GameObject m_StorePanel;
    public GameObject m_InfoPanel;
    /// <summary>
    /// The player's contribution, written by DHGuildStorePanel when store and contribution replies
    /// arrive.
    /// </summary>
    public long m_PlayerContribute;//个人贡献值

    public GameObject DonatePanel;

    private static DHGuildWindowMain m_self = null;
    public static DHGuildWindowMain Self { get { return m_self; } }

    /// <summary>
    /// When this is true as a town scene loads, OnLevelWasLoaded clears it and shows the guild
    /// window again.
    /// </summary>
    public static bool m_guildBossOutToTowm = false; // 点击公会BOSS传送回城
    public static long m_ChangelleLeftTime = 0;

    // 公会基金，主要用于捐献后上限的判断。
    // 在 DHGuildWindowMain.ShowGuildInfo 里赋值！
    public long UnionFund { get; set; }

    void Awake()
    {
        m_mainPanel.SetActive(false);
        m_guildListPanel.gameObject.SetActive(false);
        m_self = this;
        // Unlike the network listener, this listener stays registered while the object is
        // disabled, until OnDestroy removes it.
        Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", CloseDHGuildWindow);
    }

    // Use this for initialization
    void Start()
    {

    }

    void OnDestroy()
    {
        m_self = null;
        Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", CloseDHGuildWindow);
    }

    private void OnClose()
    {
        // Returns to the main panel only when the player has a guild, the main panel is hidden and
        // guild info has been loaded. In every other case the whole window is destroyed.
        if (DHPlayer.HasGuild() && !m_mainPanel.activeSelf && m_infoPanel.GuildInfo != null)
            BackToMainPanel();
        else
            DHBattleMainPanel.instance.DestroyGuildWindow();
    }

    private void CloseDHGuildWindow()
    {
        // Does nothing when the root is already hidden, so the close type is recorded only for a
        // window that was open.
        if (!root.activeSelf)
            return;
        DHBattleMainPanel.instance.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_GUILD);
        root.SetActive(false);
    }

    public void OpenGuild()
    {
        root.SetActive(true);
        // Marks the bag as opened from the guild window. DHGuildStoreSlot allows buying by double
        // click only under this mark.
        HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_GUILD;
    }

    IEnumerator DelayShowGuildWindow()
    {
        // Waits two frames after the scene load before asking DHBattleMainPanel to show the
        // window.
        yield return null;
        yield return null;
        DHBattleMainPanel.instance.ShowGuildWindow();
    }

    void OnLevelWasLoaded(int level)
    {
        // OnLevelWasLoaded is Unity's scene load message. Both flags are cleared first, so a later
        // scene load does not show the window again.
        if (DHMain.currentSceneType == DHSceneType.eTown && m_guildBossOutToTowm)
        {
            m_guildBossOutToTowm = false;
            DHGuildHuntingPanel.IsGuildBoss = false;
            StartCoroutine(DelayShowGuildWindow());
        }
    }

    void OnEnable()
    {
        Messenger.AddListener<MsgNode>("Network", new Callback<MsgNode>(NetWorkMsgProc));
    }

    void OnDisable()
    {
        Messenger.RemoveListener<MsgNode>("Network", new Callback<MsgNode>(NetWorkMsgProc));
    }

    //=============================================================

    public static void ShowGuildInfo(GuildBaseInfoRsp guildInfo)
    {
        if (m_self == null)
            return;

        m_self._ShowGuildInfo(guildInfo);
    }

    private void _ShowGuildInfo(GuildBaseInfoRsp guildInfo)
    {
        if (guildInfo == null)
            return;
        // A null response returns before this line, leaving UnionFund at its last value.
        UnionFund = guildInfo.fund;

        m_guildListPanel.gameObject.SetActive(false);
        m_mainPanel.SetActive(true);

        // Setting GuildInfo here is what later lets OnClose return to the main panel instead of
        // destroying the window.
        m_infoPanel.GuildInfo = guildInfo;
        m_infoPanel.Show();

        SwitchTitle(false);
    }

    public static void ShowGuildList(GuildListRsp listData = null)
    {
        if (m_self == null)
            return;

        m_self._ShowGuildList(listData);
    }

    private void _ShowGuildList(GuildListRsp listData = null)
    {
        m_mainPanel.SetActive(false);
        m_guildListPanel.gameObject.SetActive(true);

        // A null listData is passed on to the list panel unchanged.
        m_guildListPanel.Show(listData);

        SwitchTitle(true);
    }

    private void _BackToMainPanel()
    {
        m_guildListPanel.gameObject.SetActive(false);
        m_mainPanel.SetActive(true);
        // Checking the info checkbox selects the info tab when the view returns to the main panel.
        m_infoCB.isChecked = true;

        SwitchTitle(false);
    }

    //  外接口
    public static void BackToMainPanel()
    {
        if (m_self != null)
            m_self._BackToMainPanel();
    }

    // 跳转到捐献界面
    public static void JumpToDonation()
    {

        if (m_self != null)
        {
      
            m_self._JumpToDonation();
        }
    }

    private void _JumpToDonation()
    {
        // Only activates the donate panel; whichever of the main or list panel is showing stays as
        // it is.
        DonatePanel.SetActive(true);

    }

    private void SwitchTitle(bool isList)
    {
        if (isList)
            m_titleSprite.spriteName = "title_guildlist";
        else
            m_titleSprite.spriteName = "title_guild";
        // MakePixelPerfect resizes the title sprite to the size of the sprite just chosen.
        m_titleSprite.MakePixelPerfect();
    }

    public void OnSelect(int index = 0)
    {
        switch (index)
        {
            case 0:
                break;
            default:
                break;
        }
    }

    private void OnActivateAltar()
    {

    }

    private void OnActivateStore()
    {

    }

    private void OnActivateHunting()
    {

    }

    private void OnActivateInfo()
    {

    }


    /// <summary>
    /// Dispatches on msgType; message types that have no case are ignored.
    /// </summary>
    private void NetWorkMsgProc(MsgNode node)
    {
        MsgNode.E_CMD node_cmd = (MsgNode.E_CMD)node.msgType;
        switch (node_cmd)
        {

            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_APPLY_GUILD:
                {
                    DHUtils.CloseHalfWaitingWindow();

                    GuildAddMemberRsp msg = new GuildAddMemberRsp();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);



                    Debug.LogError("E_LC_MSG_SOCIAL_RSP_APPLY_GUILD");
                    if (msg.msg != null )
                    {
                        Debug.LogError("code = " + msg.msg.code + " msg = " + msg.msg.msg);

                        // Only code 652 refreshes the list entry with the returned guild detail,
                        // while the server text is shown as a prompt for every code.
                        if (msg.msg.code == 652)
                        {
                            Debug.LogError("status = " + msg.guildDetail.status);
                            // 刷新按钮状态,选中才刷新
                            m_guildListPanel.Refresh(msg.guildDetail);
                        }

                        DHNewPrompt.AddPrompt(msg.msg.msg);
                    }
                }
                break;

            //退出工会
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_QUIT_GUILD:
                {
                    Cmd.GuildGuitRsp msg = new Cmd.GuildGuitRsp();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);

                    DHUtils.CloseHalfWaitingWindow();

                    if (msg.msg != null)
                    {
                        // On code 656 the local player data is replaced from the reply before
                        // OnClose runs, so OnClose makes its choice from the updated guild state.
                        if (msg.msg.code == 656)
                        {
                            DHMain.playerFunction.UpdatePlayerData(msg.player);
                            OnClose();
                        }

                        DHNewPrompt.AddPrompt(msg.msg.msg);
                    }
                }
                break;
            // 删除公会
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_DELETE_GUILD:
                {
                    GuildDismissRsp msg = new GuildDismissRsp();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);

                    DHUtils.CloseHalfWaitingWindow();

                    if (msg.msg != null)
                    {
                        // Code 660 follows the same order as quitting: the player data is updated
                        // first, then OnClose runs.
                        if (msg.msg.code == 660)
                        {
                            // 同步local tempData 
                            DHMain.playerFunction.UpdatePlayerData(msg.player);
                            OnClose();
                        }

                        DHNewPrompt.AddPrompt(msg.msg.msg);
                    }
                }
                break;

            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_AGREE_APPLY_GUILD:
                {
                    GuildAddMemberAgreeRsp msg = new GuildAddMemberAgreeRsp();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);
                    
                    // On code 654 the applicant with msg.cid is removed from the info panel's
                    // application list; any other code only shows the prompt.
                    if (msg.msg != null && msg.msg.code == 654)
                    {
                        DHNewPrompt.AddPrompt(msg.msg.msg);
                        if (DHGuildWindowMain.m_self != null)
                        {
                            m_infoPanel.RemoveOneItemInAppList(msg.cid);
                        }
                    }
                    else if (msg.msg != null)
                        DHNewPrompt.AddPrompt(msg.msg.msg);
                }
                break;
        }
    }
}
