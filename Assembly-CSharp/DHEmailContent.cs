/*
 * Shows one mail at a time and passes the player's choice to the server. Awake wires the two
 * buttons to ReceiveAttach and DeleteEmail, which open a waiting window and send the open mail's
 * id under the receive or delete command. The reply handlers then change the panel. An open reply
 * stores the mail in mContent, a receive reply marks it received, and a delete reply clears the
 * panel; the last two also tell DHEmailList to update that mail's row. A failure shows the
 * server's message in a popup.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The mail reading panel: sender, text and attachment of the opened mail, and the results of
/// opening, deleting and taking the attachment; its buttons ask the server to take the attachment
/// or delete the mail.
/// </summary>
public class DHEmailContent : MonoBehaviour
{
    public UILabel senderLabel;
    public UILabel contentLabel;
    public GameObject attachRoot;
    public GameObject receiveBtn;
    public GameObject deleteBtn;

    /// <summary>
    /// The open mail; null while the panel is empty, and then both sends do nothing.
    /// </summary>
    private Cmd.EmailContent mContent;

    void Awake()
    {
        // The names must match the methods below, because the button sends them by name.
        DHUtils.SetUIButtonMessageCB(gameObject, receiveBtn, "ReceiveAttach");
        DHUtils.SetUIButtonMessageCB(gameObject, deleteBtn, "DeleteEmail");
    }

    private void SendForContent(MsgNode.E_CMD cmd)
    {
        if (mContent == null)
        {
            return;
        }
        DHUtils.OpenHalfWaitingWindow();
        Cmd.OperateMailRequest request = new Cmd.OperateMailRequest();
        // Only the mail id travels; the command decides whether this is a receive or a delete.
        request.id = mContent.id;
        DHMain.App.SendNetworkMsg(cmd, request);
    }

    void ReceiveAttach()
    {
        SendForContent(MsgNode.E_CMD.E_LC_MSG_EMAIL_RECEIVE);
    }

    void DeleteEmail()
    {
        SendForContent(MsgNode.E_CMD.E_LC_MSG_EMAIL_DELETE);
    }

    // The list drops or unmarks the row of the mail.
    private void RefreshList(DHEmailWindow.EmailOperationType operation)
    {
        if (mContent != null && DHEmailWindow.Self != null)
        {
            DHEmailList list = DHEmailWindow.Self.emailListPanel.GetComponent<DHEmailList>();
            if (list != null)
            {
                list.RefreshEmailList(mContent.id, operation);
            }
        }
    }

    public void ResetEmailContentWindow()
    {
        mContent = null;
        senderLabel.text = string.Empty;
        contentLabel.text = string.Empty;
        DHUtils.SetGameObjectActive(attachRoot, false);
        // Both buttons stay unusable until a mail opens.
        DHUtils.SetUIImageButtonUsable(receiveBtn, false);
        DHUtils.SetUIImageButtonUsable(deleteBtn, false);
    }

    public void OpenEmailSuccHandler(Cmd.OperateMailOpenResponse response)
    {
        // A reply that carries no mail is handled as a failure, and the panel keeps what it showed
        // before.
        if (response.emailContent == null)
        {
            OperationEmailFailedHandler(response.msg);
            return;
        }
        mContent = response.emailContent;
        senderLabel.text = mContent.sendName;
        contentLabel.text = mContent.content;
        // The attachment shows only if it has not been taken and has items; received true or an
        // empty bagItem hides it. bagItem must not be null.
        bool hasAttach = !mContent.received && mContent.bagItem.Count > 0;
        DHUtils.SetGameObjectActive(attachRoot, hasAttach);
        DHUtils.SetUIImageButtonUsable(receiveBtn, hasAttach);
        // Delete is always usable on an opened mail, whether or not it has an attachment.
        DHUtils.SetUIImageButtonUsable(deleteBtn, true);
    }

    public void DeleteEmailSuccHandler()
    {
        // The list must be told first, because RefreshList reads mContent's id and the reset below
        // sets mContent to null.
        RefreshList(DHEmailWindow.EmailOperationType.E_OP_DELETE);
        ResetEmailContentWindow();
    }

    public void ReceiveAttachSuccHandler(List<Cmd.BagItem> items)
    {
        if (mContent != null)
        {
            // Marks the kept mail as received too, so that the panel's copy matches the reply.
            mContent.received = true;
        }
        DHUtils.SetGameObjectActive(attachRoot, false);
        DHUtils.SetUIImageButtonUsable(receiveBtn, false);
        RefreshList(DHEmailWindow.EmailOperationType.E_OP_RECEIVE);
        if (items != null && items.Count > 0)
        {
            // Lists the items in a fading line such as 'SwordX1, PotionX5'; an empty or null list
            // shows nothing.
            DHUtils.CreateFadeOutPopupWindow(DHUtils.ConverItemsToString(items));
        }
    }

    public void OperationEmailFailedHandler(Cmd.Message msg)
    {
        if (msg != null)
        {
            // The server's own text comes first; without it, the name of the message code is
            // looked up in Localization.
            DHUtils.OpenPopupWindow(string.IsNullOrEmpty(msg.msg) ? Localization.GetValue(msg.code.ToString()) : msg.msg);
        }
    }
}
