/*
 * Manages a refining screen with a fixed set of slots. Items enter the slots one at a time or in a
 * quality-filtered batch. For each change, the window asks the server what refining the slot
 * contents would cost and shows the price and stone yield from the reply. It sends the refine
 * request when the button is pressed. The single live instance is kept in the static mSelf, so the
 * static helpers do nothing while no window exists. mSendNetworkMsgCount keeps the button disabled
 * while a cost reply is pending, and batch puts hold back per-item cost requests and send one
 * request a frame later.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHRefiningWindow:MonoBehaviour {
    public Transform rootSlot;
    public DHRefiningSlot[] mSlots;
    public GameObject mRefinBtn;
    public UILabel mPriceLabel;
    public UISprite mPriceSprite;
    public UILabel mFinalAmountLabel;
    public UISprite mFinalPriceSprite;
    public UICheckbox[] checks;    //0为白绿蓝，1为紫橙

    private static DHRefiningWindow mSelf = null;    //静态成员

    /// <summary>
    /// Only PreRefiningItem raises this counter, and PreRefiningItemEx zeroes it just before
    /// calling PreRefiningItem, so in this code it is only ever 0 or 1.
    /// </summary>
    private int mSendNetworkMsgCount = 0; //发送了多少个消息，收到了回复都为0才允许他进行操作
    /// <summary>
    /// While true, PreRefiningItem sends no cost request and only refreshes the button;
    /// SetRefinSlotEx sets it and IEDelayRefreshPreItem clears it.
    /// </summary>
    private bool mIsIgnorePreRefinning = false;

    /// <summary>
    /// Price and currency type from the last successful cost reply; OnRefining passes them to
    /// DHBagUtils.OpenGoldNotEnoughTip, and they are 0 until a reply arrives.
    /// </summary>
    private int mPriceValue = 0;

    private int mPriceType = 0;

    /// <summary>
    /// Slot held while the confirmation dialog is open; it is static because OpenConfimPutImpr is
    /// static.
    /// </summary>
    private static DHUIItemSlot cachedNeedConfimPutImpr = null;

    public static DHRefiningWindow Self
    {
        get
        {
            return mSelf;
        }
    }

    void OnEnable() {
        Clear();

        mSendNetworkMsgCount = 0;

        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.AddListener("ClearImprAllTexts", TryUpdatePreItem);
        UpdateButtonStatus();

        var noCheck = true;
        for (int i = 0; i < checks.Length; ++i) {
            checks[i].onStateChangeWithObj += this.OnQuickCheckboxChanged;
            // PlayerPrefs holds 1 for checked and -1 for unchecked, and GetInt gives 0 for a key
            // never written. noCheck therefore stays true only when no box has a saved value, and
            // then the first two boxes default to checked, which needs at least two checkboxes.
            int n = PlayerPrefs.GetInt("CHECKBOX_QUICK_REFIN_" + i);
            if (n == 1 || n == -1) {
                noCheck = false;
            }
            checks[i].isChecked = n > 0;
        }

        if (noCheck) {
            checks[0].isChecked = true;
            checks[1].isChecked = true;
        }
      
    }

    void OnDisable() {
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.RemoveListener("ClearImprAllTexts", TryUpdatePreItem);
        ClearSlots();

        for (int i = 0; i < checks.Length; ++i) {
            checks[i].onStateChangeWithObj -= this.OnQuickCheckboxChanged;
        }
    }

    void Awake() {
        mSelf = this;
        // The true argument includes inactive children, so slots hidden at startup are still
        // collected.
        mSlots = this.rootSlot.GetComponentsInChildren<DHRefiningSlot>(true);
    }

    void OnDestroy() {
        mSelf = null;
    }

    void Start() {
        DHUtils.SetUIButtonMessageCB(this.gameObject, mRefinBtn, "OnRefining");
        DHUtils.SetButtonSoundName(mRefinBtn, "click1");
        UpdateButtonStatus();
        mFinalPriceSprite.spriteName = "little_stone_icon";
    }

    void OnQuickCheckboxChanged(GameObject go, bool isChecked) {
        for (int i = 0; i != checks.Length; ++i) {
            // Every checkbox is saved, not only the one that changed; storing -1 rather than 0
            // lets OnEnable tell a saved "off" from a key that was never set.
            PlayerPrefs.SetInt("CHECKBOX_QUICK_REFIN_" + i, checks[i].isChecked ? 1 : -1);
        }
    }

    //清除Slot里的物品
    void ClearSlots() {
        for (int i = 0; mSlots != null && i < mSlots.Length; ++i) {
            mSlots[i].Clear();
        }
    }

    //重置
    void Clear() {
        ClearSlots();
        ClearPrice();
    }

    void ClearPrice() {
        mPriceSprite.spriteName = "gold_icon";
        mPriceLabel.gameObject.SetActive(false);
        mFinalPriceSprite.gameObject.SetActive(false);
        mPriceSprite.gameObject.SetActive(false);
        mFinalAmountLabel.gameObject.SetActive(false);
        mPriceLabel.text = "0";
        mFinalAmountLabel.text = "0";
    }

    /// <summary>
    /// Runs on the "ClearImprAllTexts" message: hides the old price, then requests a fresh cost for
    /// the current slot contents.
    /// </summary>
    void TryUpdatePreItem() {
        ClearPrice();
        PreRefiningItemEx();
    }

    //检测一下是不是有物品可以熔炼
    bool CheckIfContainItem() {
        for (int i = 0; mSlots != null && i < mSlots.Length; ++i) {
            if (mSlots[i].IsEmpty() == false) {
                return true;
            }
        }
        return false;
    }

    //寻找一个空位
    DHRefiningSlot FindEmptySlot() {
        for (int i = 0; mSlots != null && i < mSlots.Length; ++i) {
            if (mSlots[i].IsEmpty()) {
                return mSlots[i];
            }
        }
        return null;
    }

    int GetEmptySlotCount() {
        int ret = 0;
        for (int i = 0; mSlots != null && i < mSlots.Length; ++i) {
            if (mSlots[i].IsEmpty()) {
                ++ret;
            }
        }
        return ret;
    }

    //检测是否该物品已经放进容器
    bool ItemIsExist(BagItemEx item) {
        for (int i = 0; mSlots != null && i < mSlots.Length; ++i) {
            // Items are matched by server id (ser_id), so a bag item already in any slot is
            // reported as present.
            if (mSlots[i].IsEmpty() == false && mSlots[i].Item.m_bagItem.ser_id == item.ser_id) {
                return true;
            }
        }
        return false;
    }

    bool ItemIsExist(DHUIItemSlot slot) {
        if (slot == null || slot.Item == null) {
            return false;
        }
        return ItemIsExist(slot.Item.m_bagItem);
    }

    public static bool ItemIsExistEx(DHUIItemSlot slot) {
        if (mSelf != null) {
            return mSelf.ItemIsExist(slot);
        }
        return false;
    }

    List<long> getExistSerIds() {
        List<long> ret = new List<long>();
        for (int i = 0; mSlots != null && i < mSlots.Length; ++i) {
            if (mSlots[i].IsEmpty() == false) {
                ret.Add(mSlots[i].Item.m_bagItem.ser_id);
            }
        }
        return ret;
    }

    //检测是否可以熔炼，按钮状态
    void UpdateButtonStatus() {
        // The button is unusable when all slots are empty or a cost reply is still outstanding.
        if (CheckIfContainItem() == false || mSendNetworkMsgCount > 0) {
            DHUtils.SetUIImageButtonUsable(mRefinBtn, false);
        }
        else {
            DHUtils.SetUIImageButtonUsable(mRefinBtn, true);
        }
    }

    //请求熔炼
    void OnRefining() {
        if (CheckIfContainItem() == false || mSendNetworkMsgCount > 0) {
            return;
        }

		// Refining goes ahead only when the tip call returns false; it is given the price and
		// currency type from the latest cost reply.
		if (!DHBagUtils.OpenGoldNotEnoughTip( mPriceValue, mPriceType)) {
			List<long> serIdArr = getExistSerIds ();
			DHBagNetworkUtils.DoRefin (serIdArr);
		}
    }

    //获取熔炼所需花费
    void PreRefiningItem() {
        if (!mIsIgnorePreRefinning) {
            List<long> serIdArr = getExistSerIds();
            // With all slots empty nothing is sent, and the method returns before the button
            // refresh.
            if (serIdArr == null || serIdArr.Count <= 0) {
                return;
            }
            DHBagNetworkUtils.PreRefiningItems(serIdArr);
            ++mSendNetworkMsgCount;
        }
        UpdateButtonStatus();
    }

    public static void PreRefiningItemEx() {
        if (mSelf != null) {
            // Zeroing first drops the count of any unanswered request, so only the newest request
            // holds the button disabled.
            mSelf.mSendNetworkMsgCount = 0;
            mSelf.PreRefiningItem();
        }
    }

    public void GenSalvageSlot(DHUIItemSlot slot, bool isCustom = false) {
        DHRefiningSlot target = FindEmptySlot();
        if (target == null) {
            DHNewPrompt.AddPrompt(Localization.GetValue("Refining_Tip_No_Slot"));
            return;
        }
        bool ret;
        if (isCustom) {
            ret = target.CustomReplace(slot);
        } else {
            ret = target.Replace(slot);
        }
        // A changed slot makes the shown price stale, so the price stays hidden until the next
        // cost reply.
        if (ret) {
            ClearPrice();
        }
    }

    void SetRefinSlot(DHUIItemSlot slot, bool isCustom = false) {
        GenSalvageSlot(slot, isCustom);
    }

    public static void SetRefinSlotEx(DHUIItemSlot srcSlot, bool ignorePreItem = false) {
        if (mSelf != null) {
            // An item that IsPowerItemForRefining flags goes through a confirmation dialog unless
            // ignorePreItem is set. ignorePreItem also selects CustomReplace and holds back the
            // cost request.
            if (!ignorePreItem && DHBagUtils.IsPowerItemForRefining(srcSlot)) {
                OpenConfimPutImpr(srcSlot);
            } else {
                mSelf.mIsIgnorePreRefinning = ignorePreItem;
                mSelf.SetRefinSlot(srcSlot, ignorePreItem);
            }
        }
    }

    public void QuickPutOn(List<long> ids) {
        if (mSelf != null) {
            for (int i = 0; i < ids.Count; ++i) {
                // Ids with no matching bag item are skipped. If there are more ids than empty
                // slots, each extra item shows the no-slot prompt in GenSalvageSlot.
                var p = DHUIBagPanel.mStaBagPanelSelf.FindBagItemBySerId(ids[i]);
                if (p != null) {
                    SetRefinSlotEx(p, true);
                }
            }

            // Waits one frame, then clears the hold flag and sends a single cost request covering
            // all filled slots.
            StartCoroutine(IEDelayRefreshPreItem());
        }
    }

    System.Collections.IEnumerator IEDelayRefreshPreItem() {
        yield return null;
        mIsIgnorePreRefinning = false;
        PreRefiningItemEx();
    }

    public static void OpenConfimPutImpr(DHUIItemSlot slot) {
        cachedNeedConfimPutImpr = slot;
        // The query window is pointed at this object with the method name "ConfimPutIntoImpr", the
        // method below that places the cached slot.
        DHUtils.OpenQueryWindow(Self.gameObject, "ConfimPutIntoImpr", string.Empty, Localization.GetValue("Refining_Confim_PutIn"), false);
    }

    void ConfimPutIntoImpr() {
        if (cachedNeedConfimPutImpr != null) {
            // Places the cached slot with isCustom true, as the ignorePreItem path of
            // SetRefinSlotEx does, and closes the dialog in every case.
            SetRefinSlot(cachedNeedConfimPutImpr, true);
        }
        DHUtils.CloseQueryWindow();
    }

    void OnConfimQuickPut() {
        int v = GetEmptySlotCount();
        if (v == 0) {
            DHNewPrompt.AddPrompt(Localization.GetValue("Refining_Tip_No_Slot"));
            return;
        }
        List<long> serIds = new List<long>();
        for (int i = 0; i < checks.Length; ++i) {
            if (checks[i].isChecked == false) {
                continue;
            }
            // Checkbox i selects bag equipment of quality i+1 (checks[0] → 1, checks[1] → 2). An
            // id found for more than one quality is added only once.
            var l = DHUIBagPanel.mStaBagPanelSelf.BagListFindEQSerIdsByQuality(i + 1);
            if (l != null && l.Count > 0) {
                for (int j = 0; j < l.Count; ++j) {
                    if (!serIds.Contains(l[j])) {
                        serIds.Add(l[j]);
                    }
                }
            }
        }
        this.QuickPutOn(serIds);
    }

    //处理网络回复消息
    void NetworkMsgProc(MsgNode node) {
        MsgNode.E_CMD code = (MsgNode.E_CMD)node.msgType;
        switch (code) {
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_PRE_REFINING_ITEMS_5992:
                DHUtils.CloseHalfWaitingWindow();
                Cmd.HallRspPreRefiningItem hrpifi = new Cmd.HallRspPreRefiningItem();
                DHAppManager.ProtoBufDeserialize<Cmd.HallRspPreRefiningItem>(hrpifi, node.msg);

                // Clamped at 0 because PreRefiningItemEx may have zeroed the counter before this
                // reply arrived.
                --mSendNetworkMsgCount;
                if (mSendNetworkMsgCount < 0) {
                    mSendNetworkMsgCount = 0;
                }

                // Code 159 is treated as success: the price and stone yield are shown, and the
                // price gets red colour markup when it exceeds the player's gold.
                if (hrpifi.msg.code == 159) {
                    mPriceLabel.gameObject.SetActive(true);
                    mFinalPriceSprite.gameObject.SetActive(true);
                    mPriceSprite.gameObject.SetActive(true);
                    mFinalAmountLabel.gameObject.SetActive(true);
                    mFinalAmountLabel.text = hrpifi.stone.ToString();
                    if (hrpifi.price > DHPlayer.GetGoldAmount()) {
                        mPriceLabel.text = "[ff0000]" + hrpifi.price.ToString();
                    }
                    else {
                        mPriceLabel.text = hrpifi.price.ToString();
                    }
                    // priceType 0 shows the gold icon; any other value shows the crystal sprite.
                    mPriceSprite.spriteName = (hrpifi.priceType == 0 ? "gold_icon" : "bound_little_crystal");
                    mPriceValue = hrpifi.price;
                    mPriceType = hrpifi.priceType;
                    UpdateButtonStatus();
                }
                else {
                    DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError3);
                    // Other codes are looked up as localization keys, e.g. code 42 → key "42".
                    DHNewPrompt.AddPrompt(Localization.GetValue("" + hrpifi.msg.code));
                }
                break;

            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_REFINING_ITEMS_5994:
                Cmd.HallRspRefiningItem hrri = new Cmd.HallRspRefiningItem();
                DHUtils.CloseHalfWaitingWindow();
                DHAppManager.ProtoBufDeserialize<Cmd.HallRspRefiningItem>(hrri, node.msg);
                // On code 160 the slots and price are cleared, so the button stays unusable until
                // new items are placed.
                if (hrri.msg != null && hrri.msg.code == 160) {
                    Clear();
                    DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eSalvageSucc);
                    DHNewPrompt.AddPrompt(Localization.GetValue("" + hrri.msg.code));
                    UpdateButtonStatus();
                }
                else {
                    DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError3);
                    DHNewPrompt.AddPrompt(Localization.GetValue("" + hrri.msg.code));
                }
                break;

            default:
                break;
        }

    }

}
