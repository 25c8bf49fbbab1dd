/**
@file DHGuildDonatePanel.cs
@brief 公会捐献
**/

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Cmd;

/// <summary>
/// Guild donation panel: OnEnable subscribes to network messages and asks for donation info (type
/// 1); NetWorkMsgProc deserializes the reply, and on code 687 refreshes the other guild panels and
/// calls Show, which fills two donation slots and the latest records; OnDonateOne and OnDonateTwo
/// send donations (type 2).
/// </summary>
public class DHGuildDonatePanel : MonoBehaviour
{
    /// <summary>
    /// Only the newest records are shown; with 25 records, Show starts at index 15 and shows 15 to
    /// 24.
    /// </summary>
    private const int CST_RECORD_MAX = 10;  // 最多显示的捐献记录

    public UILabel m_guildExpLabel;                         // 公会经验值
    public UILabel m_guildMoneyLabel;						// 公会资金
    public UILabel m_playerGoldLabel;						// 身上的金币
    public UILabel m_playerCrystalLabel;					// 身上的钻石
    public UILabel m_getDonationLabel1;						// 捐献1获得的贡献度
    public UILabel m_getDonationLabel2;						// 捐献2获得的贡献度
    public UICheckbox m_autoSupplyCB1;						// 物品捐献一自动补足
    public UICheckbox m_autoSupplyCB2;						// 物品捐献二自动补足
    public UISprite m_spritemoney1;                         // 捐献一里钻石钱币的图片。
    public UISprite m_spritemoney2;                         // 捐献二里钻石钱币的图片。
    public UILabel m_Labelmoney1;                           // 将钻石钱币购入的数量Label
    public UILabel m_Labelmoney2;                           // 将钻石钱币购入的数量Label

    public UITable m_recordTable;							// 捐献记录表
    public GameObject m_recordTemplete;					    // 捐献记录模板

    public DHGuildInfoPanel m_guildInfoPanel;               // 公会主界面Info界面
    public DHGuildAltarPanel m_guildAltarPanel;             // 公会主界面Altar界面
    public DHGuildStorePanel m_guildStorePanel;             // 公会主界面Store界面
    public DHGuildHuntingPanel m_guildHuntingPanel;         // 公会主界面Hunting界面

    Cmd.DonateInfoRsp m_donateOne;	                        // 捐献一
    Cmd.DonateInfoRsp m_donateTwo;		                    // 捐献二
    int donateOneMoney = 0;                                 // 快捷捐献1的钱
    int donateTwoMoney = 0;                                 // 快捷捐献2的钱
    /// <summary>
    /// The auto-supply states survive Show calls and reopening the panel, because Show writes them
    /// back into the checkboxes.
    /// </summary>
    bool m_CheckOne = false;                               // 自动补足状态记录1
    bool m_CheckTwo = false;                               // 自动补足状态记录2
    /// <summary>
    /// Set in Awake; NetWorkMsgProc reaches the other guild panels and Show through it.
    /// </summary>
    static private DHGuildDonatePanel self;
    
    // 所有捐献记录
    private List<UILabel> m_recordList = new List<UILabel>();

    /// <summary>
    /// 显示捐献信息
    /// </summary>
    public void Show(GuildDonateRes info)
    {
        // 先清除老的label
        ClearItemLable();

        // A null response only clears the records; the other labels keep their previous values.
        if (info == null)
        {
            return;
        }

        // 校验2种捐献信息
        if (info.donateList == null || info.donateList.Count < 2)
        {
            // Fewer than two entries also stops after clearing, keeping the previous m_donateOne
            // and m_donateTwo.
            return;
        }

        // 得到2种捐献信息
        m_donateOne = info.donateList[0];
        // The first entry is donation one and the second is donation two; any further entries are
        // ignored.
        m_donateTwo = info.donateList[1];

        // 捐献时自动补足。
        m_autoSupplyCB1.isChecked = m_CheckOne;
        // The checkboxes are set from the stored fields, not read from them.
        m_autoSupplyCB2.isChecked = m_CheckTwo;

        // 显示UI信息
        m_guildExpLabel.text = string.Format(Localization.GetValue("GUILD_INFO_DONATE_GUILD_EXP"), info.curExp, info.upgradeExp);
        m_guildMoneyLabel.text = string.Format(Localization.GetValue("GUILD_INFO_DONATE_GUILD_MONEY"), info.fund);

        // 按照bagItem中的part type quality 获得对应的拥有数量。
        m_playerGoldLabel.text = DHMain.playerFunction.CalculateItemsAmount(m_donateOne.bagItem.part,
            m_donateOne.bagItem.typeId, m_donateOne.bagItem.quality).ToString();

        // The crystal label shows the sum of bound and unbound crystal.
        m_playerCrystalLabel.text = (DHPlayer.GetBoundCrystalAmount() + DHPlayer.GetCrystalAmount()).ToString();

        // Each slot shows the contribution that slot grants.
        m_getDonationLabel1.text = string.Format(Localization.GetValue("GUILD_INFO_DONATE_GET_DONATION"), m_donateOne.addContribute);
        m_getDonationLabel2.text = string.Format(Localization.GetValue("GUILD_INFO_DONATE_GET_DONATION"), m_donateTwo.addContribute);



        // 已经拥有的物品数量>=m_donateOne.bagItem.amount时
        long amount1 = DHMain.playerFunction.CalculateItemsAmount(m_donateOne.bagItem.part,
            m_donateOne.bagItem.typeId, m_donateOne.bagItem.quality);

        // Owned counts are looked up by the part, typeId and quality of each slot's bag item;
        // amount1 repeats the lookup used for the gold label.
        long amount2 = DHMain.playerFunction.CalculateItemsAmount(m_donateTwo.bagItem.part,
            m_donateTwo.bagItem.typeId, m_donateTwo.bagItem.quality);

        // 已经拥有的物品数量>=m_donateOne.bagItem.amount时，不显示自动补足。
        if (amount1 >= m_donateOne.bagItem.amount)
        {
            // 自动补足checkbit设置不显示
            m_autoSupplyCB1.gameObject.SetActive(false);
            // 购入钱币显示
            m_Labelmoney1.gameObject.SetActive(false);
            // 钻石钱币的图片
            m_spritemoney1.gameObject.SetActive(false);
        }
        else
        {
            // 自动补足checkbit设置显示
            m_autoSupplyCB1.gameObject.SetActive(true);
            // 购入钱币显示
            m_Labelmoney1.gameObject.SetActive(true);
            // 购入钱币显示数量
            m_Labelmoney1.text = (info.donateList[0].bagItem.price * info.donateList[0].bagItem.amount).ToString();
            // 钻石钱币的图片
            m_spritemoney1.gameObject.SetActive(true);
        }

        // When the owned count covers the required amount, the auto-supply checkbox and cost are
        // hidden. Otherwise the cost shown is price times the full amount, not the shortfall:
        // owning 3 of 5 at price 20 shows 100.
        if (amount2 >= m_donateTwo.bagItem.amount)
        {
            // 自动补足checkbit设置不显示
            m_autoSupplyCB2.gameObject.SetActive(false);
            // 购入钱币显示
            m_Labelmoney2.gameObject.SetActive(false);
            // 钻石钱币的图片
            m_spritemoney2.gameObject.SetActive(false);
        }
        else
        {
            // 自动补足checkbit设置显示
            m_autoSupplyCB2.gameObject.SetActive(true);
            // 购入钱币显示
            m_Labelmoney2.gameObject.SetActive(true);
            // 购入钱币显示数量
            m_Labelmoney2.text = (info.donateList[1].bagItem.price * info.donateList[1].bagItem.amount).ToString();
            // 钻石钱币的图片
            m_spritemoney2.gameObject.SetActive(true);
        }

        // 显示记录
        if (info.donateRecord == null)
        {
            // With no record list, Show returns here and schedules no reposition; the old records
            // were already cleared at the start.
            return;
        }

        // Mathf.Max clamps the start to 0 when there are fewer than CST_RECORD_MAX records.
        int startIndex = Mathf.Max(info.donateRecord.Count - CST_RECORD_MAX, 0);

        // 生成记录
        for (int i = startIndex; i < info.donateRecord.Count; ++i)
        {
            // 生成Label
            CreateLabel(info.donateRecord[i]);
        }

        // 延迟排序
        StartCoroutine(DelayPosition());
    }

    IEnumerator DelayPosition()
    {
        // Repositioning waits one frame after the labels are created.
        yield return null;
        m_recordTable.repositionNow = true;
    }

    /// <summary>
    /// 生成Label
    /// </summary>
    private void CreateLabel(Cmd.DonateRecordMsg msg)
    {
        if (msg != null)
        {
            GameObject go = Instantiate(m_recordTemplete) as GameObject;
            UILabel label = go.GetComponent<UILabel>();

            // The quality color string is placed inside an NGUI color tag in the text below.
            string qualityColor = DHBagUtils.GetItemNameColor(msg.bagItem.quality);

            // 设置父对象等
            if (label != null)
            {

                label.transform.parent = m_recordTable.transform;
                // The label text uses NGUI [RRGGBB] color tags: player name, message, then the
                // item name and count in the quality color, such as "name msg item x3".
                label.transform.localPosition = Vector3.zero;

                // 设置内容
                label.text = string.Format("[0085BC]{0}[E7AF6C]{1}[{2}]{3}x{4}", msg.name, msg.msg, qualityColor, msg.bagItem.name, msg.bagItem.amount);
                // 左对齐
                label.pivot = UIWidget.Pivot.Left;
                // Resizes the widget to its text after the left pivot is set.
                label.MakePixelPerfect();

                // Tracked so ClearItemLable destroys it on the next Show or on close.
                m_recordList.Add(label);

                go.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 在窗口打开时
    /// </summary>
    void Awake()
    {
        // Stored statically so NetWorkMsgProc can reach this panel and the panels it references.
        self = this;
    }

    /// <summary>
    /// 在窗口打开时
    /// </summary>
    void OnEnable()
    {		    
        Debug.LogError("E_LC_MSG_SOCIAL_REQ_DONATE_INFO");

        // The waiting window stays open until a donate-info reply arrives, which closes it.
        DHUtils.OpenHalfWaitingWindow();

        // The listener is added on every enable and removed in OnDisable, so replies are handled
        // only while the panel is active.
        Messenger.AddListener<MsgNode>("Network", new Callback<MsgNode>(NetWorkMsgProc));

        // 请求捐献信息
        Cmd.GuildDonateReq msg = new Cmd.GuildDonateReq();
        msg.type = 1;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.GUILD_DONATE, msg);
    }

    /// <summary>
    /// 当界面关闭时
    /// </summary>
    void OnDisable()
    {
        // A new Callback for the same method and target compares equal to the one added, so this
        // removes the earlier subscription.
        Messenger.RemoveListener<MsgNode>("Network", new Callback<MsgNode>(NetWorkMsgProc));

        // Records are destroyed on close, so reopening starts from an empty table.
        ClearItemLable();
    }

    // 清除老的label
    void ClearItemLable()
    {
        // 先清除老的item
        m_recordTable.transform.DetachChildren();
        // The table is emptied by DetachChildren before the tracked labels are destroyed; each one
        // is destroyed without a null check.
        foreach (var r in m_recordList)
        {
            DestroyImmediate(r.gameObject);
        }

        m_recordList.Clear();
    }

    /// <summary>
    /// 关闭捐献记录列表按钮
    /// </summary>
    void OnClose()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 物品捐献一自动补足
    /// </summary>
    void ActiveOne(bool check)
    {
        // Only stores the state; OnDonateOne reads it and Show writes it back to the checkbox.
        m_CheckOne = check;
    }

    /// <summary>
    /// 物品捐献二自动补足
    /// </summary>
    void ActiveTwo(bool check)
    {
        m_CheckTwo = check;
    }

    /// <summary>
    /// 捐献1
    /// </summary>
    void OnDonateOne()
    {
        Cmd.GuildDonateReq msg = new Cmd.GuildDonateReq();

        msg.type = 2;                       // 1：请求捐献信息，2：捐献
        msg.donateType = 1;                 // 捐献类型 1：捐献一 2：捐献二
        msg.useMoney = m_CheckOne ? 1 : 0;  // 是否自动补足 0：不补足 1：补足

        // The gold check runs only with auto-supply on; the cost is price times amount, such as 20
        // times 5 giving 100, and 0 when no slot data has arrived.
        if (msg.useMoney == 1)
        {
            // 在 开启自动补足时 检查经费是否足够
            var goldAmount = 0L;
            if (m_donateOne != null)
            {
                goldAmount = m_donateOne.bagItem.price * m_donateOne.bagItem.amount;
            }

            // When the gold check returns true, the donation is not sent.
            if (DHBagUtils.OpenGoldNotEnoughTip(goldAmount, 1))
            {
                return;
            }
        }

        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.GUILD_DONATE, msg);
    }

    /// <summary>
    /// Same flow as OnDonateOne, using slot two, m_CheckTwo and donateType 2.
    /// </summary>
    void OnDonateTwo()
    {
        Cmd.GuildDonateReq msg = new Cmd.GuildDonateReq();

        msg.type = 2;                       // 1：请求捐献信息，2：捐献
        msg.donateType = 2;                 // 捐献类型 1：捐献一 2：捐献二
        msg.useMoney = m_CheckTwo ? 1 : 0;  // 是否自动补足 0：不补足 1：补足

        if (msg.useMoney == 1)
        {
            // 在 开启自动补足时 检查经费是否足够
            var goldAmount = 0L;
            if (m_donateTwo != null)
            {
                goldAmount = m_donateTwo.bagItem.price * m_donateTwo.bagItem.amount;
            }

            if (DHBagUtils.OpenGoldNotEnoughTip(goldAmount, 1))
            {
                return;
            }
        }

        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.GUILD_DONATE, msg);
    }

    /// <summary>
    /// 网络消息处理
    /// </summary>
    private void NetWorkMsgProc(MsgNode node)
    {
        // The raw message type is cast to the command enum so the switch can match it.
        MsgNode.E_CMD cmd = (MsgNode.E_CMD)node.msgType;
       
        switch (cmd)
        {
            // 公会捐献返回
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_DONATE_INFO:
                {
                    Debug.LogError("E_LC_MSG_SOCIAL_RSP_DONATE_INFO");

                    // Any donate-info reply closes the waiting window, whatever its code.
                    DHUtils.CloseHalfWaitingWindow();

                    Cmd.GuildDonateRes msg = new Cmd.GuildDonateRes();
                    // The payload is read into a new response object each time.
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);

                    if (msg.msg != null && msg.msg.msg != null)
                    {
                        // A server prompt is shown whenever the reply carries message text.
                        DHNewPrompt.AddPrompt(msg.msg.msg);
                    }

					if (msg.bag != null) 
					{
						// The bag update is applied for every reply that carries bag data, before
						// the code check.
						DHMain.playerFunction.BagListUpdate(msg.bag);
					}

                    // 捐献记录，用于显示，此处情况
                    if (msg.msg != null && msg.msg.code == 687)
                    {
						// 刷新公会信息
                        if (self.m_guildInfoPanel.GuildInfo != null)
                        {
                            // The shared GuildInfo is updated first, then read back into
                            // SetUnionLvExper.
                            self.m_guildInfoPanel.GuildInfo.guildLevel = msg.level;
                            self.m_guildInfoPanel.GuildInfo.curExp = msg.curExp;
                            self.m_guildInfoPanel.GuildInfo.upgradeExp = msg.upgradeExp;

                            self.m_guildInfoPanel.SetUnionLvExper(m_guildInfoPanel.GuildInfo.guildLevel, m_guildInfoPanel.GuildInfo.curExp,
                                m_guildInfoPanel.GuildInfo.upgradeExp);
                        }

                        // 公会经费
                        DHGuildWindowMain.Self.UnionFund = msg.fund;
                        // The fund is also stored on DHGuildWindowMain.Self before the panels
                        // display it.
                        self.m_guildInfoPanel.ShowGuildFund(msg.fund);
                        //公会贡献度
                        self.m_guildInfoPanel.RefreshDonateValue(msg.sumContribute);
                        
                        // The same fund value goes to the altar, store and hunting panels.
                        self.m_guildAltarPanel.SetFundLabel(msg.fund);
                        self.m_guildStorePanel.SetFundLabel(msg.fund);
                        self.m_guildHuntingPanel.SetFundLabel(msg.fund);

						// 玩家自身的属性信息
						if( msg.player != null) 
						{
							// Player data is updated before Show rebuilds the labels.
							DHMain.playerFunction.UpdatePlayerData(msg.player);
						}

                        // Show runs on the instance stored in self and rebuilds the labels and
                        // records from this reply.
                        self.Show(msg);
                    }
                    // Replies without code 687 stop after the prompt and bag update, and the panel
                    // is not rebuilt.
                    break;
                }
        }
    }
}
