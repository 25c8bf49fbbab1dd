/*
 * Drives a salvage panel: an item is put in the source slot, a pre-salvage query goes to the
 * server, and the reply fills in the result slot, its name and the gold or crystal price plus any
 * stone cost. The Salvage button then sends the real request only if none of the not-enough tips
 * opens, and the success reply clears the panel and shows prompts. mSendNetworkMsgCount tracks
 * queries still waiting and keeps the button disabled meanwhile. Items needing confirmation are
 * held in a static field while a query window asks, and the confirm handler places them through
 * the custom replace path.
 */
using UnityEngine;
using Cmd;

public class DHSalvageWindow : MonoBehaviour {

    public GameObject mSalvageBtn = null;
    public UILabel mTipLabel = null;
    public UILabel mTitleLabel = null;//黄装名字
    public UILabel mAfterTitleLabel = null;//分解出来的材料名字
    [HideInInspector]
    public string mPriceLabel = string.Empty;
    public UISprite mPriceSprite = null;
    public DHSalvageItemSlot mSalvageSlotCS = null;
    public DHUIBaseItemSlot mAfterSalvageSlotCs;

    private int mItemSource = 0;//分解物品来源

    private int mPriceValue = 0;
    private int mPriceType = 0;
    private long mstonenum = 0;

    /// <summary>
    /// Pre-salvage queries not yet answered; any value above zero disables the button, and it is
    /// reset to zero on enable and at the start of PreSalvageItemEx.
    /// </summary>
    private int mSendNetworkMsgCount = 0;

    public DHPriceShow mPriceShowCs;

    //这个变量可以是普通的物品标示技能卷轴强化石，也可以标示紫装橙装分解提示锁
    private static DHUIItemSlot cachedNeedConfimPutImpr = null;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; PreSalvageItemEx and SetSalvageSlotEx do nothing
    /// while it is null.
    /// </summary>
    private static DHSalvageWindow mSelf = null;
    public static DHSalvageWindow Self
    {
        get
        {
            return mSelf;
        }
    }

    void OnEnable()
    {
        Clear();

        // 记录 Network 消息发送的状态
        mSendNetworkMsgCount = 0;

        // Added here and removed in OnDisable, so server replies and the clear message are handled
        // only while the panel is active.
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.AddListener("ClearImprAllTexts", ClearSalvageAllTexts);
        UpdateButtonStatus();
    }

    void OnDisable()
    {
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.RemoveListener("ClearImprAllTexts", ClearSalvageAllTexts);

        mSalvageSlotCS.Clear();
    }

    void Awake()
    {
        mSelf = this;
    }

    // Use this for initialization
    void Start()
    {
        // 事件绑定
        DHUtils.SetUIButtonMessageCB(gameObject, mSalvageBtn, "Salvage");

        // 设置按钮声效
        DHUtils.SetButtonSoundName(mSalvageBtn, "click1");

        UpdateButtonStatus();
    }

    void OnDestroy()
    {
        mSelf = null;
    }

    void Clear()
    {
        mSalvageSlotCS.Clear();
        mAfterSalvageSlotCs.Clear();
        mTitleLabel.text = string.Empty;
        mPriceLabel = string.Empty;
        mPriceShowCs.Clear();
        mAfterTitleLabel.text = string.Empty;
    }

    // 设置按钮的可用与不可用状态
    void UpdateButtonStatus()
    {
        // Disabled when the source slot is empty or any pre-salvage query is still waiting for its
        // reply.
        if (mSalvageSlotCS.IsEmpty() || mSendNetworkMsgCount > 0)
        {
            DHUtils.SetUIImageButtonUsable(mSalvageBtn, false);
        }
        else
        {
            DHUtils.SetUIImageButtonUsable(mSalvageBtn, true);
        }
    }

    /// <summary>
    /// Uses CustomReplace for items confirmed through the query window and Replace otherwise; on
    /// success the title shows the item name in its quality colour. No query is sent here, so the
    /// price comes from a separate PreSalvageItemEx call.
    /// </summary>
    public void GenSalvageSlot(DHUIItemSlot slot, bool isCustom = false)
    {
        bool succRet = false;
        if (isCustom)
        {
            succRet = mSalvageSlotCS.CustomReplace(slot);
        }
        else
        {
            succRet = mSalvageSlotCS.Replace(slot);
        }
        if (succRet)
        {
            SetTexts(0, 0.0f, 0, 0.0f);
            mTitleLabel.color = DHBagUtils.GetQualityColor(slot.Item.m_bagItem);
            mTitleLabel.text = slot.Item.m_bagItem.name;
        }
    }

    private BagItemEx GetEquipment()
    {
        return mSalvageSlotCS.Item.m_bagItem;
    }

    // 分解前的查询网络消息
    private void PreSalvageItem(DHUIItemSlot slot)
    {
        // The request is keyed by the item's server id; the counter rises before the button
        // refresh so the button stays off until the reply lowers it.
        DHBagNetworkUtils.PreSalvageItem(mSalvageSlotCS.Item.m_bagItem.ser_id);
        ++mSendNetworkMsgCount;
        UpdateButtonStatus();
        mTitleLabel.color = DHBagUtils.GetQualityColor(slot.Item.m_bagItem);
        mTitleLabel.text = slot.Item.m_bagItem.name;
    }

    public static void PreSalvageItemEx(DHUIItemSlot slot)
    {
        if (mSelf != null)
        {
            // Zeroing first drops any earlier unanswered queries, so only this one is counted.
            mSelf.mSendNetworkMsgCount = 0;
            mSelf.PreSalvageItem(slot);
        }
    }

    private void SetSalvageSlot(DHUIItemSlot slot, bool isCustom = false)
    {
        GenSalvageSlot(slot, isCustom);
    }

    //此函数调用时，一定是该分解装走的是正常流程
    public static void SetSalvageSlotEx(DHUIItemSlot srcSlot)
    {
        if (mSelf != null)
        {
            // 分解物品自动放带强化石的情况，需先确认
            if (DHBagUtils.IsImprItemForSalvage(srcSlot))
            {
                // The item is cached and a confirmation is asked for instead of placing it;
                // placement happens later in ConfimPutIntoImpr.
                OpenConfimPutImpr(srcSlot);
                return;
            }
            mSelf.SetSalvageSlot(srcSlot);
        }
    }

    private void ActiveSlotIconSet(bool active)
    {
    }

    // 分解
    private void Salvage()
    {
        if (!mSalvageSlotCS.IsEmpty())
        {
            // The stone cost from the last query reply is checked first, with type 2; if a
            // not-enough tip opens, nothing is sent.
            if (DHBagUtils.OpenGoldNotEnoughTip(mstonenum, 2))
            {
                return;
            }
            // The gold or crystal price is checked next; the salvage request goes out only if no
            // tip opens, and its reply is handled in the salvage case below.
            if (!DHBagUtils.OpenGoldNotEnoughTip(mPriceValue, mPriceType))
            {
                DHBagNetworkUtils.SalvageItem(mSalvageSlotCS.Item.m_bagItem.ser_id);
            }
        }
    }

    private void SetTexts(int gold, float goldSuccess, int money, float moneySuccess)
    {
    }

    private void ClearSalvageAllTexts()
    {
        Clear();
        UpdateButtonStatus();
    }

    //此函数只处理，分解强化石的问题
    public static void OpenConfimPutImpr(DHUIItemSlot slot)
    {
        cachedNeedConfimPutImpr = slot;
        // This panel's object and the name ConfimPutIntoImpr are handed to the query window as the
        // confirm target.
        DHUtils.OpenQueryWindow(Self.gameObject, "ConfimPutIntoImpr", string.Empty, Localization.GetValue("SALVAGE_PUTON_IMPR_TIP"), false);

    }

    private void ConfimPutIntoImpr()
    {
        if (null != cachedNeedConfimPutImpr)
        {
            // Passing isCustom true routes the cached slot through CustomReplace; the query window
            // is closed whether or not a slot was cached.
            SetSalvageSlot(cachedNeedConfimPutImpr, true);
        }
        DHUtils.CloseQueryWindow();
    }

    void NetworkMsgProc(MsgNode node)
    {
        MsgNode.E_CMD tag = (MsgNode.E_CMD)node.msgType;
        switch (tag)
        {
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_PRE_SALVAGE_ITEM_5970: // 分解预查
                {
                    DHUtils.CloseHalfWaitingWindow();
                    HallRspForPreSalvageItem msgObj = new HallRspForPreSalvageItem();
                    DHAppManager.ProtoBufDeserialize(msgObj, node.msg);
                    // Each reply balances one query; because PreSalvageItemEx can zero the count
                    // while older queries are outstanding, e.g. count 1 and two replies arrive,
                    // the second would give -1 and is clamped back to 0.
                    --mSendNetworkMsgCount;

                    // 多发预查会出现不同步的情况
                    // 这里必须恢复
                    if (mSendNetworkMsgCount < 0)
                    {
                        mSendNetworkMsgCount = 0;
                    }
                    // Code 140 is the valid reply: the result item, its name with amount unless it
                    // is a synthesis plan, and the price are shown; any other code plays an error
                    // sound and shows the server text.
                    if (msgObj.msg.code == 140)
                    {
                        mAfterSalvageSlotCs.CreateIconSet(msgObj.bagItem);
                        mAfterTitleLabel.color = DHBagUtils.GetQualityColor(msgObj.bagItem);
                        if (DHBagUtils.IsSynthesisPlan(msgObj.bagItem))
                        {
                            mAfterTitleLabel.text = msgObj.bagItem.name;
                        }
                        else
                        {
                            mAfterTitleLabel.text = string.Format("{0} X{1}", msgObj.bagItem.name, msgObj.bagItem.amount);
                        }
                        // Type 0 prices are compared with gold, any other type with crystal plus
                        // bound crystal; a price above what the player owns gets the red [ff0000]
                        // colour tag.
                        if (msgObj.priceType == 0)
                        {
                            if(msgObj.price > DHPlayer.GetGoldAmount())
                                mPriceLabel = "[ff0000]" + msgObj.price.ToString();
                            else
                                mPriceLabel = msgObj.price.ToString();
                            mPriceShowCs.SetGold(mPriceLabel);
                            mPriceShowCs.HideCrystal();
                        }
                        else
                        {
                            if (msgObj.price > (DHPlayer.GetCrystalAmount() + DHPlayer.GetBoundCrystalAmount()))
                                mPriceLabel = "[ff0000]" + msgObj.price.ToString();
                            else
                                mPriceLabel = msgObj.price.ToString();
                            mPriceShowCs.SetCrystal(mPriceLabel);
                            mPriceShowCs.HideGold();
                        }
                        // 陨石物品
                        if (msgObj.rawrock > 0)
                        {
                            // 拥有陨石数量小于所需数量
                            if (msgObj.rawrock > DHPlayer.GetStoneAmount())
                            {
                                // mPriceLabel is reused for the stone text, so after this branch
                                // it holds the stone amount rather than the price.
                                mPriceLabel = "[ff0000]" + msgObj.rawrock.ToString();
                            }
                            else
                            {
                                mPriceLabel = msgObj.rawrock.ToString();
                            }
                            mPriceShowCs.SetStone(mPriceLabel);
                        }
                        else
                        {
                            mPriceShowCs.HideStone();
                        }

                        mPriceShowCs.RestPosition();

                        // These stored values are what Salvage later checks against the player's
                        // amounts before sending.
                        mPriceValue = msgObj.price;
                        mPriceType = msgObj.priceType;
                        mstonenum = msgObj.rawrock;
                        UpdateButtonStatus();
                    }
                    else
                    {
                        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError3, 0);
                        DHNewPrompt.AddPrompt(msgObj.msg.msg);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SALVAGE_ITEM_5990: // 分解
                {
                    HallRspForSalvageItem msgObj = new HallRspForSalvageItem();
                    DHUtils.CloseHalfWaitingWindow();
                    DHAppManager.ProtoBufDeserialize(msgObj, node.msg);

                    // Success needs a message with code 142 and a returned bag holding at least
                    // one item.
                    if (msgObj.msg != null && msgObj.msg.code == 142 && msgObj.bag != null && msgObj.bag.item_arr.Count > 0)
                    {
                        // Name and amount are read before Clear empties the result slot, so they
                        // can go into the received-item prompt.
                        int successAmount = mAfterSalvageSlotCs.GetItemAmount();
                        string successName = mAfterSalvageSlotCs.Item.m_bagItem.name;
                        Clear();
                        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eSalvageSucc, 0);
                        mSalvageSlotCS.PlayImprEqAnimation();
                        DHNewPrompt.AddPrompt(msgObj.msg.msg);
                        DHNewPrompt.AddPrompt(string.Format("{0}{1}X{2}", Localization.GetValue("SALVAGE_RECV"), successName, successAmount));
                        UpdateButtonStatus();
                    }
                    else
                    {
                        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError3, 0);
                        if (msgObj.msg != null)
                        {
                            DHNewPrompt.AddPrompt(msgObj.msg.msg);
                        }
                    }
                }
                break;
        }
    }
}
