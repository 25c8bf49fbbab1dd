/*
 * Runs an attribute-reroll window for one item slot and talks to the server in three steps. A
 * pre-clean request returns the prices and the current attribute string. A clean request sends the
 * locked attributes and returns new values. A save request follows. The static mSelf is set in
 * Awake and cleared in OnDestroy, so static entry points such as PreCleanAttrItemEx and
 * SetCleanAttrSlotEx reach the live window, or do nothing without one. Replies arrive through the
 * Messenger "Network" listener, which is registered only while the window is enabled. The fields
 * mPrices, mMaxAttr and mHaveCleanValues carry state between replies and decide the shown prices
 * and which buttons are usable.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Cmd;


public class DHCleanAttrWindow : MonoBehaviour {

    public DHCleanAttrPanel attrPanel;
    public DHCleanAttrSlot mCleanSlot;

    public GameObject mCleanAttrBtn;
    public GameObject mCleanAttrSaveBtn;

    public UISprite mMoneySprite;
    /// <summary>
    /// These hold the last text sent to mPriceShowCs: mMoneyLabel for gold or crystal, mStoneLabel
    /// for stone.
    /// </summary>
    public string mMoneyLabel;
    public string mStoneLabel;
    public DHPriceShow mPriceShowCs;

    /// <summary>
    /// Set by a successful clean reply and cleared by a save reply, ClearAll or PreCleanAttrItemEx;
    /// the save button is usable only while it is true.
    /// </summary>
    bool mHaveCleanValues = false;

    /// <summary>
    /// Filled only from the pre-clean response, and emptied in ClearAll and before each pre-clean
    /// response fills it.
    /// </summary>
    private List<Price> mPrices = new List<Price>();
    /// <summary>
    /// Attribute string from the last successful pre-clean reply, shown next to the new values
    /// after a clean.
    /// </summary>
    private string mMaxAttr = System.String.Empty;

    // for singleton
    private static DHCleanAttrWindow mSelf = null;
    public static DHCleanAttrWindow Self {
        get {
            return mSelf;
        }
    }

    // Use this for initialization
    void Awake() {
        // Assigned in Awake so static calls work before Start runs; a later window replaces it.
        mSelf = this;
    }

    void Start() {

        DHUtils.SetUIButtonMessageCB(this.gameObject, mCleanAttrBtn, "DoCleanAttr");
        DHUtils.SetButtonSoundName(mCleanAttrBtn, "click1");

        DHUtils.SetUIButtonMessageCB(this.gameObject, mCleanAttrSaveBtn, "DoSaveCleanAttr");
        DHUtils.SetButtonSoundName(mCleanAttrSaveBtn, "click1");

        UpdateButtonStatus();
    }

    // Update is called once per frame
    void Update() {

    }

    void OnEnable() {
        // These listeners are removed in OnDisable, so a disabled window ignores both network
        // replies and ClearImprAllTexts broadcasts.
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.AddListener("ClearImprAllTexts", this.TryUpdatePreItem);

        UpdateButtonStatus();
        // Each enable starts from an empty slot, no cached prices and no clean values.
        ClearAll();

        mPriceShowCs.Clear();
    }

    void OnDisable() {
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.RemoveListener("ClearImprAllTexts", this.TryUpdatePreItem);
    }

    void OnDestroy() {
        mSelf = null;
    }

    void UpdateButtonStatus() {
        // Clean needs an item in the slot; save also needs values from a successful clean.
        DHUtils.SetUIImageButtonUsable(mCleanAttrBtn, !mCleanSlot.IsEmpty());

        DHUtils.SetUIImageButtonUsable(mCleanAttrSaveBtn, !mCleanSlot.IsEmpty() && mHaveCleanValues);

        UpdatePrice();
    }

    public void UpdatePrice() {
        if (mCleanSlot.IsEmpty()) {
            ClearPrice();
            mPriceShowCs.Clear();
            return;
        }


        long playerMoney = 0;

        // The lock price is added to a cached price only when the two price types match.
        Price lockPrice = attrPanel.CalculateLockPrice();

        for (int i = 0; mPrices != null && i < mPrices.Count; i++) {
            Price price = mPrices[i];

            // Worked example: price {type 0, 100}, lock {type 0, 50}, gold 120. The total 150
            // exceeds 120, so the label becomes "[ff0000]150", the red color tag. If the lock were
            // type 1, only 100 would be compared and the label would be "100".
            switch (price.priceType) {
                case 0:
                    playerMoney = DHPlayer.GetGoldAmount();

                    // A zero price hides this currency instead of showing 0.
                    if (price.price == 0) {
                        mPriceShowCs.HideGold();
                    }
                    else {
                        if (lockPrice != null && lockPrice.priceType == 0) {
                            if (lockPrice.price + price.price > playerMoney) {
                                mMoneyLabel = "[ff0000]" + (lockPrice.price + price.price).ToString();
                            }
                            else {
                                mMoneyLabel = (lockPrice.price + price.price).ToString();
                            }
                        }
                        else {
                            if (price.price > playerMoney) {
                                mMoneyLabel = "[ff0000]" + price.price.ToString();
                            }
                            else {
                                mMoneyLabel = price.price.ToString();
                            }
                        }
                        mPriceShowCs.SetGold(mMoneyLabel);
                    }
                    break;
                case 1:
                    // The crystal check counts bound and unbound crystals together.
                    playerMoney = DHPlayer.GetCrystalAmount() + DHPlayer.GetBoundCrystalAmount();

                    if (price.price == 0) {
                        mPriceShowCs.HideCrystal();
                    }
                    else {
                        if (lockPrice != null && lockPrice.priceType == 1) {
                            if (lockPrice.price + price.price > playerMoney) {
                                mMoneyLabel = "[ff0000]" + (lockPrice.price + price.price).ToString();
                            }
                            else {
                                mMoneyLabel = (lockPrice.price + price.price).ToString();
                            }
                        }
                        else {
                            if (price.price > playerMoney) {
                                mMoneyLabel = "[ff0000]" + price.price.ToString();
                            }
                            else {
                                mMoneyLabel = price.price.ToString();
                            }
                        }
                        mPriceShowCs.SetCrystal(mMoneyLabel);
                    }
                    break;
                case 2:
                    playerMoney = DHPlayer.GetStoneAmount();

                    if (price.price == 0) {
                        mPriceShowCs.HideStone();
                    }
                    else {
                        if (lockPrice != null && lockPrice.priceType == 2) {
                            if (lockPrice.price + price.price > playerMoney) {
                                mStoneLabel = "[ff0000]" + (lockPrice.price + price.price).ToString();
                            }
                            else {
                                mStoneLabel = (lockPrice.price + price.price).ToString();
                            }
                        }
                        else {
                            if (price.price > playerMoney) {
                                mStoneLabel = "[ff0000]" + price.price.ToString();
                            }
                            else {
                                mStoneLabel = price.price.ToString();
                            }
                        }
                        mPriceShowCs.SetStone(mStoneLabel);
                    }
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Resets everything, including the slot and cached prices. ClearPrice, by contrast, keeps the
    /// slot and mPrices and only clears the panel and the price display.
    /// </summary>
    void ClearAll() {
        mCleanSlot.Clear();

        ClearPrice();

        mHaveCleanValues = false;

        mMaxAttr = System.String.Empty;

        attrPanel.Clear();

        mPrices.Clear();
    }

    void ClearPrice() {
        attrPanel.Clear();
        mPriceShowCs.Clear();
    }


    /// <summary>
    /// On a ClearImprAllTexts broadcast, the shown prices are cleared and a fresh pre-clean request
    /// is sent for the current item.
    /// </summary>
    private void TryUpdatePreItem() {
        this.ClearPrice();

        PreCleanAttrItemEx();
        
    }


    void PreCleanAttrItem() {
        if (!mCleanSlot.IsEmpty()) {

            // The reply is handled in NetworkMsgProc. The button refresh below runs at once, still
            // using the cached prices.
            DHBagNetworkUtils.PreCleanAttrItem(mCleanSlot.Item.m_bagItem.ser_id,mCleanSlot.mStorageType);
        }

        UpdateButtonStatus();
    }


    System.Collections.IEnumerator IETest() {
        yield return null;

        DHCleanAttrPanel.ShowAttrsEx(mCleanSlot.Item.m_bagItem, System.String.Empty, mCleanSlot.Item.m_bagItem.attr);
    }

    /// <summary>
    /// Clean values and mMaxAttr are reset before the request, so save stays disabled until a new
    /// clean succeeds.
    /// </summary>
    public static void PreCleanAttrItemEx() {
        if (mSelf != null) {
            mSelf.mHaveCleanValues = false;
            mSelf.mMaxAttr = System.String.Empty;
            mSelf.PreCleanAttrItem();
        }
    }

    public void GenSalvageSlot(DHUIItemSlot slot, bool isCustom = false) {
        // The replace call reports whether the slot changed. Only a change clears the shown
        // prices; mPrices keeps its old entries until the next pre-clean reply.
        bool changed = isCustom ? mCleanSlot.CustomReplace(slot) : mCleanSlot.Replace(slot);
        if (changed) {
            ClearPrice();
        }
    }

    void SetSlot(DHUIItemSlot slot, bool isCustom = false) {
        GenSalvageSlot(slot, isCustom);
    }

    public static void SetCleanAttrSlotEx(DHUIItemSlot srcSlot, bool isCustom = false) {
        if (mSelf != null) {
            mSelf.SetSlot(srcSlot, isCustom);
        }
    }

    void DoCleanAttrConfim(bool withoutSave = false) {
        if (mCleanSlot.IsEmpty()) {
            return;
        }

        Price lockPrice = attrPanel.CalculateLockPrice();

        // Each price type is checked on its own, with the lock price added to the matching type.
        // The first currency that falls short opens a tip and stops the clean.
        for (int i = 0; mPrices != null && i < mPrices.Count; i++) {
            Price price = mPrices[i];

            long cost = price.price;
            if (lockPrice != null && lockPrice.priceType == price.priceType) {
                cost += lockPrice.price;
            }

            if (DHBagUtils.OpenGoldNotEnoughTip(cost, price.priceType)) {
                return;
            }
        }

        // When mIsPerfectCleanID is 1, a query window is opened instead of cleaning. It is given
        // DoSaveCleanAttr by name and DoCleanAttrWithoutSave as a callback. That callback comes
        // back here with withoutSave true, which skips this prompt.
        if (!withoutSave && attrPanel.mIsPerfectCleanID == 1) {
            DHUtils.OpenQueryWindow(this.gameObject, "DoSaveCleanAttr", System.String.Empty, Localization.GetValue("CLEAN_ATTR_Clean_WithoutSave"), false, DoCleanAttrWithoutSave);

            // The new QueryWindow is found by type so its buttons can be relabeled; if none is
            // found, the default labels stay.
            UnityEngine.Object queryWindow = UnityEngine.Object.FindObjectOfType(typeof(QueryWindow));
            QueryWindow qw = (queryWindow != null) ? (QueryWindow)queryWindow : null;

            if (qw != null) {
                UILabel btnLabel = qw.m_confirmBtn2.GetComponentInChildren<UILabel>();
                if (btnLabel != null) {
                    btnLabel.text = Localization.GetValue("CLEAN_ATTR_SAVE");
                }

                btnLabel = qw.m_cancelBtn.GetComponentInChildren<UILabel>();
                if (btnLabel != null) {
                    btnLabel.text = Localization.GetValue("CLEAN_ATTR");
                }
            }

            return;
        }
        
        // The waiting window is closed by NetworkMsgProc when the clean reply arrives.
        DHUtils.OpenHalfWaitingWindow(System.String.Empty);

        HallCleanAttrItem packet = new HallCleanAttrItem();
        packet.fromSerId=mCleanSlot.Item.m_bagItem.ser_id;
        packet.from = mCleanSlot.mStorageType;
        packet.lockAttr.AddRange(attrPanel.GetLockedAttr());

        DHMain.App.SendNetworkMsg<HallCleanAttrItem>(MsgNode.E_CMD.E_LC_MSG_HALL_CLEAN_ATTR_ITEM, packet);
    }

    void DoCleanAttr() {
        DoCleanAttrConfim();
    }

    void DoCleanAttrWithoutSave() {
        DoCleanAttrConfim(true);
    }

    void DoSaveCleanAttr() {
        if (mCleanSlot.IsEmpty()) {
            return;
        }

        DHUtils.OpenHalfWaitingWindow(System.String.Empty);

        HallSaveCleanAttr packet = new HallSaveCleanAttr();
        packet.fromSerId = mCleanSlot.Item.m_bagItem.ser_id;
        packet.from = mCleanSlot.mStorageType;

        DHMain.App.SendNetworkMsg<HallSaveCleanAttr>(MsgNode.E_CMD.E_LC_MSG_HALL_SAVE_CLEAN_ATTR_ITEM, packet);
    }

    void NetworkMsgProc(MsgNode node) {
        switch ((MsgNode.E_CMD)node.msgType) {
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_PRE_CLEAN_ATTR_ITEM: {
                DHUtils.CloseHalfWaitingWindow();

                HallRspForPreCleanAttrItem rsp = new HallRspForPreCleanAttrItem();

                DHAppManager.ProtoBufDeserialize<HallRspForPreCleanAttrItem>(rsp, node.msg);
                if (rsp == null) {
                    return;
                }

                // Code 501 is the success code in all three replies handled here.
                if (rsp.msg != null && rsp.msg.code == 501) {
                    attrPanel.lockPrice = rsp.lockPrice;

                    // The list is emptied first, so prices from an earlier pre-clean reply do not
                    // stay in it.
                    mPrices.Clear();
                    mPrices.AddRange(rsp.price);
                    mMaxAttr = rsp.attr;

                    DHCleanAttrPanel.ShowAttrsEx(mCleanSlot.Item.m_bagItem, System.String.Empty, rsp.attr);

                    UpdateButtonStatus();
                }
                else if (rsp.msg != null) {
                    DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError3);

                    
                    // Code 967 ungreys the item icon through GreyIconSet, empties the whole window
                    // and shows the server's text. Codes 238 and 239 use a "_CLEAN" key such as
                    // "238_CLEAN", and other codes use the code itself as the key.
                    if (rsp.msg.code == 967)
                    {
                        
                        Messenger.Broadcast<long,bool>("GreyIconSet", mCleanSlot.GetItemSerId(), false);
                        ClearAll();

                        DHNewPrompt.AddPrompt(rsp.msg.msg);
                    }
                    else
                    {
                        DHNewPrompt.AddPrompt(Localization.GetValue((rsp.msg.code == 238 || rsp.msg.code == 239) ? rsp.msg.code + "_CLEAN" : rsp.msg.code.ToString()));
                    }
                }

                break;
            }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_CLEAN_ATTR_ITEM: {
                DHUtils.CloseHalfWaitingWindow();

                HallRspForCleanAttrItem rsp = new HallRspForCleanAttrItem();

                DHAppManager.ProtoBufDeserialize<HallRspForCleanAttrItem>(rsp, node.msg);
                // On success, the new attributes are shown against mMaxAttr and the save button
                // becomes usable.
                if (rsp.msg.code == 501) {
                    mHaveCleanValues = true;
                    DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eSuperImprove);

                    mCleanSlot.PlayImprEqAnimation();

                    DHCleanAttrPanel.ShowAttrsEx(mCleanSlot.Item.m_bagItem, rsp.attr, mMaxAttr);

                    DHNewPrompt.AddPrompt(Localization.GetValue(rsp.msg.code.ToString()));
                    UpdateButtonStatus();
                }
                else {
                    DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError3);
                    DHNewPrompt.AddPrompt(Localization.GetValue((rsp.msg.code == 238 || rsp.msg.code == 239) ? rsp.msg.code + "_CLEAN" : rsp.msg.code.ToString()));
                }

                break;
            }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_SAVE_CLEAN_ATTR_ITEM: {
                DHUtils.CloseHalfWaitingWindow();

                HallRspForSaveCleanAttr rsp = new HallRspForSaveCleanAttr();

                DHAppManager.ProtoBufDeserialize<HallRspForSaveCleanAttr>(rsp, node.msg);
                if (rsp.msg.code == 501) {
                    mHaveCleanValues = false;

                    // The serial id is read before the Clear below empties the slot; the coroutine
                    // then puts the saved item back a frame later.
                    StartCoroutine(IEDelayRefreshSaveItem(mCleanSlot.Item.m_bagItem.ser_id));

                    mCleanSlot.Clear();

                    UpdateButtonStatus();
                }
                else {
                    DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError3);
                    DHNewPrompt.AddPrompt(Localization.GetValue((rsp.msg.code == 238 || rsp.msg.code == 239) ? rsp.msg.code + "_CLEAN" : rsp.msg.code.ToString()));
                }

                break;
            }
        }
    }

    /// <summary>
    /// Waits one frame, then looks the item up by serial id, first in the bag panel and then in the
    /// equipment panel. The item is put back with a custom replace, which clears the shown prices
    /// only if the slot changed.
    /// </summary>
    private IEnumerator IEDelayRefreshSaveItem(long serId) {
        yield return null;

        DHUIItemSlot bagSlot = DHUIBagPanel.mStaBagPanelSelf != null ? DHUIBagPanel.mStaBagPanelSelf.FindBagItemBySerId(serId) : null;
        if (bagSlot == null) {
            bagSlot = DHBagWindowCharPanel.mStaCharPanelSelf.FindEquipItemBySerId(serId);
        }

        if (bagSlot != null) {
            SetCleanAttrSlotEx(bagSlot, true);
        }
    }

}
