/*
 * Runs a gem-inlay panel: the player places an equipment item in mInlayEqSlotCS, the window builds
 * one gem slot per socket found in the item's attribute string, and gems from the bag fill empty
 * or replaceable slots. Rebuilding the slots sends a preview request with up to four gem serial
 * ids, and the preview reply fills the cost labels, the combat power preview, the button states
 * and the tip text. InlayEq and WithdrawGem check the player's currency against the last previewed
 * prices before sending their requests, and a success reply rebuilds the slots, which starts
 * another preview. The static mSelf is set in Start and cleared in OnDestroy, and the static Ex
 * wrappers forward calls from other scripts through it, doing nothing until an instance has
 * started. Messenger listeners are registered only while the object is enabled.
 */
using UnityEngine;
using DHScripts;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Start assigns mSelf unconditionally, so a second started instance would replace the first as the
/// target of every static wrapper.
/// </summary>
public class DHInlayWindow : MonoBehaviour
{
    public GameObject mInlayPanel;
    public DHInlayEqSlotItem mInlayEqSlotCS;
    /// <summary>
    /// Last formatted inlay price, prefixed with a red color tag when the player holds less than
    /// the price; written by SetCostLabelTexts.
    /// </summary>
    [HideInInspector]
    public string mInlayCostLabel;
    public UISprite mInlayCostSprite;
    public UILabel mWithdrawCostLabel;
    public UISprite mWithdrawCostSprite;
    /// <summary>
    /// Last formatted stone cost, with the same red prefix when the player's stone amount is short.
    /// </summary>
    [HideInInspector]
    public string mStoneLabel;

    /// <summary>
    /// Stone count from the last preview reply; InlayEq checks it against the stone currency before
    /// sending.
    /// </summary>
    private int mNeededStone;

    public DHItemContentSocketAttr mSocket1AttrCS;
    public DHItemContentSocketAttr mSocket2AttrCS;
    public DHItemContentSocketAttr mSocket3AttrCS;
    public DHItemContentSocketAttr mSocket4AttrCS;

    public GameObject mInlayBtnObj;
    public GameObject mWithdrawBtnObj;
    public UILabel mTipLabel;
    public UILabel mTitleLabel;
    public DHPriceShow mpriceshow;
    public UILabel AddCombatPower;
    public GameObject mCpOjbect;         //戰力效果

    /// <summary>
    /// Gain between the previewed and current combat power from the previous preview, shown as the
    /// change on the next animated update after an inlay.
    /// </summary>
    private int LogCombatPower;
    /// <summary>
    /// Equipment combat power seen at the last preview; after a withdraw the drop is computed
    /// against it.
    /// </summary>
    private int LastCombatPower;
    /// <summary>
    /// Set by a successful inlay or withdraw reply so the next preview animates the change instead
    /// of only showing the number.
    /// </summary>
    private bool IsCombatPowerChange;
    /// <summary>
    /// Set only by a successful withdraw, so the next animated update uses the drop from
    /// LastCombatPower.
    /// </summary>
    private bool CombatPowerReduce;

    /// <summary>
    /// Prices and currency types from the last preview reply; they stay 0 until one arrives and are
    /// read by the currency checks in InlayEq and WithdrawGem.
    /// </summary>
    private int mInlayPrice;
    private int mInlayPriceType;
    private int mWithdrawPrice;
    private int mWithdrawPriceType;

    /// <summary>
    /// Mirrors the enabled state: true after OnEnable, false after OnDisable.
    /// </summary>
    public bool isEnable;

    /// <summary>
    /// Socket count of the current equipment, set by CreateGemSlots.
    /// </summary>
    private int mSocketAmount;
    /// <summary>
    /// Gem slots in socket order; CreateGemSlot appends them in index order, so list position
    /// equals each slot's m_slotIndex.
    /// </summary>
    private List<DHInlayGemSlotItem> mInlayGemSlotList = new List<DHInlayGemSlotItem>();

    private static DHInlayWindow mSelf = null;

    public static DHInlayWindow Self
    {
        get
        {
            return mSelf;
        }
    }

    /// <summary>
    /// Unity calls OnEnable before Start, so on the first enable mSelf is still null and the static
    /// Reset does nothing; only the price display and withdraw cost are hidden here, and Start
    /// repeats the reset.
    /// </summary>
    void OnEnable()
    {
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.AddListener("UpdateInlayGemSlots", UpdateGemSlots);
        Messenger.AddListener<BagItemEx, int>("UpdateInlayGemSocketAttr", UpdateSocketAttr);

        Reset();
        mpriceshow.Clear();
        mWithdrawCostLabel.gameObject.SetActive(false);
        mWithdrawCostSprite.gameObject.SetActive(false);
        isEnable = true;
    }

    /// <summary>
    /// Removes exactly the three listeners added in OnEnable, with the same signatures, so replies
    /// that arrive while the window is hidden are not handled.
    /// </summary>
    void OnDisable()
    {
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.RemoveListener("UpdateInlayGemSlots", UpdateGemSlots);
        Messenger.RemoveListener<BagItemEx, int>("UpdateInlayGemSocketAttr", UpdateSocketAttr);
        isEnable = false;
    }

    /// <summary>
    /// Publishes the singleton before calling Reset, so this Reset clears the slots, which the one
    /// in the first OnEnable could not.
    /// </summary>
    void Start()
    {
        mSelf = this;

        Reset();
        mpriceshow.Clear();
        mWithdrawCostLabel.gameObject.SetActive(false);
        mWithdrawCostSprite.gameObject.SetActive(false);

        // Wires the buttons to InlayEq and WithdrawGem by method name, so renaming those methods
        // breaks the buttons without a compile error.
        DHUtils.SetUIButtonMessageCB(gameObject, mInlayBtnObj, "InlayEq");
        DHUtils.SetUIButtonMessageCB(gameObject, mWithdrawBtnObj, "WithdrawGem");
        DHUtils.SetButtonSoundName(mInlayBtnObj, "click1");
        DHUtils.SetButtonSoundName(mWithdrawBtnObj, "click1");

        // The withdraw cost always uses this sprite, and SetCostLabelTexts compares the withdraw
        // cost with crystal plus bound crystal whatever its type.
        mWithdrawCostSprite.spriteName = "bound_little_crystal";
        mWithdrawCostSprite.MakePixelPerfect();
    }

    void Update()
    {

    }

    /// <summary>
    /// Clearing mSelf makes every static wrapper a no-op once the window is destroyed.
    /// </summary>
    void OnDestroy()
    {
        mSelf = null;
    }

    /// <summary>
    /// With grey true both buttons become unusable. With grey false the inlay button becomes
    /// usable, and the withdraw button becomes usable only when the equipment reports no gem.
    /// </summary>
    void GreyAllButtons(bool grey)
    {

        DHUtils.SetUIImageButtonUsable(mInlayBtnObj, !grey);

        if (DHBagUtils.EquipmentHasGem(mInlayEqSlotCS))
        {
            DHUtils.SetUIImageButtonUsable(mWithdrawBtnObj, false);
        }
        else
        {
            DHUtils.SetUIImageButtonUsable(mWithdrawBtnObj, !grey);
        }
    }

    /// <summary>
    /// Runs after a preview or success reply: withdraw is usable exactly when the equipment holds a
    /// gem, and inlay exactly when some slot holds a gem taken from the bag.
    /// </summary>
    void UpdateAllButtons()
    {
        if (DHBagUtils.EquipmentHasGem(mInlayEqSlotCS))
        {
            DHUtils.SetUIImageButtonUsable(mWithdrawBtnObj, true);
        }
        else
        {
            DHUtils.SetUIImageButtonUsable(mWithdrawBtnObj, false);
        }  

        if (HadPutGemIntoEmptySlot())
        {
            DHUtils.SetUIImageButtonUsable(mInlayBtnObj, true);
        }
        else
        {
            DHUtils.SetUIImageButtonUsable(mInlayBtnObj, false);
        }
    }

    /// <summary>
    /// An empty equipment slot asks for equipment and clears the title. Otherwise a socket that is
    /// empty or holds a new gem asks for a gem, and when every socket already holds an inlaid gem
    /// the tip points to withdrawing; for example, three sockets all inlaid give a count of 0.
    /// </summary>
    void UpdateInlayTipsText()
    {
        if (mInlayEqSlotCS.IsEmpty())
        {
            mTipLabel.text = Localization.instance.Get("INLAY_TIP_PUT_EQ");
            mTitleLabel.text = string.Empty;
        }
        else
        {
            if (GetInlayableSocketAmount() > 0)
            {
                mTipLabel.text = Localization.instance.Get("INLAY_TIP_PUT_GEM");
            }
            else
            {
                mTipLabel.text = Localization.instance.Get("INLAY_TIP_AFTER_WITHDRAW");
            }
        }
    }

    /// <summary>
    /// Sends the preview for the current equipment and slot contents, then greys both buttons until
    /// the preview reply re-enables them through UpdateAllButtons.
    /// </summary>
    void PreInlayEq()
    {
        if (!mInlayEqSlotCS.IsEmpty())
        {
            long equipmentId = mInlayEqSlotCS.GetItemSerId();
            int equipmentStorageType = mInlayEqSlotCS.mStorageType;
            long gem1 = 0;
            long gem2 = 0;
            long gem3 = 0;
            long gem4 = 0;
            int index = 0;

            // Gems are packed by list position: with two sockets only gem1 and gem2 are filled and
            // gem3 and gem4 stay 0; slots past the fourth are ignored.
            foreach (DHInlayGemSlotItem item in mInlayGemSlotList)
            {
                switch (index)
                {
                    case 0:
                        gem1 = item.GetItemSerId();
                        break;
                    case 1:
                        gem2 = item.GetItemSerId();
                        break;
                    case 2:
                        gem3 = item.GetItemSerId();
                        break;
                    case 3:
                        gem4 = item.GetItemSerId();
                        break;
                    default:
                        break;
                }

                index++;
            }


            DHBagNetworkUtils.PreInlayEq(equipmentId, equipmentStorageType, gem1, gem2, gem3, gem4);
            GreyAllButtons(true);
        }
    }

    /// <summary>
    /// Static entry used by UpdateGemSlots and by other scripts; it does nothing when no instance
    /// exists.
    /// </summary>
    public static void PreInlayEqEx()
    {
        if (mSelf != null)
        {
            mSelf.PreInlayEq();
        }
    }

    /// <summary>
    /// The withdraw request carries only the equipment, so it applies to the equipment's gems
    /// rather than a chosen one. The price and type come from the last preview reply.
    /// </summary>
    void WithdrawGem()
    {
        if (!mInlayEqSlotCS.IsEmpty())
        {
            // When this check returns true the request is not sent.
            if (DHBagUtils.OpenGoldNotEnoughTip(mWithdrawPrice, mWithdrawPriceType))
            {
                return;
            }

            DHBagNetworkUtils.WithdrawGem(mInlayEqSlotCS.GetItemSerId(), mInlayEqSlotCS.mStorageType);
        }
    }

    /// <summary>
    /// Two currency checks come before the request: the inlay price in its own currency type, then
    /// the needed stone amount; either one returning true stops the inlay.
    /// </summary>
    void InlayEq()
    {
        if (!mInlayEqSlotCS.IsEmpty())
        {
            if (DHBagUtils.OpenGoldNotEnoughTip(mInlayPrice, mInlayPriceType))
            {
                return;
            }

            if (DHBagUtils.OpenGoldNotEnoughTip(mNeededStone, (int)Cmd.E_CURRENCY_TYPE.E_MS_CMD_STONE))
            {
                return;
            }

            long equipmentId = mInlayEqSlotCS.GetItemSerId();
            int equipmentStorageType = mInlayEqSlotCS.mStorageType;
            long gem1 = 0;
            long gem2 = 0;
            long gem3 = 0;
            long gem4 = 0;
            int index = 0;

            // Same positional packing as PreInlayEq, so the inlay request lists the gems in the
            // same order as the preview the costs came from.
            foreach (DHInlayGemSlotItem item in mInlayGemSlotList)
            {
                switch (index)
                {
                    case 0:
                        gem1 = item.GetItemSerId();
                        break;
                    case 1:
                        gem2 = item.GetItemSerId();
                        break;
                    case 2:
                        gem3 = item.GetItemSerId();
                        break;
                    case 3:
                        gem4 = item.GetItemSerId();
                        break;
                    default:
                        break;
                }

                index++;
            }

            DHBagNetworkUtils.InlayEq(equipmentId, equipmentStorageType, gem1, gem2, gem3, gem4);
        }
    }

    /// <summary>
    /// Updates the title only when the equipment slot accepts the item. A positive strength level
    /// is appended after a green color tag, so strength 3 gives the name followed by "[99FF33]+3";
    /// the color comes from part and quality.
    /// </summary>
    void ReplaceEqSlot(DHUIItemSlot slot)
    {
        if (mInlayEqSlotCS.Replace(slot))
        {
            if (slot.Item.m_bagItem.strength_lv > 0)
            {
                mTitleLabel.text = slot.Item.m_bagItem.name + " [99FF33]+" + slot.Item.m_bagItem.strength_lv;
            }
            else
            {
                mTitleLabel.text = slot.Item.m_bagItem.name;
            }
            mTitleLabel.color = DHBagUtils.GetQualityColor(slot.Item.m_bagItem.part, slot.Item.m_bagItem.quality);
        }
    }

    /// <summary>
    /// Static entry for other scripts that place equipment; a no-op without an instance.
    /// </summary>
    public static void ReplaceEqSlotEx(DHUIItemSlot slot)
    {
        if (mSelf != null)
        {
            mSelf.ReplaceEqSlot(slot);
        }
    }

    /// <summary>
    /// Picks which of the gem's own attributes applies to this equipment category. Weapon and wing
    /// share one key table, armor and jewelry each have their own, and the gem's color part picks
    /// one key within the table. Returns the first attribute in list order whose key matches, or
    /// null when none matches or the type or color is not listed.
    /// </summary>
    DHBagUtils.GemRegexAttr GetGemAttr(DHInlayEqSlotItem.EqType type, BagItemEx gem)
    {
        ArrayList allAttrList = DHBagUtils.GetGemSelfAttrList(gem);
        DHBagUtils.GemPartType partType = (DHBagUtils.GemPartType)gem.part;

        // The category switch runs again for each attribute, so the order of the attribute list
        // decides which entry wins when two share a key.
        foreach (DHBagUtils.GemRegexAttr item in allAttrList)
        {
            switch (type)
            {
                case DHInlayEqSlotItem.EqType.E_TYPE_WEAPON:
                case DHInlayEqSlotItem.EqType.E_TYPE_WING:
                    switch (partType)
                    {
                        case DHBagUtils.GemPartType.E_TYPE_RED:
                            if (item.m_key.Equals("J"))
                            {
                                return item;
                            }
                            break;
                        case DHBagUtils.GemPartType.E_TYPE_BLUE:
                            if (item.m_key.Equals("P"))
                            {
                                return item;
                            }
                            break;
                        case DHBagUtils.GemPartType.E_TYPE_YELLOW:
                            if (item.m_key.Equals("C"))
                            {
                                return item;
                            }
                            break;
                        case DHBagUtils.GemPartType.E_TYPE_GREEN:
                            if (item.m_key.Equals("M"))
                            {
                                return item;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case DHInlayEqSlotItem.EqType.E_TYPE_ARMOR:
                    switch (partType)
                    {
                        case DHBagUtils.GemPartType.E_TYPE_RED:
                            if (item.m_key.Equals("S"))
                            {
                                return item;
                            }
                            break;
                        case DHBagUtils.GemPartType.E_TYPE_BLUE:
                            if (item.m_key.Equals("V"))
                            {
                                return item;
                            }
                            break;
                        case DHBagUtils.GemPartType.E_TYPE_YELLOW:
                            if (item.m_key.Equals("I"))
                            {
                                return item;
                            }
                            break;
                        case DHBagUtils.GemPartType.E_TYPE_GREEN:
                            if (item.m_key.Equals("D"))
                            {
                                return item;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case DHInlayEqSlotItem.EqType.E_TYPE_JEWELRY:
                    switch (partType)
                    {
                        case DHBagUtils.GemPartType.E_TYPE_RED:
                            if (item.m_key.Equals("L"))
                            {
                                return item;
                            }
                            break;
                        case DHBagUtils.GemPartType.E_TYPE_BLUE:
                            if (item.m_key.Equals("H"))
                            {
                                return item;
                            }
                            break;
                        case DHBagUtils.GemPartType.E_TYPE_YELLOW:
                            if (item.m_key.Equals("E"))
                            {
                                return item;
                            }
                            break;
                        case DHBagUtils.GemPartType.E_TYPE_GREEN:
                            if (item.m_key.Equals("N"))
                            {
                                return item;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        return null;
    }

    /// <summary>
    /// Handler for "UpdateInlayGemSocketAttr". slotIndex 1 to 3 selects sockets 2 to 4, and any
    /// other value, including 0 or out of range, falls back to socket 1. A gem shows its attribute
    /// for the current equipment category, and null hides that socket's panel.
    /// </summary>
    void UpdateSocketAttr(BagItemEx bagItem, int slotIndex)
    {
        if (bagItem != null)
        {
            DHItemContentSocketAttr socketAttr = mSocket1AttrCS;
            if (slotIndex == 1)
            {
                socketAttr = mSocket2AttrCS;
            }
            else if (slotIndex == 2)
            {
                socketAttr = mSocket3AttrCS;
            }
            else if (slotIndex == 3)
            {
                socketAttr = mSocket4AttrCS;
            }

            // GetGemAttr can return null, and that null is passed straight to SetContent.
            DHBagUtils.GemRegexAttr attr = GetGemAttr(mInlayEqSlotCS.mEqType, bagItem);

            socketAttr.gameObject.SetActive(true);
            socketAttr.SetContent(attr);
        }
        else
        {
            DHItemContentSocketAttr socketAttr = mSocket1AttrCS;
            if (slotIndex == 1)
            {
                socketAttr = mSocket2AttrCS;
            }
            else if (slotIndex == 2)
            {
                socketAttr = mSocket3AttrCS;
            }
            else if (slotIndex == 3)
            {
                socketAttr = mSocket4AttrCS;
            }

            socketAttr.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Handler for "UpdateInlayGemSlots", also called after success replies. The slots must be
    /// rebuilt first because the preview reads mInlayGemSlotList.
    /// </summary>
    void UpdateGemSlots()
    {
        CreateGemSlots(mInlayEqSlotCS);
        PreInlayEqEx();
    }

    /// <summary>
    /// Equipment that cannot be inlaid raises a popup and leaves the current slots as they are.
    /// Otherwise the old slots are destroyed and one slot is built per socket from the parsed
    /// attributes, with a placeholder gem for each socket already filled.
    /// </summary>
    void CreateGemSlots(DHUIItemSlot slot)
    {
        if (!DHBagUtils.EqCanBeInlayed(slot))
        {
            DHUtils.OpenPopupWindow(Localization.instance.Get("INLAY_TIP_UNEQUIPMENT"));
            return;
        }

        ClearAllGemSlots();
        ArrayList attrList = DHBagUtils.ParseCombatAttr(slot.Item.m_bagItem.attr);
        mSocketAmount = DHBagUtils.GetItemSocketAmount(attrList);
        ArrayList gemAttrList = DHBagUtils.GetEqGemAttrList(attrList);

        // Declared outside the loop so it keeps the last matched gem; CreateGemSlot uses it only
        // when item is non-null, so an empty socket ignores the stale value.
        DHBagUtils.GemRegexAttr gemAttr = null;

        for (int i = 0; i < mSocketAmount; i++)
        {
            BagItemEx item = null;
            // Socket indices in the attributes start at 1, so loop index i matches m_socketIndex i
            // + 1.
            foreach (DHBagUtils.GemRegexAttr gem in gemAttrList)
            {
                if (gem.m_socketIndex == (i + 1))
                {
                    // The placeholder gets ser_id 0, which keeps it apart from bag gems in the
                    // GetItemSerId() > 0 tests elsewhere, and its attr string is rebuilt as key
                    // followed by value.
                    item = new BagItemEx();
                    item.ser_id = 0;
                    item.attr = gem.m_key + gem.m_value;
                    item.part = gem.m_part;
                    item.itemLv = gem.m_lv;
                    // int.Parse throws if the returned sprite name is not numeric.
                    item.iconId = int.Parse(DHBagUtils.GetGemSpriteNameByPart(gem.m_part, gem.m_lv));
                    gemAttr = gem;
                    break;
                }

            }

            CreateGemSlot(item, gemAttr, i, mSocketAmount);
        }
    }

    /// <summary>
    /// For each filled slot a "GreyIconSet" broadcast with the slot's id and false goes out before
    /// the slot object is destroyed. Destroy is deferred to the end of the frame, but the list is
    /// emptied at once and all four socket panels are hidden.
    /// </summary>
    void ClearAllGemSlots()
    {
        foreach (DHInlayGemSlotItem item in mInlayGemSlotList)
        {
            if (item.Item != null)
            {
                Messenger.Broadcast<long, bool>("GreyIconSet", item.GetItemSerId(), false);
            }
            GameObject.Destroy(item.gameObject);
        }

        mInlayGemSlotList.Clear();

        mSocket1AttrCS.gameObject.SetActive(false);
        mSocket2AttrCS.gameObject.SetActive(false);
        mSocket3AttrCS.gameObject.SetActive(false);
        mSocket4AttrCS.gameObject.SetActive(false);
    }

    public static void ClearAllGemSlotsEx()
    {
        if (mSelf != null)
        {
            mSelf.ClearAllGemSlots();
        }
    }

    /// <summary>
    /// Static full reset; it does nothing before Start has set mSelf. The equipment is cleared
    /// before UpdateInlayTipsText, so the tip asks for equipment and the title is blanked.
    /// </summary>
    public static void Reset()
    {
        if (mSelf != null)
        {
            mSelf.mInlayEqSlotCS.Clear();
            mSelf.ClearAllGemSlots();
            mSelf.mpriceshow.Clear();
            mSelf.GreyAllButtons(true);
            // combat
            mSelf.ClearCombatPower();
            mSelf.UpdateInlayTipsText();
        } 
    }

    /// <summary>
    /// Instantiates a slot under the panel and centers the row on x 240 at y -120 with a spacing of
    /// 120. Three sockets give x 120, 240 and 360, and four give 60, 180, 300 and 420. Any other
    /// total keeps (240, 0, 0).
    /// </summary>
    void CreateGemSlot(BagItemEx bagItem, DHBagUtils.GemRegexAttr gemAttr, int index, int total)
    {
        GameObject gemSlot = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Inlay/InlayGemSlot"));
        gemSlot.transform.parent = mInlayPanel.transform;
        gemSlot.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        Vector3 offSet = new Vector3(240f, 0, 0);
        switch (total)
        {
            case 1:
                offSet = new Vector3(240f, -120.0f,-2);
                break;
            case 2:
                if (index == 0)
                {
                    offSet = new Vector3(180f, -120.0f, -2);
                }
                else
                {
                    offSet = new Vector3(300f, -120.0f, -2);
                }
                break;
            case 3:
                if (index == 0)
                {
                    offSet = new Vector3(120f, -120.0f, -2);
                }
                else if(index == 1)
                {
                    offSet = new Vector3(240f, -120.0f, -2);
                }
                else
                {
                    offSet = new Vector3(360f, -120.0f,-2);
                }
                break;
            case 4:
                if (index == 0)
                {
                    offSet = new Vector3(60f, -120.0f, -2);
                }
                else if (index == 1)
                {
                    offSet = new Vector3(180f, -120.0f, -2);
                }
                else if (index == 2)
                {
                    offSet = new Vector3(300f, -120.0f, -2);
                }
                else
                {
                    offSet = new Vector3(420f, -120.0f, -2);
                }
                break;
            default:
                break;
        }
        gemSlot.transform.localPosition = offSet;
        DHInlayGemSlotItem gemSlotCS = gemSlot.GetComponent<DHInlayGemSlotItem>();
        gemSlotCS.m_slotIndex = index;
        gemSlotCS.CreateIconSetEx(bagItem, false);

        // A socket that already holds a gem is greyed and its attribute panel shown; index 0 to 2
        // picks sockets 1 to 3, and any higher index uses socket 4.
        if (bagItem != null)
        {
            gemSlotCS.GreyIconSet();

            DHItemContentSocketAttr socketAttr = mSocket1AttrCS;
            if (index == 0)
            {
                socketAttr = mSocket1AttrCS;
            }
            else if (index == 1)
            {
                socketAttr = mSocket2AttrCS;
            }
            else if (index == 2)
            {
                socketAttr = mSocket3AttrCS;
            }
            else
            {
                socketAttr = mSocket4AttrCS;
            }

            socketAttr.gameObject.SetActive(true);
            socketAttr.SetContent(gemAttr);
        }

        // Appended in creation order, which keeps list position equal to m_slotIndex.
        mInlayGemSlotList.Add(gemSlotCS);
    }

    /// <summary>
    /// Acts only for index 0 or 1; any other index is ignored.
    /// </summary>
    void ReplaceGemSlot(DHUIItemSlot slot, int index)
    {
        if (index == 0 || index == 1)
        {
            mInlayGemSlotList[index].Replace(slot);
        }
    }

    /// <summary>
    /// Adds a bag gem to a socket; equipment must be present first.
    /// </summary>
    void AddGemToInlay(DHUIItemSlot slot)
    {
        if (mInlayEqSlotCS.IsEmpty())
        {
            DHUtils.OpenPopupWindow(Localization.instance.Get("INLAY_TIP_PUT_AN_EQ_1ST"));
            return;
        }

        // With a single inlayable socket, the first slot that can take a gem gets it unless it
        // already holds the same item, and the loop stops at that slot either way.
        if (GetInlayableSocketAmount() == 1)
        {
            foreach (DHInlayGemSlotItem item in mInlayGemSlotList)
            {
                if (item.CanInlayGem())
                {
                    if (!item.IsSameItem(slot))
                    {
                        item.Replace(slot);
                    }
                    break;
                }
            }
        }
        else
        {
            DHInlayGemSlotItem emptySlot = FindEmptyGemSlot();

            if (emptySlot != null)
            {
                int sameGemCount = GetSameGemAmountInOther(slot);

                // Blocks reuse of one gem stack beyond its size: a stack of 2 already placed in
                // two other slots gives count 2 and 2 <= 2, so a popup appears; a stack of 3 would
                // be placed.
                if ((sameGemCount > 0) && (slot.GetItemAmount() <= sameGemCount))
                {
                    DHUtils.OpenPopupWindow(Localization.instance.Get("INLAY_TIP_GEM_NOT_ENOUGH"));
                    return;
                }

                emptySlot.Replace(slot);
            }
            else
            {
                // With no empty slot, a single gem that is already in any slot is not placed
                // again; otherwise it replaces the first slot that can take a gem and holds a
                // different item.
                if (slot.GetItemAmount() == 1)
                {
                    foreach (DHInlayGemSlotItem item in mInlayGemSlotList)
                    {
                        if (item.GetItemSerId() == slot.GetItemSerId())
                        {
                            return;
                        }
                    }
                }

                foreach (DHInlayGemSlotItem item in mInlayGemSlotList)
                {
                    if (item.CanInlayGem() && !item.IsSameItem(slot))
                    {
                        item.Replace(slot);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// First empty slot in socket order, or null when every socket holds a gem.
    /// </summary>
    DHInlayGemSlotItem FindEmptyGemSlot()
    {
        foreach (DHInlayGemSlotItem item in mInlayGemSlotList)
        {
            if (item.IsEmpty())
            {
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// True when some slot is empty or holds a bag gem; the same test GetInlayableSocketAmount
    /// counts.
    /// </summary>
    bool HaveCanInlayGemSocket()
    {
        foreach (DHInlayGemSlotItem item in mInlayGemSlotList)
        {
            if (item.IsEmpty() || (item.GetItemSerId() > 0))
            {
                return true;
            }
        }

        return false;
    }

    public static void AddGemToInlayEx(DHUIItemSlot slot)
    {
        if (mSelf != null)
        {
            mSelf.AddGemToInlay(slot);
        }
    }

    /// <summary>
    /// Stores the raw values for the later currency checks, then formats the labels through the
    /// string overload.
    /// </summary>
    void SetCostLabelTexts(int inlayCost, int inlayCostType, int withdrawCost, int withdrawCostType, int stone)
    {
        mInlayPrice = inlayCost;
        mInlayPriceType = inlayCostType;
        mWithdrawPrice = withdrawCost;
        mWithdrawPriceType = withdrawCostType;
        mNeededStone = stone;
        SetCostLabelTexts(inlayCost.ToString(), inlayCostType, withdrawCost.ToString(), withdrawCostType, stone.ToString());
    }

    /// <summary>
    /// Each cost is compared with the player's holdings and prefixed with a red color tag when
    /// short. Example: an inlay cost of 500 gold with 300 gold held shows "[ff0000]500".
    /// </summary>
    void SetCostLabelTexts(string inlayCost, int inlayCostType, string withdrawCost, int withdrawCostType, string stone)
    {
        long haveInlayCostAmount = 0;
        long haveStoneAmount = DHPlayer.GetStoneAmount();
        long inlayCostAmount = long.Parse(inlayCost);
        long stoneAmount = long.Parse(stone);

        // Crystal costs count both crystal kinds; every other type is compared with gold.
        if (inlayCostType == (int)Cmd.E_CURRENCY_TYPE.E_MS_CMD_CRYSTAL)
        {
            haveInlayCostAmount = DHPlayer.GetCrystalAmount() + DHPlayer.GetBoundCrystalAmount();
        }
        else
        {
            haveInlayCostAmount = DHPlayer.GetGoldAmount();
        }

        // A zero inlay cost clears the whole price display before the stone cost is considered.
        if (inlayCostAmount == 0)
        {
            mpriceshow.Clear();
        }
        else
        {
            if (inlayCostAmount > haveInlayCostAmount)
            {
                mInlayCostLabel = "[ff0000]" + inlayCost;
            }
            else
            {
                mInlayCostLabel = inlayCost;
            }

            if (inlayCostType == (int)Cmd.E_CURRENCY_TYPE.E_MS_CMD_CRYSTAL)
            {
                mpriceshow.SetCrystal(mInlayCostLabel);
            }
            else
            {
                mpriceshow.SetGold(mInlayCostLabel);
            }
        }

        if (stoneAmount == 0)
        {
            mpriceshow.HideStone();
        }
        else
        {
            if (stoneAmount > haveStoneAmount)
            {
                mStoneLabel = "[ff0000]" + stone;
            }
            else
            {
                mStoneLabel = stone;
            }
            mpriceshow.SetStone(mStoneLabel);
        }

        // Runs after both the inlay and stone entries are set, so the display is laid out with its
        // final contents.
        mpriceshow.RestPosition();

        long withdrawCostAmount = long.Parse(withdrawCost);
        if (withdrawCostAmount == 0)
        {
            mWithdrawCostLabel.gameObject.SetActive(false);
            mWithdrawCostSprite.gameObject.SetActive(false);
        }
        else
        {
            mWithdrawCostLabel.gameObject.SetActive(true);
            mWithdrawCostSprite.gameObject.SetActive(true);
            // The withdraw cost is always compared with crystal plus bound crystal, regardless of
            // withdrawCostType.
            if (withdrawCostAmount > (DHPlayer.GetCrystalAmount() + DHPlayer.GetBoundCrystalAmount()))
            {
                mWithdrawCostLabel.text = "[ff0000]" + withdrawCost;
            }
            else
            {
                mWithdrawCostLabel.text = withdrawCost;
            }
        }
    }

    /// <summary>
    /// True when a slot with a different m_slotIndex holds an item with the same serial id as the
    /// given slot.
    /// </summary>
    bool IsSameGemInOtherSlot(DHUIItemSlot slot)
    {
        foreach (DHInlayGemSlotItem item in mInlayGemSlotList)
        {
            if (item.m_slotIndex != slot.m_slotIndex && 
                (slot.GetItemSerId() == item.GetItemSerId()))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same match as IsSameGemInOtherSlot, but counts the matches; AddGemToInlay compares the count
    /// with the stack size.
    /// </summary>
    int GetSameGemAmountInOther(DHUIItemSlot slot)
    {
        int amount = 0;

        foreach (DHInlayGemSlotItem item in mInlayGemSlotList)
        {
            if (item.m_slotIndex != slot.m_slotIndex &&
                (slot.GetItemSerId() == item.GetItemSerId()))
            {
                amount += 1;
            }
        }

        return amount;
    }

    /// <summary>
    /// True when the stack holds more gems than other slots already use; a stack of 2 used in two
    /// slots returns false.
    /// </summary>
    bool _IsGemAmountEnough(DHUIItemSlot slot)
    {
        int amount = 0;

        foreach (DHInlayGemSlotItem item in mInlayGemSlotList)
        {
            if (item.m_slotIndex != slot.m_slotIndex &&
                (slot.GetItemSerId() == item.GetItemSerId()))
            {
                amount += 1;
            }
        }

        if (amount >= slot.GetItemAmount())
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Static form; returns false when no instance exists.
    /// </summary>
    public static bool IsGemAmountEnough(DHUIItemSlot slot)
    {
        if (mSelf != null)
        {
            return mSelf._IsGemAmountEnough(slot);
        }

        return false;
    }

    /// <summary>
    /// Static form; returns false when no instance exists.
    /// </summary>
    public static bool IsSameGemInOtherSlotEx(DHUIItemSlot slot)
    {
        if (mSelf != null)
        {
            return mSelf.IsSameGemInOtherSlot(slot);
        }

        return false;
    }

    /// <summary>
    /// True when some slot holds an item with a positive serial id, which excludes the ser_id 0
    /// placeholders built for already-filled sockets.
    /// </summary>
    public bool HadPutGemIntoEmptySlot()
    {
        foreach (DHInlayGemSlotItem item in mInlayGemSlotList)
        {
            if (!item.IsEmpty() && (item.GetItemSerId() > 0))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Counts sockets that can still change: empty ones and ones holding a bag gem. With three
    /// sockets holding one placeholder, one empty slot and one new gem, the result is 2.
    /// </summary>
    int GetInlayableSocketAmount()
    {
        int amount = 0;

        foreach (DHInlayGemSlotItem item in mInlayGemSlotList)
        {
            if (item.IsEmpty() || (item.GetItemSerId() > 0))
            {
                amount += 1;
            }
        }

        return amount;
    }

    /// <summary>
    /// Reads the item straight from the equipment slot, so it is only meaningful while an item is
    /// placed there.
    /// </summary>
    BagItemEx GetEquipment()
    {
        return mInlayEqSlotCS.Item.m_bagItem;
    }
     
    /// <summary>
    /// Null input clears the display. A positive item power shows the number; after a success reply
    /// it is animated with either the drop from LastCombatPower after a withdraw or the stored gain
    /// after an inlay. Example: a preview of 1300 against 1200 stores 100, and after the inlay the
    /// next preview animates 1300 with 100. A withdraw from 1200 to 1000 animates 1000 with -200.
    /// </summary>
    void ShowCombatPower(Cmd.BagItem item, Cmd.HallRspForPreInlayEq info)
    {
        if (item == null || info == null)
        {
            ClearCombatPower();
            return;
        }

        DHCombatPowerEffect cp = mCpOjbect.GetComponent<DHCombatPowerEffect>();
        if (item.combatPower > 0)
        {
            mCpOjbect.SetActive(true);

            if (IsCombatPowerChange)
            {
                if (CombatPowerReduce)
                {
                    CombatPowerReduce = false;
                    cp.ClearEffectData();
                    cp.ShowNumberAndEffect(item.combatPower, item.combatPower - LastCombatPower);
                    LogCombatPower = 0;
                }
                else
                {
                    cp.ClearEffectData();
                    cp.ShowNumberAndEffect(item.combatPower, LogCombatPower);
                }

                if (info.combatPower > 0)
                {
                    LogCombatPower = info.combatPower - item.combatPower;
                }

                IsCombatPowerChange = false;
            }
            else
            {
                cp.ClearEffectData();
                cp.JustShowNumber(item.combatPower);

                if (info.combatPower > 0)
                {
                    LogCombatPower = info.combatPower - item.combatPower;
                }
            }

            LastCombatPower = item.combatPower;
        }
        else
        {
            mCpOjbect.SetActive(false);
        }

        // The "+(diff)" label sits 20 units right of the last digit of the power number; 1350
        // previewed against 1200 shows "+(150)". A preview power of 0 or less hides it.
        if (info.combatPower > 0)
        {
            int diffcp = 0;
            Vector3 lastPos = mCpOjbect.GetComponent<DHCombatPowerEffect>().GetLastNumberPostion();
            AddCombatPower.gameObject.SetActive(true);
            AddCombatPower.transform.localPosition = new Vector3(lastPos.x + 20,
            lastPos.y, lastPos.z);
            diffcp = info.combatPower - item.combatPower;
            AddCombatPower.text = string.Format("{0}{1}{2}{3}", "+", "(", diffcp, ")");
        }
        else
        {
            AddCombatPower.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the effect and resets the change flags and stored gain; LastCombatPower is left as it
    /// is.
    /// </summary>
    void ClearCombatPower()
    {
        mCpOjbect.SetActive(false);
        LogCombatPower = 0;
        IsCombatPowerChange = false;
        CombatPowerReduce = false;
        AddCombatPower.text = string.Empty;
    }

    /// <summary>
    /// Handles every "Network" message, closing the half waiting window even for unrelated types
    /// before dispatching on the three inlay replies.
    /// </summary>
    void NetworkMsgProc(MsgNode node)
    {        
        MsgNode.E_CMD eType = (MsgNode.E_CMD)node.msgType;
        DHUtils.CloseHalfWaitingWindow();

        switch (eType)
        {
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_PRE_INLAY_EQ_5650:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HallRspForPreInlayEq rsp = new Cmd.HallRspForPreInlayEq();
                    DHAppManager.ProtoBufDeserialize(rsp, node.msg);

                    // The preview reply stores its costs first, because the inlay and withdraw
                    // checks read them.
                    SetCostLabelTexts(rsp.inlayPrice, rsp.inlayPriceType, rsp.withdrawPrice, rsp.withdrawPriceType, rsp.needStone);

                    // The equipment is looked up by serial id in the equipped list, then in the
                    // bag; if both miss, the null makes ShowCombatPower clear the display.
                    BagItemEx oldItem = DHMain.playerFunction.EquipListFindItemById(GetEquipment().ser_id);
                    if (oldItem == null)
                    {
                        oldItem = DHMain.playerFunction.BagListFindItemById(GetEquipment().ser_id);
                    }

                    ShowCombatPower(oldItem, rsp);
                    UpdateAllButtons();
                    UpdateInlayTipsText();
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_INLAY_EQ_5670:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HallRspForInlayEq rsp = new Cmd.HallRspForInlayEq();
                    DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                    if (rsp.msg.code == (int)DHMsgBoxCode.E_SUCESS_INLAY)
                    {
                        mInlayEqSlotCS.UpdateIconSet();
                        mInlayEqSlotCS.PlayInlayAnimation();
                        // Rebuilding the slots sends a new preview; the flag is set after that
                        // request goes out, but it is only read when the preview reply arrives, so
                        // that reply animates the change.
                        UpdateGemSlots();	
                        UpdateAllButtons();
                        UpdateInlayTipsText();
                        IsCombatPowerChange = true;
                        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eSuccess3);
                        DHNewPrompt.AddPrompt(Localization.GetValue(rsp.msg.code.ToString()));
                    }
                    else
                    {
                        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError1);
                        DHNewPrompt.AddPrompt(Localization.GetValue(rsp.msg.code.ToString()));
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_WITHDRAW_GEM_5690:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HallRspForWithdrawGem rsp = new Cmd.HallRspForWithdrawGem();
                    DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                    if (rsp.msg.code == (int)DHMsgBoxCode.E_SUCESS_WITHDRAW_SOCKET)
                    {
                        mInlayEqSlotCS.UpdateIconSet();
                        mInlayEqSlotCS.PlayWithdrawAnimation();
                        UpdateGemSlots();
                        UpdateAllButtons();
                        UpdateInlayTipsText();
                        IsCombatPowerChange = true;
                        // Marks the change as a drop so the next preview animates the new power
                        // against LastCombatPower.
                        CombatPowerReduce = true;
                        DHNewPrompt.AddPrompt(Localization.GetValue(rsp.msg.code.ToString()));
                        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eSuccess4);
                        
                    }
                    else
                    {
                        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError1);
                        // Code 288 shows the server's own message text, and other failure codes
                        // are looked up in localization.
                        if (rsp.msg.code == 288)
                        {
                            DHNewPrompt.AddPrompt(rsp.msg.msg);
                        }
                        else
                        {
                            DHNewPrompt.AddPrompt(Localization.instance.Get(rsp.msg.code.ToString()));    
                        }                        
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// First gem slot in socket order, or null when no slots have been built.
    /// </summary>
    public  DHInlayGemSlotItem GetOneGemSlot()
    {
        if (mInlayGemSlotList.Count > 0)
        {
            return mInlayGemSlotList[0];
        }

        return null;
    }
}
