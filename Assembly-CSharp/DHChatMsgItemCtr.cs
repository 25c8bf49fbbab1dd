using UnityEngine;

/// <summary>
/// A line of a chat channel (a reused item of the chat list): who wrote it and what, with the
/// emoji turned into what the label shows. A private line names the other side of the talk, so
/// the player's own line shows the player's name.
/// </summary>
public class DHChatMsgItemCtr : MonoBehaviour, IDynamicDraggableItem
{
    public UILabel labelOfName;
    public UILabel labelOfContent;

    private int m_DataIndex;

    public void setInfo(DHSocialDataController.ChatMsg info, int dataIndex)
    {
        m_DataIndex = dataIndex;
        if (info == null || info.msg == null)
        {
            labelOfName.text = string.Empty;
            labelOfContent.text = string.Empty;
            return;
        }
        labelOfName.text = (info.isMy && DHMain.playerFunction != null) ? DHMain.playerFunction.characterName
            : (info.msg.characterShow != null) ? info.msg.characterShow.name : string.Empty;
        if (info.isMy)
        {
            labelOfName.color = DHUtils.PlayerLabelColor;
        }
        labelOfContent.text = EmojiManager.processText(info.msg.msg);
    }

    public int IGetDataIndex()
    {
        return m_DataIndex;
    }

    public Transform IGetTran()
    {
        return transform;
    }

    public GameObject IGetGameObject()
    {
        return gameObject;
    }
}
