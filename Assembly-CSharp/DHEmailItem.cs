using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A row of the mail list: sender and title, read state, and a mark while the mail still holds an
/// attachment. Checking the row (its checkbox) opens the mail.
/// </summary>
public class DHEmailItem : MonoBehaviour
{
    public GameObject itemContent;
    public GameObject attachMark;
    public UILabel senderLabel;
    public UILabel titleLabel;
    public UILabel leftTimeLabel;
    public GameObject unreadMark;

    public long emailID;
    public bool m_IsRead;

    public IEnumerator InitEmailItem(Cmd.EmailInfo info)
    {
        // The row is filled one frame later, once its objects are active.
        yield return null;
        emailID = info.id;
        m_IsRead = info.read;
        if (senderLabel != null)
        {
            senderLabel.text = info.sendName;
        }
        if (titleLabel != null)
        {
            titleLabel.text = info.title;
        }
        if (leftTimeLabel != null)
        {
            leftTimeLabel.text = info.leftTime;
        }
        attachMark.SetActive(info.attachment);
        if (unreadMark != null)
        {
            unreadMark.SetActive(!info.read);
        }
    }

    // The row's checkbox reports here; the mail is asked for once the row holds its mail.
    void OnActivate(bool isChecked)
    {
        if (isChecked && gameObject.activeInHierarchy)
        {
            StartCoroutine(OpenEmail());
        }
    }

    private IEnumerator OpenEmail()
    {
        yield return null;
        if (emailID == 0)
        {
            yield break;
        }
        SetEmailItemOpen();
        DHUtils.OpenHalfWaitingWindow();
        Cmd.OperateMailRequest request = new Cmd.OperateMailRequest();
        request.id = emailID;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_EMAIL_OPEN, request);
    }

    public void SetEmailItemOpen()
    {
        m_IsRead = true;
        if (unreadMark != null)
        {
            unreadMark.SetActive(false);
        }
    }

    public void HideAttachMark(Action onHidden)
    {
        attachMark.SetActive(false);
        if (onHidden != null)
        {
            onHidden();
        }
    }
}
