/*
 * Shows the guild warehouse. On enable it asks the server for the store state, and the reply
 * handled in NetWorkMsgProc goes to Show. Show caches the reply, fills the level, fund and
 * contribution labels, builds a stack limit table for each item and rebuilds one row per stored
 * item from the template. SetFundLabel and OnStoreUpgrade both read the cached m_storeInfo, so
 * they do nothing until a successful reply has arrived. An upgrade goes from OnStoreUpgrade
 * through a confirm dialog to StoreUpgradeReq, and its reply comes back through the same handler,
 * which redraws the panel.
 */
using Cmd;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DHGuildStorePanel : MonoBehaviour
{
    public GameObject m_itemTemplete;
    public UITable m_itemTable;
    public UIDraggablePanel m_dragPanel;
    public UILabel m_storeLevelLabel;

    public UILabel m_guildFundLabel;
    public UILabel m_fundForUpgradeLabel;
    public UIImageButton m_storeUpgradeBtn;

    public UILabel m_guildPersonCon;      // 个人贡献值

    private GuildStoreRes m_storeInfo;
    /// <summary>
    /// Rows currently under the table. ClearItems destroys exactly these objects and empties the
    /// list before each rebuild.
    /// </summary>
    private List<DHGuildStoreItem> m_itemList = new List<DHGuildStoreItem>();

    // 仓库背包栏相对上限 (EMItemType::Item, level)
    private Dictionary<int, int> m_bagItemLimit = new Dictionary<int, int>();

    private void OnEnable()
    {
        // The handler is registered before the read request goes out, so it is already in place
        // when the reply arrives; OnDisable removes it again.
        Messenger.AddListener<MsgNode>("Network", new Callback<MsgNode>(NetWorkMsgProc));

        GuildStoreReq req = new GuildStoreReq();
        req.type = 1; // type 1:读取
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_SOCIAL_REQ_GUILD_STORE, req);
        // Each request here opens the half waiting window, and NetWorkMsgProc closes it when the
        // store reply or the buy reply arrives.
        DHUtils.OpenHalfWaitingWindow();
    }

    private void OnDisable()
    {
        Messenger.Broadcast("HideTipControl");
        // A new delegate instance still removes the one added in OnEnable, because C# delegates
        // compare equal by target and method.
        Messenger.RemoveListener<MsgNode>("Network", new Callback<MsgNode>(NetWorkMsgProc));
    }

    /// <summary>
    /// Writes the new fund into the cached store info as well as into the label, so a later
    /// OnStoreUpgrade compares against this value. Before the first Show there is nothing cached,
    /// and the call is ignored.
    /// </summary>
    public void SetFundLabel(long fund)
    {
        if (m_storeInfo == null) return;

        m_storeInfo.guildFund = fund;
        m_guildFundLabel.gameObject.SetActive(true);
        // 公会基金:1000
        m_guildFundLabel.text = string.Format(Localization.GetValue("GUILD_INFO_DONATE_GUILD_MONEY"), fund);
    }

    private void showFund()
    {
        // 公会基金:1000
        m_guildFundLabel.gameObject.SetActive(true);
        m_fundForUpgradeLabel.gameObject.SetActive(true);

        m_guildFundLabel.text = string.Format(Localization.GetValue("GUILD_INFO_DONATE_GUILD_MONEY"), m_storeInfo.guildFund);
        m_fundForUpgradeLabel.text = string.Format(Localization.GetValue("GUILD_ALTAR_UPGRADE_FUND_NEED"), m_storeInfo.upgradeFund);
    }

    // 显示个人贡献值
    private void showPersonContri(long con)
    {
        // 我的贡献:100000  MyGuildConValue
        m_guildPersonCon.text = string.Format(Localization.GetValue("GUILD_ALTAR_DONATION"), con);
    }

    /// <summary>
    /// The early returns apply in order. A null info changes nothing. An empty build config list
    /// stops after the labels, leaving the previous limits and rows as they were. A null item list
    /// stops after the limits have been rebuilt.
    /// </summary>
    private void Show(GuildStoreRes info)
    {
        if (info == null)
            return;

        m_storeInfo = info;
        m_storeLevelLabel.text = string.Format(Localization.GetValue("GUILD_STORE_LEVEL_LABEL"), m_storeInfo.guildLevel); //Lv.0 
        showFund();
        showPersonContri(m_storeInfo.contribute);

        // 重置BagitemLimit
        if (m_storeInfo.buildCnfList == null || m_storeInfo.buildCnfList.Count <= 0)
            return;

        // For each id, the smallest buildLevel across all build entries wins. Example: the entries
        // {id [3,7], level 2} and {id [3], level 1} give 3→1 and 7→2.
        m_bagItemLimit.Clear();
        foreach (GuildStoreBuildInfo bi in m_storeInfo.buildCnfList)
        {
            for (int i = 0; i < bi.id.Count; i++)
            {
                if (m_bagItemLimit.ContainsKey(bi.id[i]))
                {
                    if (m_bagItemLimit[bi.id[i]] > bi.buildLevel)
                        m_bagItemLimit[bi.id[i]] = bi.buildLevel;
                }
                else
                {
                    m_bagItemLimit.Add(bi.id[i], bi.buildLevel);
                }
            }
        }

        if (m_storeInfo.guildItemList == null)
            return;

        // Old rows are removed before new ones are created, so rows never pile up across repeated
        // store replies.
        ClearItems();
        foreach (BagItem bagItem in m_storeInfo.guildItemList)
        {
            DHGuildStoreItem item = CreateItem(bagItem);
            if (item != null)
                m_itemList.Add(item);
        }

        // The upgrade button is usable only when DHPlayer.GuildPid() is above 1, while
        // OnStoreUpgrade itself rejects only values of 0 or less.
        DHUtils.SetUIImageButtonUsable(m_storeUpgradeBtn.gameObject, DHPlayer.GuildPid() > 1);

        StartCoroutine(IEDelayResetClipping());
    }

    // Table需要一帧才会显示出来
    IEnumerator IEDelayResetClipping()
    {
        yield return null;

        // repositionNow makes the UITable lay out its children again on its next update, which
        // spreads out the rows that CreateItem placed at the origin.
        m_itemTable.repositionNow = true;
    }

    private void Destroy()
    {
        // Removes every row that ClearItems tracks; the cached store info and limit table are
        // kept.
        ClearItems();
    }

    private void ClearItems()
    {
        foreach (DHGuildStoreItem item in m_itemList)
        {
            if (item != null)
                GameObject.DestroyImmediate(item.gameObject);
        }

        // Unparents any children still left under the table, so that only rows created afterwards
        // sit under it for layout.
        m_itemTable.transform.DetachChildren();
        m_itemList.Clear();
    }

    /// <summary>
    /// Returns null for a null bag item or for a clone without a DHGuildStoreItem component; Show
    /// adds only non-null results to the row list.
    /// </summary>
    private DHGuildStoreItem CreateItem(BagItem bagItem)
    {
        if (bagItem != null)
        {
            GameObject itemObj = GameObject.Instantiate(m_itemTemplete) as GameObject;
            itemObj.transform.parent = m_itemTable.transform;
            itemObj.transform.localPosition = Vector3.zero;
            itemObj.transform.localScale = Vector3.one;

            DHGuildStoreItem item = itemObj.GetComponent<DHGuildStoreItem>();
            if (item != null)
            {
                int bagItemLimit;
                // Limits are keyed by the build config ids and looked up with the item's typeId.
                // With the map 3→1, 7→2, typeId 3 gets 1 and typeId 9 falls back to 5.
                if (!m_bagItemLimit.TryGetValue(bagItem.typeId, out bagItemLimit)) //  这个物品的最大堆叠数
                    bagItemLimit = 5; //  默认值设大些，防止出错
                item.SetInfo(bagItem, bagItemLimit, m_storeInfo.guildLevel);
                itemObj.SetActive(true);

                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// Picks one of two dialogs by comparing the cached guild fund with upgradeFund. Equal values
    /// count as enough. With upgradeFund 800, a fund of 1000 opens the upgrade confirm, and a fund
    /// of 500 opens the donate dialog.
    /// </summary>
    private void OnStoreUpgrade()
    {
        if (DHPlayer.GuildPid() <= 0) return;
        if (m_storeInfo == null) return;

        if (m_storeInfo.guildFund >= m_storeInfo.upgradeFund)
        {
            DHGuildConfirmDialog.OpenConfirmDialog(gameObject, Localization.GetValue("GUILD_STORE_UPGRADE_TITLE"),
                string.Format(Localization.GetValue("GUILD_STORE_UPGRADE_TIPS"), m_storeInfo.upgradeFund), null, StoreUpgradeReq);
        }
        else//  公会基金不足，可以跳到 公会界面->公会基金
        {
            DHGuildConfirmDialog.OpenConfirmDialog(gameObject, Localization.GetValue("GUILD_ALTAR_UPGRADE_TITLE"),
                string.Format(Localization.GetValue("GUILD_STORE_UPGRADE_TIPS_NOT_ENGHOU"), m_storeInfo.upgradeFund),
                // 捐献
                Localization.GetValue("GUILD_BTN_NAME_DONATE"), JumpToDonation);
        }
    }

    //  跳到 会长界面->个人贡献  
    private void JumpToDonation()
    {
        DHGuildWindowMain.JumpToDonation();

    }


    private void StoreUpgradeReq()
    {
        GuildStoreReq req = new GuildStoreReq();
        // Type 2 is the request sent from the upgrade confirm. Its reply arrives as the same store
        // response, and Show redraws the panel with it.
        req.type = 2;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_SOCIAL_REQ_GUILD_STORE, req);
        DHUtils.OpenHalfWaitingWindow();
    }


    /// <summary>
    /// Dispatches on msgType. Message types that have no case fall through the switch and are
    /// ignored.
    /// </summary>
    private void NetWorkMsgProc(MsgNode node)
    {
        MsgNode.E_CMD node_cmd = (MsgNode.E_CMD)node.msgType;
        switch (node_cmd)
        {
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_GUILD_STORE_RSP:
                {
                    Debug.LogError("E_LC_MSG_SOCIAL_GUILD_STORE_RSP");
                    DHUtils.CloseHalfWaitingWindow();

                    Cmd.GuildStoreRes msg = new Cmd.GuildStoreRes();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);

                    // Any server message text is shown as a prompt, whatever the result code.
                    if (msg.msg != null && msg.msg.msg != null)
                        DHNewPrompt.AddPrompt(msg.msg.msg);

                    // Only result code 689 changes state: it updates the main window's shared
                    // contribution value, the info panel's fund display and this panel through
                    // Show.
                    if (msg.msg != null && msg.msg.code == 689)
                    {
                        DHGuildWindowMain.Self.m_PlayerContribute = msg.contribute;
                        //// 公会界面 -总贡献值
                        DHGuildWindowMain.Self.m_infoPanel.ShowGuildFund(msg.guildFund); //  接口里 LocalGuildFund是总贡值！

                        Show(msg);
                    }
                }
                break;
            // 贡献
            case MsgNode.E_CMD.E_LC_MSG_GUILD_STORE_CONTRI:
                {
                    Cmd.GuildStoreResultRes msg = new Cmd.GuildStoreResultRes();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);

                    // Keeps the main window's shared contribution value in step with the label
                    // shown here.
                    DHGuildWindowMain.Self.m_PlayerContribute = msg.contribute;

                    // 显示贡献
                    showPersonContri(msg.contribute);
                }
                break;

            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_BUY:
                {
                    Cmd.HallRspForBuy msg = new Cmd.HallRspForBuy();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);

                    // Closes the waiting window and shows the server text; the store rows are not
                    // redrawn for a purchase.
                    DHUtils.CloseHalfWaitingWindow();

                    // 购买物品
                    if (msg.msg != null)
                        DHNewPrompt.AddPrompt(msg.msg.msg);
                }
                break;
        }
    }
}
