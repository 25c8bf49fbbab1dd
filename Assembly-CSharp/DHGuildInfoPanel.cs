/*
 * Displays the player's guild: name, level and experience bar, member count, fund, notice and a
 * row per member, and it routes the panel's buttons to guild requests. Data arrives through the
 * GuildInfo setter, which marks it changed. Show rebuilds the view only when data exists and that
 * flag is set, and OnEnable sets the flag so each enable rebuilds. While enabled it listens on the
 * Messenger for network replies, pending notice text and member row taps, and it removes those
 * listeners on disable. Replies to notice and manage requests update the notice, member rows and
 * post-dependent buttons in place.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DHGuildInfoPanel : MonoBehaviour
{
    public UILabel m_guildNameAndLevelLabel;
    public UISprite m_guildExpBar;
    public UILabel m_guildExpLabel;
    public UILabel m_guildNoticeLabel;

    public UIImageButton m_exitGuildBtn;

    public UIDraggablePanel m_dragPanel;
    public UITable m_itemGrid;
    public GameObject m_itemTemplete;

    public DHGuildApplyListPanel m_applyListPanel;
    public DHGuildNoticePanel m_noticePanel;
    public GameObject m_donatePanel;
    public UIImageButton m_noticeBtn;
    public UIImageButton m_applyListBtn;
    public DHGuildInfoOptionPanel m_optionPanel;

    Cmd.GuildBaseInfoRsp m_guildInfo;
    /// <summary>
    /// Gate for Show. The GuildInfo setter, OnEnable and RefreshDonateValue set it, and Show clears
    /// it once it starts rebuilding.
    /// </summary>
    bool m_dataHasChanged = false;

    List<DHGuildInfoItem> m_itemList = new List<DHGuildInfoItem>();


    /// <summary>
    /// Notice text sent but not yet confirmed. The GuildNoticeUpdate message fills it, and the
    /// notice reply applies or drops it.
    /// </summary>
    string m_preNoticeContent;
    public UILabel GuildMemeberNum;
    public UILabel GuildFund;
    
    /// <summary>
    /// Full x scale of the experience bar, reached when current experience equals the upgrade
    /// threshold.
    /// </summary>
    private const float CST_EXP_BAR_WIDTH = 640f;

    public Cmd.GuildBaseInfoRsp GuildInfo
    {
        get
        {
            return m_guildInfo;
        }
        set
        {
            m_guildInfo = value;
            m_dataHasChanged = true;
        }
    }

	void OnEnable()
	{
        m_dataHasChanged = true;

        Show();

        Messenger.AddListener<MsgNode>("Network", NetWorkMsgProc);
        Messenger.AddListener<string>("GuildNoticeUpdate", GuildNoticeUpdate);
        Messenger.AddListener<DHGuildInfoItem>("GuildInfoItmeOnActivate", InfoItemOnActivate);
	}

    void OnDisable()
    {
        Messenger.RemoveListener<MsgNode>("Network", NetWorkMsgProc);
        Messenger.RemoveListener<string>("GuildNoticeUpdate", GuildNoticeUpdate);
        Messenger.RemoveListener<DHGuildInfoItem>("GuildInfoItmeOnActivate", InfoItemOnActivate);
    }

    //union lv and exper
    public void SetUnionLvExper(int lv, long currexp, long updateexp)
    {
        // Needs m_guildInfo to be set, since the guild name comes from it.
        m_guildNameAndLevelLabel.text = m_guildInfo.guildName + "  Lv." + lv;
        // With a threshold of 0 or less the bar is left as it was and only the label changes,
        // which also keeps the division below from running on zero.
        if (updateexp > 0)
        {
            // Experience above the threshold is capped, so the bar never exceeds CST_EXP_BAR_WIDTH
            // and the label shows at most updateexp/updateexp.
            if (currexp >= updateexp)
            {
                currexp = updateexp;
            }

            // The bar width is the sprite's x scale: 50 of 200 experience gives 50 * 640 / 200 =
            // 160. A width of 1 or less, such as at 0 experience, hides the sprite instead of
            // scaling it.
            float w = (currexp * CST_EXP_BAR_WIDTH) / updateexp;
            if (w <= 1)
            {
                m_guildExpBar.enabled = false;
            }
            else
            {
                m_guildExpBar.enabled = true;
                m_guildExpBar.transform.localScale = new Vector3(w, m_guildExpBar.transform.localScale.y, 1);
            }
        }
        m_guildExpLabel.text = currexp + "/" + updateexp;
    }

    void ShowGuildMumberFund(int currentMber,int totalMber)
    {
        if(GuildMemeberNum!=null)
        {
            GuildMemeberNum.text = string.Format(Localization.GetValue("GUILD_MEMBER_NUMBER"), currentMber, totalMber);
        }
    }

    /// <summary>
    /// Writes the fund into m_guildInfo as well as the label, but only when the label exists; with
    /// no label the stored fund stays as it was.
    /// </summary>
    public void ShowGuildFund(long fund)
    {
        if(GuildFund!=null)
        {
            m_guildInfo.fund = fund;
            GuildFund.text = string.Format(Localization.GetValue("GUILD_INFO_DONATE_GUILD_MONEY"), fund);
        }
    }

    /// <summary>
    /// Finds the player's own member entry by cid, sets its sum to value and rebuilds. If no member
    /// matches, the flag is not set here, so Show does nothing unless a change was already pending.
    /// </summary>
    public void RefreshDonateValue(long value)
    {
        long cid = DHPlayer.Cid();
        if(m_guildInfo != null)
        {
            foreach(Cmd.GuildMemberRsp mem in m_guildInfo.memberList)
            {
                if(cid == mem.cid)
                {
                    m_dataHasChanged = true;
                    mem.sum = value;
                    break;
                }
            }
            Show();
        }
    }


    /// <summary>
    /// A post above 1 turns the exit button into a dismiss button. Any post above 0 shows the
    /// notice and apply-list buttons.
    /// </summary>
    void SetGuildPidButtonAndWord()
    {
        int pid = DHPlayer.GuildPid();
        if (pid > 1)
        {
            m_exitGuildBtn.text = Localization.GetValue("GUILD_BTN_NAME_DISMISS_GUILD");                                
        }
        else
        {
            m_exitGuildBtn.text = Localization.GetValue("GUILD_BTN_NAME_EXIT_GUILD");
        }

        m_noticeBtn.gameObject.SetActive(pid > 0);
        m_applyListBtn.gameObject.SetActive(pid > 0);
    }

    /// <summary>
    /// Does nothing until data exists and a change is pending. Header, fund and buttons are
    /// refreshed before the rows are rebuilt.
    /// </summary>
    public void Show()
    {
        if (m_guildInfo == null || !m_dataHasChanged)
            return;

        ClearItems();

        m_dataHasChanged = false;
        SetUnionLvExper(m_guildInfo.guildLevel, m_guildInfo.curExp, m_guildInfo.upgradeExp);
        ShowGuildMumberFund(m_guildInfo.curNum, m_guildInfo.limitNum);
        ShowGuildFund(m_guildInfo.fund);

        int guildPid = DHPlayer.GuildPid();

        SetGuildPidButtonAndWord();
        ClearItems();
        m_guildNoticeLabel.text = m_guildInfo.notice;

        // A null member list still leaves the header, fund, buttons and notice updated, with no
        // rows.
        if(m_guildInfo.memberList == null)
        {
            return;
        }
        
        foreach (Cmd.GuildMemberRsp member in m_guildInfo.memberList)
        {
            DHGuildInfoItem item = CreateItem(member);
            if (item != null)
            {
               m_itemList.Add(item);
            }

        }// for list of members       

        StartCoroutine(DelayReposition());
    }

    /// <summary>
    /// Waits a frame so the table sees the rows created this frame before it repositions them.
    /// </summary>
    System.Collections.IEnumerator DelayReposition()
    {
        yield return null;
        m_itemGrid.Reposition();
    }

   

    void ClearItems()
    {
        foreach(DHGuildInfoItem item in m_itemList)
        {
            if (item != null)
            {
                // Immediate destruction keeps old rows out of the grid before new rows are added
                // in the same frame.
                DestroyImmediate(item.gameObject);
            }
        }

        m_itemList.Clear();
    }

    /// <summary>
    /// Adds rows for memlist without clearing them first, so the caller clears. A null list adds
    /// nothing but still schedules a reposition.
    /// </summary>
    void RefreshMemlist(List<Cmd.GuildMemberRsp> memlist)
    {
        if (memlist != null)
        {
            foreach (Cmd.GuildMemberRsp member in memlist)
            {
                DHGuildInfoItem item = CreateItem(member);
                if (item != null)
                {
                    m_itemList.Add(item);
                }

            }// for list of members       
        }
        StartCoroutine(DelayReposition());
    }

    /// <summary>
    /// Instantiates the row template under the grid and fills it. It returns null for a null entry,
    /// and also for a template without a DHGuildInfoItem, in which case the instantiated object is
    /// left untracked.
    /// </summary>
    DHGuildInfoItem CreateItem(Cmd.GuildMemberRsp itemInfo)
    {
        if (itemInfo != null)
        {
            GameObject item = Instantiate(m_itemTemplete) as GameObject;
            item.transform.parent = m_itemGrid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;

            DHGuildInfoItem infoItem = item.GetComponent<DHGuildInfoItem>();
            if (infoItem != null)
            {
                infoItem.SetInfo(itemInfo);
                item.SetActive(true);

                return infoItem;
            }
        }

        return null;
    }

    void OnApplyList()
    {
        m_applyListPanel.Show(m_guildInfo.applyList);       
    }

    /// <summary>
    /// Removes the first applicant with this cid and redisplays the list. The break is required,
    /// because removing from applyList while the foreach continued would make the enumerator throw
    /// on its next step.
    /// </summary>
    public void RemoveOneItemInAppList(long cid)
    {
        foreach(Cmd.ApplyMemberRsp appitem in m_guildInfo.applyList)
        {
            if(appitem.cid == cid)
            {
                m_guildInfo.applyList.Remove(appitem);
                break;
            }
        }
        m_applyListPanel.Show(m_guildInfo.applyList);
    }

    void OnNotice()
    {
        m_noticePanel.Show();
    }

    /// <summary>
    /// Uses the list panel's cached data when the singleton exists and has data. Otherwise it sends
    /// a request with 0 and opens the waiting window.
    /// </summary>
    void OnGuildList()
    {
       if(DHGuildListPanel.Self == null || DHGuildListPanel.Self.ListData == null)
       {
            DHMain.App.SendNetworkMsg<Int32>(MsgNode.E_CMD.CMD_GUILD_BOSSINFO_LIST_REQ, 0);
            DHUtils.OpenHalfWaitingWindow();
       }
       else
       {
            DHGuildWindowMain.ShowGuildList(null);
       }
    }

    /// <summary>
    /// Closes the query window before sending the dismiss request.
    /// </summary>
    void SendDismissMsg()
    {
        DHUtils.CloseQueryWindow();
        DHMain.App.SendNetworkMsg<Int32>(MsgNode.E_CMD.CMD_GUILD_DISMISS_REQ, 0);
        DHUtils.OpenHalfWaitingWindow(msg: null);
    }

    /// <summary>
    /// Second confirmation of the dismiss path, opened from the first query in OnExitGuild. It
    /// shows the guild level and member count, and on confirm it runs SendDismissMsg. Posts of 1 or
    /// lower get no query here.
    /// </summary>
    void DismissConfirm()
    {
        int guildPid = DHPlayer.GuildPid();
        if (DHPlayer.GuildPid() > 1)
        {
            DHUtils.OpenQueryWindow(gameObject, "SendDismissMsg", Localization.GetValue("TIP"),
                string.Format(Localization.GetValue("GUILD_INFO_DISMISS_TIP2"), m_guildInfo.guildLevel, m_guildInfo.curNum), false);
        }
    }

    void SendExitMsg()
    {
        DHUtils.CloseQueryWindow();
        DHMain.App.SendNetworkMsg<Int32>(MsgNode.E_CMD.CMD_GUILD_LEAVE_OUT_REQ, 0);
        DHUtils.OpenHalfWaitingWindow();
    }
    /// <summary>
    /// Posts above 1 go through two confirmations, this query and then DismissConfirm, before
    /// dismissing. Everyone else gets one confirmation before leaving; its text includes
    /// punishTime, or 0 when no guild data is loaded. The confirm handlers are named by strings
    /// passed together with gameObject.
    /// </summary>
    void OnExitGuild()
    {
        int guildPid = DHPlayer.GuildPid();
        if (DHPlayer.GuildPid() > 1)
        {
            DHUtils.OpenQueryWindow(gameObject,"DismissConfirm", Localization.GetValue("TIP"),
                Localization.GetValue("GUILD_INFO_DISMISS_TIP1"), false);
        }
        else            
        {
            int timeout = 0;
            if (m_guildInfo != null)
            {
                timeout = m_guildInfo.punishTime;
            }
            DHUtils.OpenQueryWindow(gameObject, "SendExitMsg", Localization.GetValue("TIP"), 
                string.Format(Localization.GetValue("GUILD_INFO_EXIT_TIP"), timeout), false);
        }
    }

    void OnDonate()
    {
        m_donatePanel.SetActive(true);
    }

    /// <summary>
    /// Stores the text broadcast when a notice is submitted. It is applied only if the reply
    /// carries code 684.
    /// </summary>
    void GuildNoticeUpdate(string text)
    {
        m_preNoticeContent = text;
    }

    /// <summary>
    /// Ignores taps when there is no option panel or the row has no Info. posY adds the row's local
    /// y to the drag panel's local y so the popup follows scrolling; a panel at 100 and a row at
    /// -110 give -10.
    /// </summary>
    void InfoItemOnActivate(DHGuildInfoItem item)
    {
        if(m_optionPanel != null && item != null && item.Info != null)
        {
            float posY = m_dragPanel.transform.localPosition.y + item.transform.localPosition.y;

            m_optionPanel.Show(item.Info.pid, item.Info.cid, posY);
        }
    }

    /// <summary>
    /// Handles only the notice and manage replies; any other message type passes through untouched.
    /// </summary>
    void NetWorkMsgProc(MsgNode node)
    {

        MsgNode.E_CMD msg_type = (MsgNode.E_CMD)node.msgType;

        switch (msg_type)
        {
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_SEND_NOTICE:
                {
                    DHUtils.CloseHalfWaitingWindow();

                    Cmd.GuildNoticeRes msg = new Cmd.GuildNoticeRes();
                    DHAppManager.ProtoBufDeserialize<Cmd.GuildNoticeRes>(msg, node.msg);
                    if (msg.msg != null)
                    {
                        // Only code 684 copies the pending notice to the label and to m_guildInfo.
                        // The reply text is shown as a prompt for any code.
                        if (msg.msg.code == 684)
                        {
                            m_guildNoticeLabel.text = m_preNoticeContent;
                            m_guildInfo.notice = m_guildNoticeLabel.text;
                        }
                        DHNewPrompt.AddPrompt(msg.msg.msg);
                    }

                    // The pending text is dropped after every notice reply, so a later reply
                    // cannot apply it again.
                    m_preNoticeContent = null;

                }break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_MANAGE_RSP:
                {
                    Cmd.GuildManageRes msg = new Cmd.GuildManageRes();
                    DHUtils.CloseHalfWaitingWindow();
                    DHAppManager.ProtoBufDeserialize<Cmd.GuildManageRes>(msg, node.msg);
                    if (msg.msg != null)
                    {
                        DHNewPrompt.AddPrompt(msg.msg.msg);
                    }
                    // A member list in the reply replaces all rows.
                    if (msg.memberList != null)
                    {
                        ClearItems();
                        RefreshMemlist(msg.memberList);
                    }
                    // Player data from the reply is applied first, and the post-dependent buttons
                    // are then reset from DHPlayer.GuildPid.
                    if (msg.player != null)
                    {
                        DHMain.playerFunction.UpdatePlayerData(msg.player);
                        SetGuildPidButtonAndWord();
                    }
                }break;
        }
    }
}
