using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A row of the mail list: sender and title, read state, and a mark while the mail still holds an
/// attachment.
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
