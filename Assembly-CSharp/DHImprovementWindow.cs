/*
 * Drives the equipment improvement panel. The player puts an item into the improvement slot, and a
 * pre-improvement request goes to the server. Its reply fills in the prices, success rates,
 * attribute preview, combat power and improvement-stone count. The two improve buttons send
 * improvement requests with 1 or 2 as the third argument; the super path can add a trailing 1 when
 * the missing stones are paid for with crystal. All server replies arrive through the "Network"
 * messenger listener, which is registered only while the component is enabled. A static instance
 * pointer lets other code reach the live window through the static *Ex methods.
 */
using UnityEngine;
using Cmd;
using System;
using GNET;
using ProtoBuf;

using Object = UnityEngine.Object; 

public class DHImprovementWindow : MonoBehaviour
{
    /// <summary>
    /// Awake reads the DHImprovementSlotItem component from this object into mImprSlotCS.
    /// </summary>
    public GameObject mImprSlotObj;
    public GameObject mNormalImprBtnObj;
    public GameObject mSuperImprBtnObj;
    public UILabel mTipLabel;
    /// <summary>
    /// A plain string rather than a label: SetTexts builds it, with red markup when gold is short,
    /// and hands it to mShowPriceCs.SetGold.
    /// </summary>
    public string mGoldLabel;
    public UILabel mGoldSuccessLabel;
    public UILabel mMoneyLabel;
    public UILabel mMoneySuccessLabel;
    /// <summary>
    /// Same role as mGoldLabel, but for the stone price passed to mShowPriceCs.SetStone.
    /// </summary>
    public string mStoneLabel;
    public UISprite mNormalSprite;
    public UISprite mSuperSprite;
    public GameObject mPriceShow;
    /// <summary>
    /// Filled in Awake from mImprSlotObj, so it is hidden from the inspector.
    /// </summary>
    [HideInInspector]
    public DHImprovementSlotItem mImprSlotCS;
    public DHUIBaseItemSlot mImprStoneSlotCS;
    public UILabel addCombatPower;//提升战力
    public GameObject mCpObject;
    /// <summary>
    /// Set to true after a successful improvement. The next pre-improvement reply passes it to
    /// ShowCombatPower to choose the animated display, then resets it to false.
    /// </summary>
    private bool mCombatPowerIsChange = false;

    private Int32 mItemSource = 0;
    /// <summary>
    /// mGold, mPriceType and mStone are cached by the numeric SetTexts overload; NormalImpr uses
    /// them for its affordability checks.
    /// </summary>
    private Int32 mGold = 0;
    private Int32 mMoney = 0;
    private Int32 mStone = 0;
    private Int32 mPriceType = 0;

    /// <summary>
    /// Stone count required by the last pre-improvement reply. It is kept so a later buy reply can
    /// recompute the shortfall without a new request.
    /// </summary>
    private int mNeededImprStone = 0;
    /// <summary>
    /// Shortfall, computed as needed minus owned. It is zero or negative when the player already
    /// has enough.
    /// </summary>
    private int mNeededBuyStoneAmount = 0;
    /// <summary>
    /// Shortfall times the store unit price. For example, 3 missing stones at 40 each gives 120,
    /// which is checked against crystal on the auto-supply path.
    /// </summary>
    private Int64 mNeededImprStonePrice = 0;
    /// <summary>
    /// The store entry for a single stone, found in PreImprRspProc; it is passed to the buy
    /// confirmation window.
    /// </summary>
    private BagItem mImprStoneBagItemInStore = null;
    /// <summary>
    /// Pre-improvement requests still awaiting a reply. While it is above zero, both improve
    /// buttons stay disabled.
    /// </summary>
    private Int32 mSendNetworkMsgCount = 0;
    private Int64 mImprStoneStoreSerId = 0;

    /// <summary>
    /// Set by PreImprRspProc whenever the shortfall is positive; it selects the buy or auto-supply
    /// branch in SuperImpr.
    /// </summary>
    private bool mImprStoneNotEnough = false;
    private DHPriceShow mShowPriceCs;
    /// <summary>
    /// Holds nextCombatPower minus the current combat power, as computed in ShowCombatPower, and is
    /// passed to ShowNumberAndEffect.
    /// </summary>
    private int CombataddPower;
    public static DHImprovementWindow mImprWindowSelf = null;
    /// <summary>
    /// Resets the stone and request counters and subscribes to the three messenger events;
    /// OnDisable removes exactly the same three. The window then starts from zeroed texts and
    /// refreshed button states.
    /// </summary>
    void OnEnable()
    {
        mNeededImprStone = 0;
        mNeededImprStonePrice = 0;
        mSendNetworkMsgCount = 0;

        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.AddListener("ClearImprAllTexts", ClearImprAllTexts);
        Messenger.AddListener<bool>("HideAutoSupplyMoney", HideAutoSupplyMoney);
        ClearCombatPower();

        SetTexts(0, 0, 0.0f, 0, 0.0f, 0);
        UpdateImproveEqButtonStatus();
    }

    /// <summary>
    /// Unsubscribing keeps a hidden window from reacting to network traffic. Both slots and the
    /// combat power effect are emptied, and ShowImpredDiff listeners receive null so any comparison
    /// shown elsewhere is cleared.
    /// </summary>
    void OnDisable()
    {
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.RemoveListener("ClearImprAllTexts", ClearImprAllTexts);
        Messenger.RemoveListener<bool>("HideAutoSupplyMoney", HideAutoSupplyMoney);

        mImprSlotCS.Clear();
        mImprStoneSlotCS.Clear();
        mCpObject.GetComponent<DHCombatPowerEffect>().ClearEffectData();
        Messenger.Broadcast<BagItemEx, bool>("ShowImpredDiff", null,false);
    }

    /// <summary>
    /// With unHide false the auto-supply cost shows "0". Otherwise it shows the cached
    /// mNeededImprStonePrice.
    /// </summary>
    private void HideAutoSupplyMoney(bool unHide)
    {
        if (!unHide)
        {
            mMoneyLabel.text = "0";
        }
        else
        {
            // Affordability counts crystal plus bound crystal together; an unaffordable price gets
            // the red color prefix.
            if (mNeededImprStonePrice > DHPlayer.GetCrystalAmount() + DHPlayer.GetBoundCrystalAmount()) {
                mMoneyLabel.text = "[ff0000]" + mNeededImprStonePrice.ToString ();
            } else {
                mMoneyLabel.text = mNeededImprStonePrice.ToString ();
            }
        }
    }

    /// <summary>
    /// Awake runs before OnEnable. The slot and price-show components must therefore be cached
    /// here, because OnEnable immediately calls SetTexts and UpdateImproveEqButtonStatus, which use
    /// them.
    /// </summary>
    void Awake()
    {
        mImprWindowSelf = this;
        mImprSlotCS = mImprSlotObj.GetComponent<DHImprovementSlotItem>();
        mShowPriceCs = mPriceShow.GetComponent<DHPriceShow>();
    }

    // Use this for initialization
    void Start()
    {
        SetTexts(0, 0, 0.0f, 0, 0.0f, 0);

        // Button clicks are routed by method name to NormalImpr and SuperImpr, so renaming those
        // methods disconnects the buttons.
        DHUtils.SetUIButtonMessageCB(gameObject, mNormalImprBtnObj, "NormalImpr");
        DHUtils.SetUIButtonMessageCB(gameObject, mSuperImprBtnObj, "SuperImpr");
        DHUtils.SetButtonSoundName(mNormalImprBtnObj, "click1");
        DHUtils.SetButtonSoundName(mSuperImprBtnObj, "click1");
        UpdateImproveEqButtonStatus();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnDestroy()
    {
        // Clearing the static pointer turns every static *Ex entry point into a no-op once the
        // window is gone.
        mImprWindowSelf = null;
    }

    /// <summary>
    /// Both buttons are disabled when any of these holds: the slot is empty, a pre-improvement
    /// reply is pending, DHBagUtils reports the item at maximum level, or a server reply flagged
    /// mIsMaxLv.
    /// </summary>
    void UpdateImproveEqButtonStatus()
    {
        if (mImprSlotCS.IsEmpty() || mSendNetworkMsgCount > 0 || DHBagUtils.IsMaxImprLv(mImprSlotCS) || mImprSlotCS.mIsMaxLv) {					
            DHUtils.SetUIImageButtonUsable (mNormalImprBtnObj, false);
            DHUtils.SetUIImageButtonUsable (mSuperImprBtnObj, false);
        } else {
            DHUtils.SetUIImageButtonUsable (mNormalImprBtnObj, true);
            DHUtils.SetUIImageButtonUsable (mSuperImprBtnObj, true);
        }
    }
    /// <summary>
    /// The window changes only when Replace accepts the slot. For items not stored in the
    /// inventory, the comparison display is cleared. Prices drop to zero until a pre-improvement
    /// reply arrives; this method sends no request itself.
    /// </summary>
    public void GenImprSlot(DHUIItemSlot slot)
    {
        if (mImprSlotCS.Replace(slot))
        {		
            if (mImprSlotCS.mStorageType != (int)GNET.Global.CONTAINERID.eCONTAINERID_INVENTORY) {
                Messenger.Broadcast<BagItemEx, bool> ("ShowImpredDiff", null, false);
            }

            SetTexts(0, 0, 0.0f, 0, 0.0f, 0);
        }
    }

    BagItemEx GetEquipment()
    {
        // Assumes the slot currently holds an item.
        return mImprSlotCS.Item.m_bagItem;
    }

    static public void PreImprItemEx(DHUIItemSlot slot)
    {
        if (mImprWindowSelf != null)
        {
            // The pending count is reset to zero before sending, so after this call it is exactly
            // one no matter what earlier requests were outstanding.
            mImprWindowSelf.mSendNetworkMsgCount = 0;
            mImprWindowSelf.PreImprItem(slot);
        }
    }

    void PreImprItem(DHUIItemSlot slot)
    {
        // The request is built from the item in mImprSlotCS, not from the slot argument. The count
        // is raised first so the button refresh disables both buttons until the reply decrements
        // it.
        DHBagNetworkUtils.PreImprEquipment(mImprSlotCS.Item.m_bagItem.ser_id, mImprSlotCS.mStorageType);
        mSendNetworkMsgCount++;
        UpdateImproveEqButtonStatus();
    }

    /*
     工技升级界面上装备的位置显示 begin
     */
    static public void SetImprSlotEx(DHUIItemSlot srcSlot)
    {
        if (mImprWindowSelf != null)
        {
            mImprWindowSelf.SetImprSlot(srcSlot);
        }
    }

    void SetImprSlot(DHUIItemSlot srcSlot)
    {
        GenImprSlot(srcSlot);
    }
    /*工技升级界面上装备的位置显示 end*/

    void ActiveSlotIconSet(bool active)
    {	
        DHImprovementSlotItem cs = mImprSlotObj.GetComponent<DHImprovementSlotItem>();
        cs.ActiveIconSet(active);
    }

    /// <summary>
    /// The request is sent only when the slot holds an item and both OpenGoldNotEnoughTip checks
    /// return false: one for gold of the cached price type, one for stone currency. The waiting
    /// window opened here is closed by the reply handler.
    /// </summary>
    void NormalImpr()
    {	
        if (!mImprSlotCS.IsEmpty() && !DHBagUtils.OpenGoldNotEnoughTip(mGold, mPriceType) && !DHBagUtils.OpenGoldNotEnoughTip(mStone, (int)Global.MONEY_TYPE.eStone))
        {
            DHBagNetworkUtils.ImprEquipment(mImprSlotCS.Item.m_bagItem.ser_id, mImprSlotCS.mStorageType, 1);

            DHUtils.OpenHalfWaitingWindow(Localization.instance.Get("COMMON_WAITING"));
        }
    }

    /// <summary>
    /// Used both as the buy window's confirm callback and directly from SuperImpr. It checks the
    /// crystal cost of the missing stones, then sends the super request with the trailing 1.
    /// </summary>
    void SuperImprByAutoSupply() {
        if (!DHBagUtils.OpenGoldNotEnoughTip(mNeededImprStonePrice, (int)Global.MONEY_TYPE.eCrystal))
        {
            DHBagNetworkUtils.ImprEquipment(mImprSlotCS.Item.m_bagItem.ser_id, mImprSlotCS.mStorageType, 2, 1);
            DHUtils.OpenHalfWaitingWindow(Localization.instance.Get("COMMON_WAITING"));
        }
    }

    /// <summary>
    /// When stones suffice, both branches send the same plain super request. When stones are short,
    /// the auto-supply flag decides what happens: with it off, a purchase confirmation for
    /// mNeededBuyStoneAmount is shown; with it on, the crystal path runs at once.
    /// </summary>
    void SuperImpr()
    {		
        if (!mImprSlotCS.IsEmpty())
        {
            if (DHImprAutoAddStone.mStaIsAutoSupply == false) {
                Debug.Log("if (DHImprAutoAddStone.mStaIsAutoSupply == false)");
                if (!mImprStoneNotEnough)
                {
                    DHBagNetworkUtils.ImprEquipment(mImprSlotCS.Item.m_bagItem.ser_id, mImprSlotCS.mStorageType, 2);
                    DHUtils.OpenHalfWaitingWindow(Localization.instance.Get("COMMON_WAITING"));
                }
                else
                {
                    DHUtils.OpenBuyQueryWindow(mImprStoneBagItemInStore, mNeededBuyStoneAmount, Localization.GetValue("TIP"), Localization.GetValue("IMPR_STONE_BUY_TIP"), new BuyQueryWindow.OnConfirmProc(SuperImprByAutoSupply),Localization.GetValue("IMPROVEMENT"));
                }
            }
            else {
                //带自动补充石
                Debug.Log("else mImprStoneNotEnough = " + mImprStoneNotEnough);
                if (!mImprStoneNotEnough)
                {
                    DHBagNetworkUtils.ImprEquipment(mImprSlotCS.Item.m_bagItem.ser_id, mImprSlotCS.mStorageType, 2);
                    DHUtils.OpenHalfWaitingWindow(Localization.instance.Get("COMMON_WAITING"));
                }
                else
                {
                    SuperImprByAutoSupply();
                }
            }
        }
    }

    void SetTexts(Int32 normalPrice, Int32 normalPriceType, float normalSuccRate,
        Int32 stone, float superSuccRate, Int32 autoSupplyPrice)
    {
        // Cached before formatting because NormalImpr checks affordability against these numbers,
        // not against the label text.
        mGold = normalPrice;
        mMoney = autoSupplyPrice;
        mStone = stone;
        mPriceType = normalPriceType;

        SetTexts(normalPrice.ToString(), normalPriceType, normalSuccRate, stone.ToString(), superSuccRate, autoSupplyPrice.ToString());
    }

    /// <summary>
    /// Each numeric string is parsed with Int64.Parse, so callers must pass digits; the numeric
    /// overload guarantees this. In the shown callers autoSupplyPrice is 0, and PreImprRspProc
    /// later overwrites the money label with the real cost.
    /// </summary>
    void SetTexts(string normalPrice, Int32 normalPriceType, float normalSuccRate,
        string stone, float superSuccRate, string autoSupplyPrice)
    {
        //原金币

        Int64 price = Int64.Parse(normalPrice);
        if (DHPlayer.GetGoldAmount() < price)
        {
            mGoldLabel = "[ff0000]" + normalPrice;
        }
        else
        {
            mGoldLabel = normalPrice;
        }

        // A zero price hides the gold row instead of showing "0".
        if (price == 0)
        {
            mShowPriceCs.HideGold();
        }
        else
        {
            mShowPriceCs.SetGold(mGoldLabel);
        }

        //原玛瑙
        if (DHImprAutoAddStone.mStaIsAutoSupply == true)
        {
            Int64 autoPrice = Int64.Parse(autoSupplyPrice);
            if (DHPlayer.GetCrystalAmount() + DHPlayer.GetBoundCrystalAmount() < autoPrice)
            {
                mMoneyLabel.text = "[ff0000]" + autoSupplyPrice;
            }
            else
            {
                mMoneyLabel.text = autoSupplyPrice;
            }
        }
        else {
            mMoneyLabel.text = "0";
        }
               

        //原石头

        Int64 originalPrice = Int64.Parse(stone);
        if (DHPlayer.GetStoneAmount() < originalPrice)
        {
            mStoneLabel = "[ff0000]" + stone;
        }
        else
        {
            mStoneLabel = stone;
        }

        if (originalPrice == 0)
        {            
            mShowPriceCs.HideStone();
        }
        else
        {
            mShowPriceCs.SetStone(mStoneLabel);
        }

        // The crystal row is hidden, and the price display is repositioned after its rows are
        // shown or hidden.
        mShowPriceCs.HideCrystal();
        mShowPriceCs.RestPosition();

        // The rates are fractions formatted with "P". For example, 0.25 is shown as 25 percent
        // with two decimals, inside the localized SUCCESSFUL_RATE text.
        mGoldSuccessLabel.text = string.Format(Localization.instance.Get("SUCCESSFUL_RATE"), string.Format("{0:P}", normalSuccRate));
        mMoneySuccessLabel.text = string.Format(Localization.instance.Get("SUCCESSFUL_RATE"), string.Format("{0:P}", superSuccRate));
    }

    /// <summary>
    /// Messenger handler that returns the panel to its empty state: stone need and price, stone
    /// slot, combat power, price texts, attribute panel and buttons.
    /// </summary>
    void ClearImprAllTexts()
    {
        mNeededImprStonePrice = 0;
        mNeededImprStone = 0;
        mImprStoneSlotCS.Clear();
        ClearCombatPower();

        SetTexts(0, 0, 0.0f, 0, 0.0f, 0);
        DHImprovementAttrPanel.DestroyAllAttrGoEx();
        UpdateImproveEqButtonStatus();
    }

    /// <summary>
    /// Does nothing unless a store NPC exists. For example, needing 5 stones while owning 2 gives a
    /// shortfall of 3 and marks stones as not enough.
    /// </summary>
    void PreImprRspProc(int needImprStone)
    {
        Int64 stonePrice = 0;

        DHNpc npc = DHNpcManager.getStoreNPC();
        if (npc != null)
        {
            BagItem playerItem = DHMain.playerFunction.GetImprItem();
            int amount = DHMain.playerFunction.GetImprItemAmount();

            mNeededBuyStoneAmount = needImprStone - amount;
            if (mNeededBuyStoneAmount > 0)
            {
                mImprStoneNotEnough = true;
            }
            else
            {
                mImprStoneNotEnough = false;
            }

            // Takes the first store entry that is an improvement stone sold singly, and uses its
            // price as the unit cost. If the list has entries but none match, an error dialog is
            // shown and the method returns, leaving the earlier price and stone icon in place.
            if (npc.CurNpcInfo.itemArr != null && npc.CurNpcInfo.itemArr.Count > 0) {
                bool bFindItem = false;
                foreach (PNPC.SellItem item in npc.CurNpcInfo.itemArr)
                {                    
                    if (DHBagUtils.IsImprStone(item.item) == true && item.item.amount == 1)
                    {
                        stonePrice = item.item.price;
                        mImprStoneStoreSerId = item.item.ser_id;
                        bFindItem = true;
                        mImprStoneBagItemInStore = item.item;
                        break;
                    }
                }
                if (bFindItem == false)
                {
                    DHUtils.OpenCommonDialog("ERROR 1001: improvement stone is not exist");
                    return;
                }

                BagItemEx itemHelper = new BagItemEx(mImprStoneBagItemInStore);
                mImprStoneSlotCS.CreateIconSetEx(itemHelper, false);

                // When short, the slot shows "owned/needed" with owned in red, and the cost
                // becomes shortfall times unit price. The money label shows that cost only when
                // auto-supply is on.
                if (mImprStoneNotEnough)
                {
                    mImprStoneSlotCS.SetAmountLabelText(string.Format("[ff0000]{0}[-]/{1}", amount, needImprStone));
                    mNeededImprStonePrice = mNeededBuyStoneAmount * stonePrice;

                    if (mImprStoneNotEnough == true && DHImprAutoAddStone.mStaIsAutoSupply == true)
                    {
                        if (mNeededImprStonePrice > DHPlayer.GetCrystalAmount() + DHPlayer.GetBoundCrystalAmount())
                        {
                            mMoneyLabel.text = "[ff0000]" + mNeededImprStonePrice.ToString();
                        }
                        else
                        {
                            mMoneyLabel.text = mNeededImprStonePrice.ToString();
                        }
                    }
                    else {
                        mMoneyLabel.text = "0";
                    }
                }
                else
                {
                    mMoneyLabel.text = "0";
                    mImprStoneSlotCS.SetAmountLabelText(string.Format("{0}/{1}", amount, needImprStone));
                }
            }
        }
    }
   
    /// <summary>
    /// Returns early on a null item or reply, for instance when the equipment list lookup fails.
    /// </summary>
    void ShowCombatPower(BagItem item,HallRspForPreImproveItem info,bool isshoweffect)//isshoweffect: true 显示动画
    {
        if (item == null || info == null)
            return;

        int addPower=0;

        // The combat power display appears only for items with positive combat power. isshoweffect
        // chooses between the animated effect and a plain number.
        if (item.combatPower > 0)
        {
            mCpObject.SetActive(true);
            if (isshoweffect)
            {
                mCpObject.GetComponent<DHCombatPowerEffect>().ClearEffectData();
                mCpObject.GetComponent<DHCombatPowerEffect>().ShowNumberAndEffect(item.combatPower,CombataddPower);

                if (info.nextCombatPower > 0)
                {
                    CombataddPower = info.nextCombatPower - item.combatPower;
                }
                
            }
            else
            {
                mCpObject.GetComponent<DHCombatPowerEffect>().ClearEffectData();
                mCpObject.GetComponent<DHCombatPowerEffect>().JustShowNumber(item.combatPower);

                if (info.nextCombatPower > 0)
                {
                    CombataddPower = info.nextCombatPower - item.combatPower;
                }
            }
        }
        else
        {
            mCpObject.SetActive(false);
        }
        // The gain label sits 20 units right of the last displayed digit. For example, 1000 now
        // and 1150 next gives "+(150)". A non-positive nextCombatPower hides it.
        if (info.nextCombatPower > 0)
        {
            Vector3 pos = mCpObject.GetComponent<DHCombatPowerEffect>().GetLastNumberPostion();
            addCombatPower.gameObject.SetActive(true);
            addPower = info.nextCombatPower - item.combatPower;
            addCombatPower.transform.localPosition = new Vector3(pos.x + 20.0f, pos.y, pos.z);
            addCombatPower.text = "+" + "(" + addPower + ")";
        }
        else
        {
            addCombatPower.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Hides the combat power display and blanks the gain text; used on enable and when all texts
    /// are cleared.
    /// </summary>
    void ClearCombatPower()
    {
        mCpObject.SetActive(false);
        addCombatPower.text = "";
    }

    void NetworkMsgProc(MsgNode node)
    {
        // Every reply case closes the half waiting window opened when its request was sent.
        MsgNode.E_CMD nMsgId = (MsgNode.E_CMD)(node.msgType);
        switch (nMsgId)
        {
            // Pre-improvement reply: it fills the attribute preview, combat power and prices, then
            // either marks maximum level or computes the stone needs.
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_PRE_IMPR_EQUIPMENT:
                DHUtils.CloseHalfWaitingWindow();
                HallRspForPreImproveItem rpc = new HallRspForPreImproveItem();
                DHAppManager.ProtoBufDeserialize<HallRspForPreImproveItem>(rpc, node.msg);
                DHImprovementAttrPanel.ShowAttrsEx(GetEquipment(), rpc.attr);
                //显示战力变化
                BagItemEx item = DHMain.playerFunction.EquipListFindItemById(GetEquipment().ser_id);
                ShowCombatPower(item, rpc, mCombatPowerIsChange);
                // The auto-supply cost is passed as 0 here; PreImprRspProc, called below, sets the
                // real figure.
                SetTexts(rpc.normalPrice, rpc.normalPriceType, rpc.normalSuccRate, rpc.neededStone, rpc.superSuccRate, 0);
                //强化已经达到上限
                if (rpc.msg != null && rpc.msg.code == (int)MessageID.MLC_HALL_LC_MSG_ERR_SERVER_ERROR.ERR_HALL_IMPROVE_EQUIPMENT_MAX_LV)
                {
                    // Flagging maximum level keeps both buttons disabled through
                    // UpdateImproveEqButtonStatus, and clearing the price and stone slot removes
                    // the stale cost.
                    mImprSlotCS.mIsMaxLv = true;
                    mNeededImprStonePrice = 0;
                    mImprStoneSlotCS.Clear();
                }
                else
                {
                    mNeededImprStone = rpc.imprStoneAmount;
                    PreImprRspProc(mNeededImprStone);

                    // Only inventory items get a comparison copy carrying the new attributes; for
                    // any other storage the comparison is cleared.
                    if (mImprSlotCS.mStorageType == (int)GNET.Global.CONTAINERID.eCONTAINERID_INVENTORY)
                    {	
                        BagItemEx mItem = new BagItemEx((Cmd.BagItem)mImprSlotCS.Item.m_bagItem);
                        mItem.attr = rpc.attr;
                        Messenger.Broadcast<BagItemEx, bool>("ShowImpredDiff", mItem,true);
                    }
                    else
                    {
                        Messenger.Broadcast<BagItemEx, bool> ("ShowImpredDiff", null,false);
                    }
                }
                
                // Clamped at zero so an extra reply, such as one arriving after PreImprItemEx
                // reset the count, cannot leave the count negative.
                mSendNetworkMsgCount--;
                if (mSendNetworkMsgCount < 0) {
                    mSendNetworkMsgCount = 0;
                }
                UpdateImproveEqButtonStatus();

                // The animation flag applies to a single pre-improvement reply only.
                mCombatPowerIsChange = false;
                break;

            // Improvement reply. Only the OK code counts as success; any other code, or a missing
            // message, takes the failure branch. Success does not request a new preview by itself.
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_IMPR_EQUIPMENT:
                {
                    HallRspForImproveItem rpc2 = new HallRspForImproveItem();
                    DHUtils.CloseHalfWaitingWindow();
                    DHAppManager.ProtoBufDeserialize<HallRspForImproveItem>(rpc2, node.msg);

                    //装备合成成功
                    if (rpc2.msg != null && rpc2.msg.code == (int)MessageID.MLC_HALL_LC_MSG_ERR_SERVER_ERROR.ERR_HALL_IMPROVE_EQUIPMENT_OK)
                    {
                        // Refreshes the slot icon for each returned bag item or equipped item
                        // whose strength level passes EquipmentCanUpdateByImprLv.
                        if ((rpc2.bag != null) && (rpc2.bag.item_arr != null) && (rpc2.bag.item_arr.Count > 0))
                        {
                            foreach (BagItem itemInBag in rpc2.bag.item_arr)
                            {
                                if (DHBagUtils.EquipmentCanUpdateByImprLv(itemInBag.strength_lv))
                                {
                                    mImprSlotCS.UpdateIconSet();
                                }
                            }
                        }

                        //装备位
                        if ((rpc2.player != null) && (rpc2.player.equipArr != null) && (rpc2.player.equipArr.Count > 0))
                        {
                            foreach (BagItem itemInBag in rpc2.player.equipArr)
                            {
                                if (DHBagUtils.EquipmentCanUpdateByImprLv(itemInBag.strength_lv))
                                {
                                    mImprSlotCS.UpdateIconSet();
                                }
                            }
                        }

                        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eSuperImprove);
                        mImprSlotCS.PlayImprEqAnimation();
                        // Makes the next pre-improvement reply show the combat power change with
                        // the animated effect.
                        mCombatPowerIsChange = true;

                        DHNewPrompt.AddPrompt(Localization.GetValue("240"));
                    }
                    else
                    {
                        //装备合成失败
                        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError3);
                        DHNewPrompt.AddPrompt(Localization.GetValue("241"));
                    }
                }
                break;
            // Equip reply: if the slotted item's serial id appears among the returned equipped
            // items or bag items, that item is marked in use and its icon is greyed through
            // GreyIconSet.
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_DRESS_EQ:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    HallRspForDressEq rpc3 = new HallRspForDressEq();
                    DHAppManager.ProtoBufDeserialize<HallRspForDressEq>(rpc3, node.msg);

                    if (rpc3.player != null && mImprSlotCS.GetItemSerId() > 0 && rpc3.player.equipArr != null && rpc3.player.equipArr.Count > 0) {
                        foreach (Cmd.BagItem itemtemp in rpc3.player.equipArr) {
                            if (itemtemp.ser_id == mImprSlotCS.GetItemSerId()) {
                                DHMain.playerFunction.EquipListItemMarkToInUsed (itemtemp.ser_id);
                                Messenger.Broadcast<long, bool>("GreyIconSet", itemtemp.ser_id, true);//该装备已被使用
                                break;
                            }
                        }
                    }
                    if (rpc3.bag != null && rpc3.bag.item_arr != null && rpc3.bag.item_arr.Count > 0) {
                        foreach (Cmd.BagItem itemtemp in rpc3.bag.item_arr) {
                            if (itemtemp.ser_id == mImprSlotCS.GetItemSerId()) {
                                DHMain.playerFunction.BagListItemMarkToInUsed (itemtemp.ser_id);
                                Messenger.Broadcast<long, bool>("GreyIconSet", itemtemp.ser_id, true);//该装备已被使用
                                break;
                            }
                        }
                    }
                }
                break;

            // Buy reply: a non-empty bag recomputes the stone shortfall from the stored
            // mNeededImprStone. For errors, store-not-found shows the server's text, and any other
            // code is looked up as a localization key.
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_BUY:
                HallRspForBuy cmdObj = new HallRspForBuy();
                DHAppManager.ProtoBufDeserialize<HallRspForBuy>(cmdObj, node.msg);
                DHUtils.CloseHalfWaitingWindow();

                if ((cmdObj.bag != null) && (cmdObj.bag.item_arr != null) && (cmdObj.bag.item_arr.Count > 0))
                {
                    PreImprRspProc(mNeededImprStone);
                }
                else if (cmdObj.msg.code == (int)MessageID.MLC_HALL_LC_MSG_ERR_SERVER_ERROR.ERR_STORE_CANT_FIND_ITEM)
                {    
                    DHUtils.OpenPopupWindow(cmdObj.msg.msg);
                }
                else
                {
                    DHUtils.OpenPopupWindow(Localization.instance.Get(cmdObj.msg.code.ToString()));
                }
                break;


            default:

                break;
        }
    }
}
