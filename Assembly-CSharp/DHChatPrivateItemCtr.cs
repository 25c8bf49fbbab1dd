using UnityEngine;

/// <summary>
/// A row of the private chat list (a reused item): the other player, the last message, how many
/// are unread, and whether the other player is a friend.
/// </summary>
public class DHChatPrivateItemCtr : MonoBehaviour, IDynamicDraggableItem
{
    public UILabel labelOfName;
    public UILabel labelOfLastMsg;
    public UILabel labelOfNewCount;
    public GameObject newMark;
    public GameObject friendMark;

    private int m_DataIndex;
    public void setInfo(Cmd.ChatReceive msg, int relation, int newCount, int dataIndex)
    {
        m_DataIndex = dataIndex;
        bool hasMsg = msg != null && msg.characterShow != null;
        labelOfName.text = hasMsg ? msg.characterShow.name : string.Empty;
        labelOfLastMsg.text = hasMsg ? EmojiManager.processText(msg.msg) : string.Empty;
        labelOfNewCount.text = newCount.ToString();
        DHUtils.SetGameObjectActive(newMark, newCount > 0);
        DHUtils.SetGameObjectActive(friendMark, relation > 0);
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
