/**
@file DHGuildApplyListItemt.cs
@brief 申请人员列表Item
**/
using UnityEngine;

/// <summary>
/// Row for one pending guild applicant: SetInfo fills the three labels and keeps the applicant's
/// cid, which OnConfirm and OnDeny later send back to the server.
/// </summary>
public class DHGuildApplyListItem : MonoBehaviour
{
    public UILabel m_nameLabel;
    public UILabel m_levelLabel;
    public UILabel m_professionLabel;

    // membercid
    private long m_memberCid = 0;

    /// <summary>
    /// 集会建言人员信息(只需显示集会建言人员的[名字)、[等级]、[职业])
    /// </summary>
    public void SetInfo(Cmd.ApplyMemberRsp info)
    {
        // A null entry leaves the labels and stored cid unchanged, so a button press then answers
        // for whatever applicant was set before, or cid 0 if none was.
        if (info == null)
        {
            return;
        }

        m_nameLabel.text = info.name;
        m_levelLabel.text = info.level.ToString();
        // The profession text is looked up from the applicant's pid, not taken from a name field
        // in the response.
        m_professionLabel.text = DHBagUtils.GetProffessionalText(info.pid);
        // The cid is kept only here; it is the sole link between this row and the applicant when a
        // button is pressed.
        m_memberCid = info.cid;
    }

    /// <summary>
    /// 允许加入公会信息
    /// </summary>
    void OnConfirm()
    {
        Debug.LogError("DHGuildApllyListItme " + m_nameLabel.text + " OnConfirm");

        Cmd.GuildAddMemberAgree msg = new Cmd.GuildAddMemberAgree();

        msg.cid = m_memberCid;                                      //请求入会者的ID
        msg.type = 1;           // 1:同意 2:拒绝

        // Approve and deny send the same command and message type, so the server tells them apart
        // only by the type field set above.
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.UNION_JOIN_ACK_APPROVED, msg);
    }

    /// <summary>
    /// 拒绝加入公会信息
    /// </summary>
    void OnDeny()
    {	
		Debug.LogError("DHGuildApllyListItme " + m_nameLabel.text + " OnDeny");

        Cmd.GuildAddMemberAgree msg = new Cmd.GuildAddMemberAgree();

        msg.cid = m_memberCid;                                      //请求入会者的ID
        msg.type = 2;           // 1:同意 2:拒绝

        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.UNION_JOIN_ACK_APPROVED, msg);
    }
}
