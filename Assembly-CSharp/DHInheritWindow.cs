/*
 * Runs the inherit window: it holds a source and a target slot, requests a server preview whenever
 * either is filled, shows the projected attributes and cost, and sends the inherit request from
 * its button. Slots call PreFromItemEx or PreToItemEx after accepting an item; these reset
 * mSendNetworkMsgCount and call PreInheritItems, which sends a preview only for a strengthened
 * source and an unstrengthened target and counts it. NetworkMsgProc handles preview and inherit
 * replies, decrementing the count and updating the price and button. UpdateButtonStatus enables
 * the button only when both slots are filled, no preview is pending and CheckAllSlotRight accepts
 * the pair.
 */
using System;
using Cmd;
using UnityEngine;
using DH;
using DHScripts;

public class DHInheritWindow : MonoBehaviour
{
    public DHInheritSlotItem fromSlot = null;
    public DHInheritSlotItem toSlot = null;

    public GameObject mTipFrom = null;
    public GameObject mTipTo = null;

    public GameObject mInheritButton = null;

    public UISprite mMoneySprite = null;
    /// <summary>
    /// Scratch text for the currency row, overwritten by each SetPrice call.
    /// </summary>
    public String mMoneyLabel = null;

    public DHPriceShow mPriceShow = null;

    /// <summary>
    /// Strengthen level from the last successful preview; zero keeps the button disabled and makes
    /// SetPrice store a zero cost.
    /// </summary>
    private int maybeInheritLevel = 0;
    private int price = 0;
    private int priceType = 0;
    private long mstonenumber = 0;

    /// <summary>
    /// Previews sent but not yet answered; any positive value disables the button. Example: a send
    /// raises it to 1, a successful reply drops it to 0, and UpdateButtonStatus can then enable the
    /// button.
    /// </summary>
    private int mSendNetworkMsgCount = 0;

    static DHInheritWindow mSelf = null;
    public static DHInheritWindow Self
    {
        get
        {
            return mSelf;
        }
    }

    void Awake()
    {
        mSelf = this;
    }

    void Start()
    {
        // The button's click message is routed by name to the private DoInherit.
        DHUtils.SetUIButtonMessageCB(this.gameObject, mInheritButton, "DoInherit");
        DHUtils.SetButtonSoundName(mInheritButton, "click1");
        mPriceShow.Clear();
        UpdateButtonStatus();
    }

    void Update()
    {
    }

    void OnEnable()
    {
        // The pending count and level are reset on each enable, so a reopened window starts with
        // the button disabled.
        mSendNetworkMsgCount = 0;
        Messenger.AddListener<MsgNode>("Network",NetworkMsgProc);
        // The ClearImprAllTexts broadcast clears the price and refreshes the button.
        Messenger.AddListener("ClearImprAllTexts",ClearAll);
        maybeInheritLevel = 0;
        mPriceShow.Clear();
        UpdateButtonStatus();
    }

    void OnDisable()
    {
        Messenger.RemoveListener<MsgNode>("Network",NetworkMsgProc);
        Messenger.RemoveListener("ClearImprAllTexts",ClearAll);
        mPriceShow.Clear();
        fromSlot.Clear();
        toSlot.Clear();
    }

    void OnDestroy()
    {
        mSelf = null;
    }

    /// <summary>
    /// Tips guide the next step: the source tip while the source is empty, the target tip while
    /// only the target is empty, and neither once both are filled.
    /// </summary>
    void UpdateButtonStatus()
    {
        if (fromSlot.IsEmpty() || toSlot.IsEmpty() || mSendNetworkMsgCount > 0 || !CheckAllSlotRight())
        {
            DHUtils.SetUIImageButtonUsable(mInheritButton, false);
        }
        else
        {
            DHUtils.SetUIImageButtonUsable(mInheritButton, true);
        }

        //update help tips
        if (fromSlot.IsEmpty())
        {
            mTipFrom.SetActive(true);
            mTipTo.SetActive(false);
        }
        else if (toSlot.IsEmpty())
        {
            mTipFrom.SetActive(false);
            mTipTo.SetActive(true);
        }
        else
        {
            mTipFrom.SetActive(false);
            mTipTo.SetActive(false);
        }
    }

    /// <summary>
    /// Repeats the pair rules that Replace enforces and also demands a nonzero preview level;
    /// UpdateButtonStatus uses it for the button.
    /// </summary>
    bool CheckAllSlotRight()
    {
        if (maybeInheritLevel == 0)
        { //the server rejects to inherit
            return false;
        }

        if (fromSlot.IsEmpty() || toSlot.IsEmpty())
        {
            return false;
        }

        if (fromSlot.Item.m_bagItem.strength_lv <= 0)
        {
            return false;
        }

        if (toSlot.Item.m_bagItem.strength_lv > 0)
        {
            return false;
        }

        if (toSlot.Item.m_bagItem.part != fromSlot.Item.m_bagItem.part
            || toSlot.Item.m_bagItem.professionLimit != fromSlot.Item.m_bagItem.professionLimit)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// The price is cleared only when Replace returns true, so a refused drop keeps the current
    /// cost shown.
    /// </summary>
    public void GenFromSlot(DHUIItemSlot slot)
    {
        if (fromSlot.Replace(slot))
        {
            mPriceShow.Clear();
        }
    }

    public void GenToSlot(DHUIItemSlot slot)
    {
        if (toSlot.Replace(slot))
        {
            mPriceShow.Clear();
        }
    }

    private BagItemEx GetFromEquipment()
    {
        return fromSlot.Item.m_bagItem;
    }
    private BagItemEx GetToEquipment()
    {
        return toSlot.Item.m_bagItem;
    }

    void PreInheritItems()
    {
        // This first call refreshes the tips and the button even when no request goes out.
        UpdateButtonStatus();
        if (fromSlot.IsEmpty() || toSlot.IsEmpty())
        {
            return;
        }

        if (fromSlot.Item.m_bagItem.strength_lv <= 0)
        {
            return;
        }

        if (toSlot.Item.m_bagItem.strength_lv > 0)
        {
            return;
        }
        // Storage types come from the slots, so either side may be equipment or bag.
        DHBagNetworkUtils.PreInheritItems(fromSlot.Item.m_bagItem.ser_id, fromSlot.mStorageType,
            toSlot.Item.m_bagItem.ser_id, toSlot.mStorageType);
        mSendNetworkMsgCount++;
        // Called again so the now positive count disables the button until the reply arrives.
        UpdateButtonStatus();
    }

    /// <summary>
    /// Called by a slot after it accepts a source. It shows the source's base attributes at once,
    /// then restarts the preview with the count reset to zero so only the new request is pending.
    /// </summary>
    static public void PreFromItemEx(DHUIItemSlot slot)
    {
        Messenger.Broadcast("HideTipControl");
        if (mSelf != null)
        {
            DHInheritAttrPanel.ShowAttrsEx(slot.Item.m_bagItem, string.Empty, true, 0);
            mSelf.mSendNetworkMsgCount = 0;
            mSelf.PreInheritItems();
        }
    }

    /// <summary>
    /// Same as PreFromItemEx, but for the target side of the attribute panel.
    /// </summary>
    static public void PreToItemEx(DHUIItemSlot slot)
    {
        Messenger.Broadcast("HideTipControl");
        if (mSelf != null)
        {
            DHInheritAttrPanel.ShowAttrsEx(slot.Item.m_bagItem, string.Empty, false, 0);
            mSelf.mSendNetworkMsgCount = 0;
            mSelf.PreInheritItems();
        }
    }

    /// <summary>
    /// Routes an item by strength: strength_lv above 0 goes to the source, otherwise to the target.
    /// Example: strength_lv 3 calls GenFromSlot and 0 calls GenToSlot. An empty slot or a missing
    /// window does nothing.
    /// </summary>
    static public void SetFromOrToSlotEx(DHUIItemSlot srcSlot)
    {
        if (srcSlot.IsEmpty())
        {
            return;
        }
        if (mSelf != null)
        {

            if (srcSlot.Item.m_bagItem.strength_lv > 0)
            {
                mSelf.GenFromSlot(srcSlot);
            }
            else
            {
                mSelf.GenToSlot(srcSlot);
            }
        }
    }

    /// <summary>
    /// Either cost helper returning true stops the request; with no successful preview, the stored
    /// price and stone count are zero.
    /// </summary>
    private void DoInherit()
    {
        Messenger.Broadcast("HideTipControl");
        if (DHBagUtils.OpenGoldNotEnoughTip(price, priceType))
        {
            return;
        }

        if (DHBagUtils.OpenGoldNotEnoughTip(mstonenumber, 2))
        {
            return;
        }

        DHBagNetworkUtils.DoInherit(fromSlot.Item.m_bagItem.ser_id, fromSlot.mStorageType,
            toSlot.Item.m_bagItem.ser_id, toSlot.mStorageType);
    }

    /// <summary>
    /// The stored cost is zeroed while maybeInheritLevel is 0, and the labels show the raw values
    /// either way. Gold is compared with gold held, and crystal with crystal plus bound crystal: a
    /// price of 250 against 200 plus 100 shows a plain "250", while 500 gold against 300 gets the
    /// "[ff0000]" prefix.
    /// </summary>
    private void SetPrice(int p, int pt, int stonenumber)
    {
        price = maybeInheritLevel == 0 ? 0 : p;
        priceType = maybeInheritLevel == 0 ? 0 : pt;
        mstonenumber = maybeInheritLevel == 0 ? 0 : stonenumber;

        if (pt == 0)
        {
            if (p > DHPlayer.GetGoldAmount())
            {
                mMoneyLabel = "[ff0000]" + p + "";
            }
            else
            {
                mMoneyLabel =  p + "";
            }
            mPriceShow.SetGold(mMoneyLabel);
            mPriceShow.HideCrystal();
        }
        else
        {
            if (p > (DHPlayer.GetCrystalAmount() + DHPlayer.GetBoundCrystalAmount()))
            {
                mMoneyLabel = "[ff0000]" + p + "";
            }
            else
            {
                mMoneyLabel =  p + "";
            }
            mPriceShow.SetCrystal(mMoneyLabel);
            mPriceShow.HideGold();
        }
        if (stonenumber > 0)
        {
            string stoneLabel;
            if (stonenumber > DHPlayer.GetStoneAmount())
            {
                stoneLabel = "[ff0000]" + stonenumber + "";
            }
            else
            {
                stoneLabel = "" + stonenumber;
            }
            mPriceShow.SetStone(stoneLabel);
        }
        else
        {
            mPriceShow.HideStone();
        }
        mPriceShow.RestPosition();
    }

    /// <summary>
    /// The price is cleared, but the slots and the level are kept.
    /// </summary>
    void ClearAll()
    {
        mPriceShow.Clear();
        UpdateButtonStatus();
    }

    /// <summary>
    /// Called after a slot is emptied. Clearing the source also removes the target, with onlyRemove
    /// true so this method is not re-entered, and clears its attributes. Clearing the target
    /// redraws the source's base attributes, dropping the preview values.
    /// </summary>
    public void ClearSlot(bool isFrom)
    {
        Messenger.Broadcast("HideTipControl");
        DHInheritAttrPanel.ClearAttr(isFrom);
        mPriceShow.Clear();

        if (isFrom && !toSlot.IsEmpty())
        {
            toSlot.RemoveInherit(true);
            DHInheritAttrPanel.ClearAttr(false);
        }
        else if (!isFrom && !fromSlot.IsEmpty())
        {
            DHInheritAttrPanel.ShowAttrsEx(fromSlot.Item.m_bagItem, string.Empty, true, 0);
        }

        UpdateButtonStatus();
    }

    void NetworkMsgProc(MsgNode node)
    {
        switch ((MsgNode.E_CMD)node.msgType)
        {
            case MsgNode.E_CMD.E_LC_MSG_INHERIT_RSP_PREPAR_ITEMS:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    HallRspForPreInheritItem rsp = new HallRspForPreInheritItem();
                    DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                    if (rsp.msg != null && rsp.msg.code == (int)PROTO_ERR_TYPE.E_PROTO_ERR_343MSG_OK)
                    {
                        DHInheritAttrPanel.ShowAttrsEx(fromSlot.Item.m_bagItem, rsp.fromAttr, true, 0);
                        DHInheritAttrPanel.ShowAttrsEx(toSlot.Item.m_bagItem, rsp.targetAttr, false, rsp.strengthenLv);
                        maybeInheritLevel = rsp.strengthenLv;
                        SetPrice(rsp.price, rsp.priceType, rsp.rawrock);
                        mSendNetworkMsgCount--;
                        // Clamped because PreFromItemEx and PreToItemEx reset the count while an
                        // earlier reply can still arrive: 0 minus 1 becomes 0.
                        if (mSendNetworkMsgCount < 0)
                        {
                            mSendNetworkMsgCount = 0;
                        }
                        UpdateButtonStatus();
                    }
                    else
                    {
                        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError3, 0f);
                        DHNewPrompt.AddPrompt(Localization.GetValue("INHERIT_PRE_ERROR_LEVEL0"));
                        // On rejection the source stays and the target is removed; through
                        // ClearSlot(false) this redraws the source attributes so another target
                        // can be tried.
                        if (!toSlot.IsEmpty())
                        {
                            toSlot.RemoveInherit();
                        }
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_INHERIT_RSP_DO_INHERIT:
                {
                    HallRspForInheritItem rsp = new HallRspForInheritItem();
                    DHUtils.CloseHalfWaitingWindow();
                    DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                    if (rsp.msg != null && rsp.msg.code == (int)PROTO_ERR_TYPE.E_PROTO_ERR_344MSG_OK)
                    {
                        // Icons refresh before RemoveInherit below empties the source, which in
                        // turn empties the target through ClearSlot.
                        fromSlot.UpdateIconSet();
                        toSlot.UpdateIconSet();
                        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eInheritSucc, 0f);
                        fromSlot.RemoveInherit();
                        UpdateButtonStatus();

                        DHNewPrompt.AddPrompt(Localization.GetValue("" + rsp.msg.code));
                    }
                    else
                    {
                        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError3, 0f);
                        // The failure prompt needs a code, so it is skipped when msg is missing.
                        if (rsp.msg != null)
                        {
                            DHNewPrompt.AddPrompt(Localization.GetValue("" + rsp.msg.code));
                        }
                    }
                }
                break;
        }
    }

}
