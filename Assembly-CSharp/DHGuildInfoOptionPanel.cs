/*
 * Builds a popup of guild management actions for one tapped member and sends the chosen action to
 * the server. Show compares the viewer's post from DHPlayer.GuildPid with the target's post and
 * creates a DHGuildOptionItem from the template for each allowed action. It then sizes the
 * background to the row count and activates the panel. Each row holds a callback into this class.
 * That callback hides the panel, sends a GuildManageReq carrying a type number and m_targetCid,
 * and opens the half waiting window.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHGuildInfoOptionPanel : MonoBehaviour
{
    public UISprite m_bgFrameSprite;
    public UITable m_tabelPanel;
    public GameObject m_itemTemplete;
    /// <summary>
    /// Rows built by the last Show; they are destroyed and the list emptied at the start of each
    /// Show.
    /// </summary>
    List<DHGuildOptionItem> m_itemList = new List<DHGuildOptionItem>();
    /// <summary>
    /// Set by CreateItem when a row is made and reset once the panel is shown, so Show opens the
    /// panel only after at least one row was created.
    /// </summary>
    private bool m_willShow;
    /// <summary>
    /// Member the actions apply to. It is updated only when the panel actually opens, and every
    /// action handler reads it.
    /// </summary>
    private long m_targetCid;

	void Awake ()
    {
	}
	
    /// <summary>
    /// targetPost is the tapped member's post and posY the local y to place the popup at. A target
    /// post of 2, or a viewer post that matches no branch, creates no row, and the method returns
    /// without moving or activating the panel.
    /// </summary>
    public void Show(int targetPost, long targetCid, float posY)
    {
        int myPost = DHPlayer.GuildPid();
        long myCid = DHPlayer.Cid();

        // Old rows go first so the popup shows only the actions chosen in this call.
        ClearItems();

        switch(targetPost)
        {
            case 0:
                if (myPost == 2)
                {
                    CreateItem(Localization.GetValue("GUILD_OPTION_NAME_TRANSFER"), OnTransfer);
                    CreateItem(Localization.GetValue("GUILD_OPTION_NAME_NOMINATE"), OnNominate);
                    CreateItem(Localization.GetValue("GUILD_OPTION_NAME_KICKOUT"), OnKickOut);
                }
                else if (myPost == 1)
                {
                    CreateItem(Localization.GetValue("GUILD_OPTION_NAME_KICKOUT"), OnKickOut);
                }
                break;
            case 1:
                if (myPost == 2)
                {
                    CreateItem(Localization.GetValue("GUILD_OPTION_NAME_TRANSFER"), OnTransfer);
                    CreateItem(Localization.GetValue("GUILD_OPTION_NAME_RECALL"), OnRecall);
                    CreateItem(Localization.GetValue("GUILD_OPTION_NAME_KICKOUT"), OnKickOut);
                }
                else if (myCid == targetCid)
                {
                    CreateItem(Localization.GetValue("GUILD_OPTION_NAME_RELIEVE"), OnRelieve);
                }
                break;
            case 2:

                break;
        }

        if (!m_willShow || m_itemList.Count == 0)
        {
            return;
        }

        m_targetCid = targetCid;
        m_willShow = false;

        // Background height is 55 per row, so three rows give a y scale of 165 and one row gives
        // 55; x is kept.
        m_bgFrameSprite.transform.localScale = new Vector3(
            m_bgFrameSprite.transform.localScale.x,
            m_itemList.Count * 55,
            1f);

        // Only y comes from the caller, which passes the tapped row's position.
        transform.localPosition = new Vector3(transform.localPosition.x, posY, -50f);

        gameObject.SetActive(true);

        StartCoroutine(IEDelayResetClipping());
    }

    System.Collections.IEnumerator IEDelayResetClipping()
    {
        
        // Waits one frame so the rows instantiated this frame exist under the table, then flags
        // the table to lay them out.
        yield return null;
        m_tabelPanel.repositionNow = true;
    }

    
    void ClearItems()
    {
        foreach (DHGuildOptionItem item in m_itemList)
        {
            if (item != null)
            {
                // DestroyImmediate removes the rows at once rather than at end of frame, so they
                // are gone before new rows are parented to the same table.
                DestroyImmediate(item.gameObject);
            }
        }

        m_itemList.Clear();
    }

    /// <summary>
    /// Empty text or a null callback creates nothing. A template without a DHGuildOptionItem
    /// component is still instantiated and parented, but it is not tracked and does not set
    /// m_willShow.
    /// </summary>
    private void CreateItem(string funcName, DHGuildOptionItem.GuildOptionCallBack callback)
    {
        if (string.IsNullOrEmpty(funcName) || callback == null)
        {
            return;
        }

        GameObject item = Instantiate(m_itemTemplete) as GameObject;
        item.transform.parent = m_tabelPanel.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;

        DHGuildOptionItem infoItem = item.GetComponent<DHGuildOptionItem>();
        if (infoItem != null)
        {
            infoItem.Show(funcName, callback);
            item.SetActive(true);

            m_willShow = true;
            m_itemList.Add(infoItem);
        }
    }

    /// <summary>
    /// Every action handler follows the same order: hide the panel, send CMD_GUILD_MANAGE_REQ with
    /// its own type and m_targetCid, then open the waiting window. The types are 1 here, 2 recall,
    /// 3 relieve, 4 transfer and 5 kick out.
    /// </summary>
    private void OnNominate()
    {
        Debug.LogError("OnNominate");
        OnClose();
        Cmd.GuildManageReq req = new Cmd.GuildManageReq();
        req.type = 1;
        req.cid = m_targetCid;
        DHMain.App.SendNetworkMsg<Cmd.GuildManageReq>(MsgNode.E_CMD.CMD_GUILD_MANAGE_REQ, req);
        DHUtils.OpenHalfWaitingWindow();
    }

    private void OnRecall()
    {
        Debug.LogError("OnRecall");
        OnClose();
        Cmd.GuildManageReq req = new Cmd.GuildManageReq();
        req.type = 2;
        req.cid = m_targetCid;
        DHMain.App.SendNetworkMsg<Cmd.GuildManageReq>(MsgNode.E_CMD.CMD_GUILD_MANAGE_REQ, req);
        DHUtils.OpenHalfWaitingWindow();
    }

    private void OnRelieve()
    {
        Debug.LogError("OnRelieve");
        OnClose();
        Cmd.GuildManageReq req = new Cmd.GuildManageReq();
        req.type = 3;
        req.cid = m_targetCid;
        DHMain.App.SendNetworkMsg<Cmd.GuildManageReq>(MsgNode.E_CMD.CMD_GUILD_MANAGE_REQ, req);
        DHUtils.OpenHalfWaitingWindow();
    }

    private void OnTransfer()
    {
        Debug.LogError("OnTransfer");
        OnClose();
        Cmd.GuildManageReq req = new Cmd.GuildManageReq();
        req.type = 4;
        req.cid = m_targetCid;
        DHMain.App.SendNetworkMsg<Cmd.GuildManageReq>(MsgNode.E_CMD.CMD_GUILD_MANAGE_REQ, req);
        DHUtils.OpenHalfWaitingWindow();
    }

    private void OnKickOut()
    {
        Debug.LogError("OnKickOut");
        OnClose();
        Cmd.GuildManageReq req = new Cmd.GuildManageReq();
        req.type = 5;
        req.cid = m_targetCid;
        DHMain.App.SendNetworkMsg<Cmd.GuildManageReq>(MsgNode.E_CMD.CMD_GUILD_MANAGE_REQ, req);
        DHUtils.OpenHalfWaitingWindow();
    }

    /// <summary>
    /// Only hides the panel; the rows stay until the next Show clears them.
    /// </summary>
    private void OnClose()
    {
        Debug.LogError("OnClose");
        gameObject.SetActive(false);
    }
}
