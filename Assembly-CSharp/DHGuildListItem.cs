/*
 * Fills one row of the guild list from a GuildDetail and sends a join request for that guild when
 * its apply handler runs. SetInfo stores the guild id and status that RefreshStatus and OnApply
 * later read, so SetInfo must run first.
 */
using UnityEngine;

public class DHGuildListItem : MonoBehaviour
{
    [HideInInspector]
    public int m_guildId;

    public UILabel m_rankLabel;
    public UILabel m_nameLabel;
    public UILabel m_personLabel;
    public UILabel m_levelLabel;
    public UILabel m_stateLabel;

    public UIImageButton m_applyBtn;

    //GuildMemberStatusEnum
    private int m_status;

    /// <summary>
    /// A nameMaxLength of 0 or less (no limit sent) leaves the name whole.
    /// </summary>
    public void SetInfo(Cmd.GuildDetail info, bool showStatus, int nameMaxLength)
    {
        if (info == null)
        {
            return;
        }
        m_guildId = info.guildId;
        m_rankLabel.text = info.guildRank.ToString();

        // A name longer than the limit keeps nameMaxLength characters; with a limit of 10 a 12
        // character name shows 10.
        if (nameMaxLength > 0 && info.guildName.Length > nameMaxLength)
        {
            m_nameLabel.text = info.guildName.Substring(0, nameMaxLength);
        }
        else
        {
            m_nameLabel.text = info.guildName;
        }

        m_levelLabel.text = info.guildLevel.ToString();
        m_personLabel.text = info.curNum + "/" + info.limitNum;

        m_status = info.status;

        // The status text comes from a localization key ending in the status number.
        m_stateLabel.text = Localization.GetValue("GUILD_APPLY_STATUS_" + m_status);

        RefreshStatus(showStatus);
    }

    /// <summary>
    /// At most one of the apply button and the status label is visible: the button for status 0,
    /// the label for any other status, and neither when showStatus is false.
    /// </summary>
    public void RefreshStatus(bool showStatus)
    {
        m_applyBtn.gameObject.SetActive(m_status == 0 && showStatus);
        m_stateLabel.enabled = m_status != 0 && showStatus;
    }

    /// <summary>
    /// Sends the stored guild id; if SetInfo never ran, that id is 0.
    /// </summary>
    void OnApply()
    {
        Cmd.GuildAddMember req = new Cmd.GuildAddMember();
        req.guildId = m_guildId;
        DHMain.App.SendNetworkMsg<Cmd.GuildAddMember>(MsgNode.E_CMD.CMD_GUILD_REQ_ADD_MEMBER_REQ, req);

        DHUtils.OpenHalfWaitingWindow();
        Debug.LogError("OnApply");
    }
}
