using UnityEngine;
using System;

/// <summary>
/// Edits the guild notice. The new text is broadcast before the reply so the info panel can apply
/// it when the server accepts it.
/// </summary>
public class DHGuildNoticePanel : MonoBehaviour
{
    public UIInput m_input;
	
    public void Show()
    {
        gameObject.SetActive(true);
    }

    void OnClose()
    {
        gameObject.SetActive(false);
    }

    void OnConfirm()
    {
        Debug.LogError("GuildNotice: " + m_input.text);

        Cmd.GuildNoticeReq req = new Cmd.GuildNoticeReq();
        req.notice = m_input.text;
        DHMain.App.SendNetworkMsg<Cmd.GuildNoticeReq>(MsgNode.E_CMD.CMD_GUILD_NOTICE_REQ, req);

        //be keep this for case server no response
        //and when receve rsponse should update the text
        Messenger.Broadcast<String>("GuildNoticeUpdate", req.notice);

        OnClose();

        DHUtils.OpenHalfWaitingWindow();
    }

    void OnCancel()
    {
        OnClose();
    }
}
