using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The mail reading panel: sender, text and attachment of the opened mail, and the results of
/// opening, deleting and taking the attachment.
/// </summary>
public class DHEmailContent : MonoBehaviour
{
    public UILabel senderLabel;
    public UILabel contentLabel;
    public GameObject attachRoot;
    public GameObject receiveBtn;
    public GameObject deleteBtn;

    private Cmd.EmailContent mContent;

    public void ResetEmailContentWindow()
    {
        mContent = null;
        senderLabel.text = string.Empty;
        contentLabel.text = string.Empty;
        DHUtils.SetGameObjectActive(attachRoot, false);
        DHUtils.SetUIImageButtonUsable(receiveBtn, false);
        DHUtils.SetUIImageButtonUsable(deleteBtn, false);
    }

    public void OpenEmailSuccHandler(Cmd.OperateMailOpenResponse response)
    {
        if (response.emailContent == null)
        {
            OperationEmailFailedHandler(response.msg);
            return;
        }
        mContent = response.emailContent;
        senderLabel.text = mContent.sendName;
        contentLabel.text = mContent.content;
        bool hasAttach = !mContent.received && mContent.bagItem.Count > 0;
        DHUtils.SetGameObjectActive(attachRoot, hasAttach);
        DHUtils.SetUIImageButtonUsable(receiveBtn, hasAttach);
        DHUtils.SetUIImageButtonUsable(deleteBtn, true);
    }

    public void DeleteEmailSuccHandler()
    {
        ResetEmailContentWindow();
    }

    public void ReceiveAttachSuccHandler(List<Cmd.BagItem> items)
    {
        if (mContent != null)
        {
            mContent.received = true;
        }
        DHUtils.SetGameObjectActive(attachRoot, false);
        DHUtils.SetUIImageButtonUsable(receiveBtn, false);
        if (items != null && items.Count > 0)
        {
            DHUtils.CreateFadeOutPopupWindow(DHUtils.ConverItemsToString(items));
        }
    }

    public void OperationEmailFailedHandler(Cmd.Message msg)
    {
        if (msg != null)
        {
            DHUtils.OpenPopupWindow(string.IsNullOrEmpty(msg.msg) ? Localization.GetValue(msg.code.ToString()) : msg.msg);
        }
    }
}
