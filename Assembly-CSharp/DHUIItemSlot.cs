/*
 * Abstract NGUI inventory slot that holds one DHBaseItem and builds a child "ItemIconSet" prefab
 * showing its icon, quality background, mask, amount, socket gems and status sprites. Input is
 * split over Unity/NGUI callbacks that share static state: OnClick defers the single-click action
 * by 0.25s so OnDoubleClick can cancel it, and OnPress plus Update turn a press held longer than
 * 0.15s into long-press mode, which OnDrop needs before it swaps items through Replace. Slots
 * refresh through Messenger broadcasts keyed by item serial id: "UpdateItemSlot" while enabled
 * rebuilds the icon set, and "GreyIconSet" for the object's whole life toggles the in-use sprite.
 * Subclasses supply observedItem and override the click, double-click, long-press, replace and
 * start hooks.
 */
using System.Collections;
using Cmd;
using DHScripts;
using UnityEngine;

/// <summary>
/// Base for concrete slot types; the virtual hooks here do little or nothing, so slot-specific
/// behaviour comes from overrides.
/// </summary>
public abstract class DHUIItemSlot : MonoBehaviour
{
    /// <summary>
    /// Chosen per slot and checked in CanNotClick, CanNotDrag, CanNotGrey, CanShowAmountLabel,
    /// UpdateEggState, CreateIconSet and ClickHandler to switch behaviour by the window the slot
    /// lives in.
    /// </summary>
    public enum SlotType : int
    {
        E_SLOT_TYPE_NONE = 0,
        E_SLOT_TYPE_BAG = 1,
        E_SLOT_TYPE_STORAGE = 2,
        E_SLOT_TYPE_EQUIPMENT = 3,
        E_SLOT_TYPE_STORE = 4,
        E_SLOT_TYPE_IMPROVEMENT = 5,
        E_SLOT_TYPE_TRADE = 6,
        E_SLOT_TYPE_SYNTHESIS_GEM = 7,
        E_SLOT_TYPE_SYNTHESIS_EQ = 8,
        E_SLOT_TYPE_INLAY_EQ = 9,
        E_SLOT_TYPE_INLAY_GEM = 10,
        E_SLOT_TYPE_PET = 11,
        E_SLOT_TYPE_RUNE = 12,
        E_SLOT_TYPE_STALL = 13,
        E_SLOT_TYPE_HISTORY = 14,
        E_SLOT_TYPE_REWARD = 15,
        E_SLOT_TYPE_REWARD_VIEW = 16,
        E_SLOT_TYPE_ACTIVITY = 17,
        E_SLOT_TYPE_VIEW_ONLY = 18,
        E_SLOT_TYPE_SALVAGE = 19,
        E_SLOT_TYPE_INHERIT = 20,
        E_SLOT_TYPE_FOLLIS = 21,
        E_SLOT_TYPE_REFINING = 22,
        E_SLOT_TYPE_SYNTHESIS_MS = 23,
        E_SLOT_TYPE_CLEAN_ATTR = 24,
        E_SLOT_TYPE_EMAIL = 25,
        E_SLOT_TYPE_EMAIL_VIEW = 26,
        E_SLOT_TYPE_HEROBATTLE = 27,
        E_SLOT_TYPE_WORLDBOSS = 28,
        E_SLOT_TYPE_BAG_GEM = 29,
        E_SLOT_TYPE_INLAY_GEM_NEW = 30,
        E_SLOT_TYPE_FORGE_GEM = 31,
        E_SLOT_TYPE_HONORSHOP = 32,
        E_SLOT_TYPE_GUILD_STORE = 33,
        E_SLOT_TYPE_ARTIFACT_MAT = 34,
        E_SLOT_TYPE_MAX = 35,
    }

    /// <summary>
    /// When true, clicks, double clicks and long presses do nothing, and CreateIconSetEx stores the
    /// item but builds no icon set.
    /// </summary>
    public bool isInvisible;
    public UISprite icon;
    public UISprite bg;
    public UISprite fg;
    public UILabel label;
    public GameObject m_IconSet;
    public AudioClip grabSound;
    public AudioClip placeSound;
    public AudioClip errorSound;
    /// <summary>
    /// Shared by all slots and re-found by name in every slot's Start; UpdateCursor scales and
    /// moves it while an item is carried.
    /// </summary>
    private static GameObject cursorPanel;
    /// <summary>
    /// Component of m_IconSet, null whenever no icon set exists; the Hide/SetAmount helpers check
    /// for that, but SetIconSprite, SetMaskSprite, SetIconSetBgSprite, HideGreyIcon and
    /// ShowLightFrame need an icon set to exist.
    /// </summary>
    private DHBagItemIconSet mItemIconSetCS;
    [HideInInspector]
    public GameObject mPageObj;
    public DHSalesItem m_salesItem;
    protected DHBaseItem mItem;
    public int m_slotIndex;
    /// <summary>
    /// A locked slot ignores press, drag and drop, though a click on a filled locked slot still
    /// runs ClickHandler.
    /// </summary>
    public bool m_lock;
    /// <summary>
    /// Blocks drops onto this slot even when it is unlocked.
    /// </summary>
    public bool mCannotReplace;
    public SlotType m_eSlotType;
    /// <summary>
    /// Static press state shared by every slot, so only one press can be tracked at once;
    /// mDraggedItem is the pressed slot, or null if it was empty.
    /// </summary>
    private static DHUIItemSlot mDraggedItem;
    private static bool startTimer;
    private static float currTime;
    public static bool longPressMode;
    private DHTipsControl tipsControl;
    /// <summary>
    /// Follows OnEnable/OnDisable; only PlayIdentifyAnimation reads it.
    /// </summary>
    private bool mIsActvie;
    /// <summary>
    /// Set by CreateIconSetEx and forwarded to the tips panel by ClickHandler.
    /// </summary>
    private bool m_tipPanelHasCollider;
    private GameObject mHotEffect;

    public bool isCanIdentify = true;
    private string mText = string.Empty;
    /// <summary>
    /// Part this slot expects while empty; IsSamePart compares against it only when Item is null.
    /// </summary>
    public int m_part = -1;
    public bool m_canDoubleClick = true;
    /// <summary>
    /// Seconds a press must last before Update switches to long-press mode.
    /// </summary>
    private static float longPressTime = 0.15f;

    protected abstract DHBaseItem observedItem { get; }

    /// <summary>
    /// Setting a non-null item with an icon sprite assigned shows that item's icon, replacing the
    /// atlas only when its name differs; setting null leaves the icon as it was. The foreground
    /// overlay is hidden on every assignment.
    /// </summary>
    public DHBaseItem Item
    {
        get { return mItem; }
        set
        {
            mItem = value;
            if (mItem != null && icon != null)
            {
                icon.enabled = true;
                if (icon.atlas == null || icon.atlas.name != mItem.iconAtlas.name)
                {
                    icon.atlas = mItem.iconAtlas;
                }
                icon.spriteName = mItem.iconName;
            }
            if (fg != null)
            {
                fg.enabled = false;
            }
        }
    }

    /// <summary>
    /// Subscription lasts only while enabled, so a disabled slot misses rebuild requests until it
    /// is refreshed some other way.
    /// </summary>
    private void OnEnable()
    {
        mIsActvie = true;
        Messenger.AddListener<long>("UpdateItemSlot", UpdateSlot);
    }

    private void OnDisable()
    {
        mIsActvie = false;
        Messenger.RemoveListener<long>("UpdateItemSlot", UpdateSlot);
    }

    /// <summary>
    /// Unlike UpdateItemSlot this stays subscribed from Awake until OnDestroy, so disabled slots
    /// still follow in-use changes.
    /// </summary>
    private void Awake()
    {
        Messenger.AddListener<long, bool>("GreyIconSet", GreyIconSet);
        Messenger.MarkAsPermanent("GreyIconSet");
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<long, bool>("GreyIconSet", GreyIconSet);
    }

    /// <summary>
    /// initAtStart runs after cursorPanel is found, so subclass start-up can rely on it.
    /// </summary>
    private void Start()
    {
        cursorPanel = GameObject.Find("MyCursorPanel");
        initAtStart();
    }

    /// <summary>
    /// Looks the panel up by name only while nothing is cached; setTipsController can supply it
    /// earlier.
    /// </summary>
    private void FindTipsControl()
    {
        if (tipsControl == null)
        {
            GameObject tipsPanel = GameObject.Find("TipsPanel");
            if (tipsPanel != null)
            {
                tipsControl = tipsPanel.GetComponent<DHTipsControl>();
            }
        }
    }

    /// <summary>
    /// Runs 0.25s after OnClick unless OnDoubleClick stopped the timer. If long-press mode began
    /// meanwhile or the slot is empty, it hides the tips panel instead of acting on the click.
    /// </summary>
    private void OnClickHandler()
    {
        if (isInvisible)
        {
            return;
        }

        if (m_lock)
        {
            if (mItem != null)
            {
                ClickHandler();
            }
            return;
        }

        if (!longPressMode && mItem != null)
        {
            ClickHandler();
        }
        else
        {
            FindTipsControl();
            if (tipsControl != null)
            {
                tipsControl.HidePanel();
            }
        }
    }

    /// <summary>
    /// Restarting the timer means repeated clicks produce at most one deferred OnClickHandler; on a
    /// double click OnDoubleClick stops it, so ClickHandler does not also run.
    /// </summary>
    private void OnClick()
    {
        longPressMode = false;
        if (CanNotClick())
        {
            return;
        }
        DHMain.m_timerManager.StopTimer(OnClickHandler);
        DHMain.m_timerManager.StartTimer(OnClickHandler, 0.25f);
    }

    public virtual void LongPressed(DHUIItemSlot slot, bool isHilited)
    {
    }

    public virtual void initAtStart()
    {
    }

    /// <summary>
    /// Press records the time and the candidate slot for Update to promote. Release ends any long
    /// press: clears the cursor, hides the carried slot's overlay, reports LongPressed(this, false)
    /// when it holds a bag item, and always re-enables the scroll panel that Update disabled.
    /// </summary>
    private void OnPress(bool pressed)
    {
        if (CanNotDrag() || isInvisible || m_lock)
        {
            return;
        }

        if (pressed)
        {
            currTime = Time.time;
            startTimer = true;
            // An empty slot stores null here, so Update never enters long-press mode for it.
            mDraggedItem = (mItem != null) ? this : null;
            longPressMode = false;
        }
        else
        {
            startTimer = false;
            if (longPressMode)
            {
                UpdateCursor(null);
                if (mDraggedItem != null)
                {
                    mDraggedItem.fg.enabled = false;
                    if (mDraggedItem.mItem != null && mDraggedItem.mItem.m_bagItem != null)
                    {
                        LongPressed(this, false);
                    }
                }
            }
            SetDragPanelEnable(true);
        }
    }

    /// <summary>
    /// Moving before the long press fires cancels the pending promotion, so a quick drag scrolls
    /// the panel instead of picking up the item.
    /// </summary>
    private void OnDrag(Vector2 delta)
    {
        if (CanNotDrag())
        {
            return;
        }
        if (!m_lock && !longPressMode)
        {
            startTimer = false;
            UpdateCursor(null);
        }
    }

    /// <summary>
    /// go is the object dropped here; a drop counts only during long-press mode and only from a
    /// slot whose serial id is non-zero.
    /// </summary>
    private void OnDrop(GameObject go)
    {
        if (m_lock || mCannotReplace || go == null || !longPressMode)
        {
            return;
        }

        DHUIItemSlot sourceSlot = go.GetComponent("DHUIItemSlot") as DHUIItemSlot;
        if (sourceSlot != null && sourceSlot.GetItemSerId() != 0L)
        {
            // The source bag item is captured before Replace, because Replace moves the source
            // slot's item into this slot.
            BagItem sourceBagItem = null;
            if (sourceSlot.Item != null)
            {
                sourceBagItem = sourceSlot.Item.m_bagItem;
            }
            if (Replace(sourceSlot))
            {
                DHBagUtils.PlayItemSEOnDoubleClick(sourceBagItem);
            }
        }
    }

    /// <summary>
    /// The pending single click is stopped before the isInvisible check, so even an invisible slot
    /// cancels it; the tips panel is hidden through a broadcast before the subclass handler runs.
    /// </summary>
    private void OnDoubleClick()
    {
        longPressMode = false;
        if (!m_canDoubleClick)
        {
            return;
        }
        DHMain.m_timerManager.StopTimer(OnClickHandler);
        if (isInvisible)
        {
            return;
        }
        Messenger.Broadcast("HideTipControl");
        DHBagUtils.PlayItemSEOnDoubleClick(this);
        DoubleClickHandler();
    }

    public virtual void DoubleClickHandler()
    {
    }

    /// <summary>
    /// Expects Item to be non-null, as both callers check. An item flagged new (is_new 1) is marked
    /// seen locally as -1, its badge is hidden and the server is told, with target 1 for bag slots
    /// and 2 for any other slot type; then the tips panel shows this slot.
    /// </summary>
    public virtual void ClickHandler()
    {
        if (Item.m_bagItem != null && Item.m_bagItem.is_new == 1)
        {
            Item.m_bagItem.is_new = -1;
            HideIsNewSprite(true);

            HallItemIsNew msg = new HallItemIsNew();
            msg.itemSerId = Item.m_bagItem.ser_id;
            msg.target = (m_eSlotType == SlotType.E_SLOT_TYPE_BAG) ? 1 : 2;
            DHMain.App.SendNetworkMsg<HallItemIsNew>(MsgNode.E_CMD.E_HALL_ITEM_IS_NEW, msg);
        }

        FindTipsControl();
        if (tipsControl != null)
        {
            tipsControl.ShowWithItemSlot(this, m_tipPanelHasCollider);
        }
    }

    /// <summary>
    /// Swaps only the DHBaseItem values through the Item setter; icon set objects stay put
    /// (SwapSlotIconSet moves those). The base version always reports success, which makes OnDrop
    /// play the item sound.
    /// </summary>
    public virtual bool Replace(DHUIItemSlot slot)
    {
        DHBaseItem oldItem = mItem;
        Item = slot.Item;
        slot.Item = oldItem;
        return true;
    }

    /// <summary>
    /// A non-null argument carries the icon on the cursor, enlarged to 1.6x and pushed to z -100 so
    /// it draws in front; null clears the cursor and restores normal scale.
    /// </summary>
    private void UpdateCursor(GameObject iconSet)
    {
        if (iconSet != null)
        {
            cursorPanel.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
            cursorPanel.transform.localPosition = new Vector3(0f, 0f, -100f);
            DHUICursor.Set(iconSet);
        }
        else
        {
            DHUICursor.Clear();
            cursorPanel.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Promotes the press to long-press mode once, on the pressed slot only. Example: pressed at
    /// 10.00s, the first frame after 10.15s sets the mode, shows the overlay, notifies LongPressed,
    /// puts this slot on the cursor and freezes the scroll panel until release.
    /// </summary>
    private void Update()
    {
        if (startTimer && Time.time > currTime + longPressTime && mDraggedItem == this && !mDraggedItem.isInvisible)
        {
            longPressMode = true;
            fg.enabled = true;
            if (Item != null && Item.m_bagItem != null)
            {
                LongPressed(this, true);
            }
            UpdateCursor(gameObject);
            startTimer = false;
            SetDragPanelEnable(false);
        }
    }

    public virtual void setItem(DHBaseItem pItem)
    {
        Item = pItem;
    }

    /// <summary>
    /// Acts only when the slot sits in a UIDragPanelContents with a draggable panel whose state
    /// differs. On re-enable the panel is first recentred on mPageObj; the static sprite-animation
    /// flag follows the same on/off value.
    /// </summary>
    private void SetDragPanelEnable(bool enable)
    {
        UIDragPanelContents dragContents = GetComponent("UIDragPanelContents") as UIDragPanelContents;
        if (dragContents == null)
        {
            return;
        }

        UIDraggablePanel draggablePanel = dragContents.draggablePanel;
        if (draggablePanel != null && draggablePanel.enabled != enable)
        {
            UICenterOnChild centerOnChild = draggablePanel.gameObject.GetComponent("UICenterOnChild") as UICenterOnChild;
            if (centerOnChild != null && enable)
            {
                centerOnChild.centeredObject = mPageObj;
                centerOnChild.Recenter();
            }
            draggablePanel.enabled = enable;
            UISpriteAnimation.mStaActiveAnimation = enable;
        }
    }

    /// <summary>
    /// The overlay stays visible after Unlock, since Unlock does not hide it.
    /// </summary>
    public void Lock()
    {
        m_lock = true;
        fg.enabled = true;
    }

    public void Unlock()
    {
        m_lock = false;
    }

    public bool isLock()
    {
        return m_lock;
    }

    /// <summary>
    /// Exchanges icon set objects and their components between two slots and reparents each to its
    /// new slot; both slots must already have icon sets.
    /// </summary>
    public void SwapSlotIconSet(DHUIItemSlot srcSlot)
    {
        GameObject srcIconSet = srcSlot.m_IconSet;
        srcSlot.m_IconSet = m_IconSet;
        m_IconSet = srcIconSet;
        DHBagItemIconSet srcIconSetCS = srcSlot.mItemIconSetCS;
        srcSlot.mItemIconSetCS = mItemIconSetCS;
        mItemIconSetCS = srcIconSetCS;
        srcSlot.m_IconSet.transform.parent = srcSlot.transform;
        m_IconSet.transform.parent = transform;
    }

    /// <summary>
    /// Order matters little here, but Item = null does not clear the icon sprite, so this slot's
    /// icon keeps its old picture.
    /// </summary>
    public void Clear()
    {
        DestroyIconSet();
        if (fg != null)
        {
            fg.enabled = false;
        }
        Item = null;
    }

    /// <summary>
    /// Wraps the raw BagItem and builds without the tips-panel collider flag.
    /// </summary>
    public GameObject CreateIconSet(BagItem bagItem)
    {
        if (bagItem != null)
        {
            BagItemEx itemEx = new BagItemEx(bagItem);
            return CreateIconSetEx(itemEx, false);
        }
        return null;
    }

    /// <summary>
    /// Builds a fresh DHBaseItem holding the bag position and resolved icon, assigns it through the
    /// Item setter (which updates the icon sprite) and builds the icon set, unless the slot is
    /// invisible, in which case it returns null though Item is set.
    /// </summary>
    public GameObject CreateIconSetEx(BagItemEx bagItem, bool tipPanelHasCollider = false)
    {
        if (bagItem == null)
        {
            return null;
        }

        DHBaseItem baseItem = new DHBaseItem();
        baseItem.m_bagPos = bagItem.bag_index;
        baseItem.m_bagItem = bagItem;
        m_tipPanelHasCollider = tipPanelHasCollider;

        UIAtlas atlas = null;
        string iconName = null;
        GetItemIconRes(bagItem, ref atlas, ref iconName);
        baseItem.iconAtlas = atlas;
        baseItem.iconName = iconName;

        Item = baseItem;
        if (!isInvisible)
        {
            return CreateIconSet();
        }
        return null;
    }

    /// <summary>
    /// A null item leaves both refs as the caller passed them. Parts up to 8 take the equipment
    /// atlas; pets and eggs the pet atlas; mission items the festival atlas; everything else the
    /// gem atlas, where nine part codes get fixed sprite names and the rest use iconId.
    /// </summary>
    public static void GetItemIconRes(BagItemEx item, ref UIAtlas atlas, ref string iconName)
    {
        if (item == null)
        {
            return;
        }

        if (item.part <= 8)
        {
            atlas = DHBagUtils.GetEquipmentIconAtlas(item);
            iconName = item.iconId.ToString();
            return;
        }

        if (DHBagUtils.IsPet((BagItem)item) || DHBagUtils.IsPetsEgg((BagItem)item))
        {
            atlas = HallWindowMain.getPetIconAtlas(item.iconId);
            iconName = item.iconId.ToString();
        }
        else if (DHBagUtils.IsMissionItem((BagItem)item))
        {
            atlas = HallWindowMain.m_staActFestivalAtlas;
            iconName = item.iconId.ToString();
        }
        else
        {
            atlas = HallWindowMain.m_staGemAtlas;
            switch (item.part)
            {
                case 2102:
                    iconName = "gold_icon";
                    break;
                case 2101:
                    iconName = "63210102";
                    break;
                case 2108:
                    iconName = "63210101";
                    break;
                case 2103:
                    iconName = "honour_icon";
                    break;
                case 2104:
                    iconName = "exp_icon";
                    break;
                case 2107:
                    iconName = "org_stone_icon";
                    break;
                case 2106:
                    iconName = "friendship_icon";
                    break;
                case 2109:
                    iconName = "exploit_icon";
                    break;
                case 2111:
                    iconName = "union_property_icon";
                    break;
                default:
                    iconName = item.iconId.ToString();
                    break;
            }
        }
    }

    /// <summary>
    /// Loads the prefab through Resources on each call; setting transform.parent keeps world
    /// placement, so callers reset local scale and position afterwards.
    /// </summary>
    private GameObject InstantiateUnder(string prefabPath, Transform parent)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load(prefabPath));
        obj.transform.parent = parent;
        return obj;
    }

    /// <summary>
    /// Every call destroys the current icon set first, so it doubles as a full rebuild. Order
    /// matters: the background is shown before being hidden for kinds that do not use it, and the
    /// mask and amount depend on whether the item is identified.
    /// </summary>
    public GameObject CreateIconSet()
    {
        DestroyIconSet();
        if (Item == null || Item.m_bagItem == null)
        {
            // m_IconSet is null at this point, so an empty slot returns null.
            return m_IconSet;
        }

        BagItemEx bagItem = Item.m_bagItem;

        m_IconSet = InstantiateUnder("Prefabs/ItemIconSet", transform);
        m_IconSet.transform.localScale = new Vector3(1f, 1f, 1f);
        m_IconSet.transform.localPosition = new Vector3(0f, 0f, -2f);
        mItemIconSetCS = m_IconSet.GetComponent<DHBagItemIconSet>();

        // A strength level of 5 gives "[00ff00]+5", which NGUI draws in green; level 0 leaves the
        // prefab's label text.
        if (bagItem.strength_lv > 0)
        {
            mItemIconSetCS.mImprLvLabel.text = "[00ff00]+" + bagItem.strength_lv;
        }

        GameObject imprAnim = DHBagUtils.CreateImpredAnim(bagItem.strength_lv, bagItem.quality, m_IconSet.transform.position);
        if (imprAnim != null)
        {
            imprAnim.transform.parent = m_IconSet.transform;
            imprAnim.transform.localPosition = new Vector3(0f, 0f, 0f);
            UISprite animSprite = imprAnim.GetComponent<UISprite>();
            if (animSprite != null)
            {
                animSprite.MakePixelPerfect();
            }
        }

        SetIconSetBgSprite();
        SetIconSprite(Item.iconAtlas, Item.iconName);
        HideIsNewSprite(bagItem.is_new != 1);

        if (!DHBagUtils.IsEquipment((BagItem)bagItem) && !DHBagUtils.IsSynthesisPlan(GetItemPart())
            && !DHBagUtils.IsPet((BagItem)bagItem) && !DHBagUtils.IsPetsEgg((BagItem)bagItem))
        {
            HideIconSetBgSprite(true);
        }

        // Unidentified items show an "x" mask plus a front mask, or "unknown", depending on the
        // fix-player check, and never show an amount.
        if (DHBagUtils.ItemIsUnidentified(bagItem.attr))
        {
            HideMaskSprite(false);
            if (!DHBagUtils.EquipmentIsFixPlayer((BagItem)bagItem))
            {
                SetMaskSprite(HallWindowMain.m_staGemAtlas, "x");
                mItemIconSetCS.CreateFrontMaskSprite();
            }
            else
            {
                SetMaskSprite(HallWindowMain.m_staGemAtlas, "unknown");
            }
            HideAmountLabel(true);
        }
        else
        {
            UpdateMaskSprite(bagItem);

            // A stack of 12 shows "12"; a synthesis plan with rqr_lv 30 shows "Lv.30"; other items
            // hide the label.
            if (CanShowAmountLabel())
            {
                SetAmountLabelText(bagItem.amount.ToString());
            }
            else if (DHBagUtils.IsSynthesisPlan(this))
            {
                SetAmountLabelText(string.Format("Lv.{0}", bagItem.rqr_lv));
            }
            else
            {
                HideAmountLabel(true);
            }

            if (DHBagUtils.IsMagicStone(this))
            {
                mItemIconSetCS.m_NameLabel.text = bagItem.attr;
            }
        }

        if (DHBagUtils.IsPetsEgg((BagItem)bagItem))
        {
            UpdateEggState(bagItem);
        }

        CreateSocketGems(bagItem);

        // Reapplies the stored in-use state through the serial-keyed handler, so slot types where
        // CanNotGrey is true never show it.
        GreyIconSet(bagItem.isInUsed);
        // In the bag while the stall window is open, items that cannot go on a stall show the
        // in-use sprite without changing isInUsed.
        if (m_eSlotType == SlotType.E_SLOT_TYPE_BAG
            && HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_STALL
            && !DHBagUtils.CanOnStall((BagItem)bagItem))
        {
            HideGreyIcon(false);
        }

        return m_IconSet;
    }

    /// <summary>
    /// Masks apply only where CanShowMaskSprite allows: equipment, plans and skill books show "x"
    /// when failing the fix-player check, else "lock" when the required level exceeds the player's;
    /// treasure boxes and pets show only "lock"; other items hide the mask.
    /// </summary>
    private void UpdateMaskSprite(BagItemEx bagItem)
    {
        if (!DHBagUtils.CanShowMaskSprite(this))
        {
            HideMaskSprite(true);
            return;
        }

        if (DHBagUtils.IsEquipment(this) || DHBagUtils.IsSynthesisPlan(this) || DHBagUtils.IsSkillBook(this))
        {
            if (!DHBagUtils.EquipmentIsFixPlayer((BagItem)bagItem))
            {
                SetMaskSprite(HallWindowMain.m_staGemAtlas, "x");
            }
            else if (DHBagUtils.ItemRqrLvLargerThanPlayer(bagItem))
            {
                SetMaskSprite(HallWindowMain.m_staGemAtlas, "lock");
            }
            else
            {
                HideMaskSprite(true);
            }
        }
        else if (DHBagUtils.IsTreasureBox(this) || DHBagUtils.IsPet(this))
        {
            if (DHBagUtils.ItemRqrLvLargerThanPlayer(bagItem))
            {
                SetMaskSprite(HallWindowMain.m_staGemAtlas, "lock");
            }
            else
            {
                HideMaskSprite(true);
            }
        }
        else
        {
            HideMaskSprite(true);
        }
    }

    /// <summary>
    /// Eggs that cannot hatch get a cooldown widget bound to the bag item, except in store or none
    /// slots. Hatchable eggs in bag or storage get a sprite overlay at depth 5. Hatchable eggs in
    /// any other slot type except none have canHatch cleared on this BagItemEx.
    /// </summary>
    private void UpdateEggState(BagItemEx bagItem)
    {
        if (!bagItem.canHatch)
        {
            if (m_eSlotType != SlotType.E_SLOT_TYPE_STORE && m_eSlotType != SlotType.E_SLOT_TYPE_NONE)
            {
                GameObject eggCD = InstantiateUnder("Prefabs/Pet/EggSlotCD", m_IconSet.transform);
                eggCD.transform.localPosition = new Vector3(28f, -20f, -3f);
                eggCD.transform.localScale = new Vector3(22f, 22f, 1f);
                DHPetEggSlotCD eggSlotCD = eggCD.GetComponent<DHPetEggSlotCD>();
                eggSlotCD.mEggItem = bagItem;
            }
        }
        else if (m_eSlotType == SlotType.E_SLOT_TYPE_BAG || m_eSlotType == SlotType.E_SLOT_TYPE_STORAGE)
        {
            GameObject brokenIcon = new GameObject();
            UISprite brokenSprite = NGUITools.AddSprite(brokenIcon, DHBagUtils.GetGemAtlas(bagItem), "45000021");
            brokenIcon.transform.parent = m_IconSet.transform;
            brokenIcon.name = "broken_icon";
            brokenIcon.transform.localScale = new Vector3(1f, 1f, 1f);
            brokenIcon.transform.localPosition = new Vector3(0f, 0f, -2f);
            brokenIcon.layer = LayerMask.NameToLayer("ui");
            DHUtils.removeWidgetAt<UIPanel>(brokenIcon);
            brokenSprite.MakePixelPerfect();
            brokenSprite.depth = 5;
            brokenSprite.gameObject.layer = LayerMask.NameToLayer("ui");
        }
        else if (m_eSlotType != SlotType.E_SLOT_TYPE_NONE)
        {
            bagItem.canHatch = false;
        }
    }

    /// <summary>
    /// The prefab has two socket objects of its own; they show only when the item has sockets.
    /// </summary>
    private void SetSocketGemsActive(bool active)
    {
        if (mItemIconSetCS.socketGem1 != null)
        {
            mItemIconSetCS.socketGem1.SetActive(active);
        }
        if (mItemIconSetCS.socketGem2 != null)
        {
            mItemIconSetCS.socketGem2.SetActive(active);
        }
    }

    /// <summary>
    /// Index 1 is top-left, 2 bottom-right, 3 top-right, 4 bottom-left; any other index lands in
    /// the centre, so a fifth socket would overlap the icon.
    /// </summary>
    private static Vector3 GetSocketGemPosition(int socketIndex)
    {
        switch (socketIndex)
        {
            case 1:
                return new Vector3(-20f, 20f, -3f);
            case 2:
                return new Vector3(20f, -20f, -3f);
            case 3:
                return new Vector3(20f, 20f, -3f);
            case 4:
                return new Vector3(-20f, -20f, -3f);
            default:
                return new Vector3(0f, 0f, -3f);
        }
    }

    /// <summary>
    /// The socket count comes from the attr string; each socket 1..N gets an empty SocketGem, and
    /// its gem sprite shows only if a parsed gem entry has that socket index, the first match
    /// winning. Example: 3 sockets with one gem at index 2 give three sockets, the gem showing at
    /// bottom-right.
    /// </summary>
    private void CreateSocketGems(BagItemEx bagItem)
    {
        int socketAmount = DHBagUtils.GetItemSocketAmount(bagItem.attr);
        if (socketAmount <= 0)
        {
            SetSocketGemsActive(false);
            return;
        }

        SetSocketGemsActive(true);
        ArrayList gemAttrList = DHBagUtils.GetEqGemAttrList(bagItem.attr);
        for (int socketIndex = 1; socketIndex <= socketAmount; socketIndex++)
        {
            GameObject socketObj = InstantiateUnder("Prefabs/SocketGem", m_IconSet.transform);
            socketObj.transform.localScale = new Vector3(1f, 1f, 1f);
            DHItemSocketGem socketGem = socketObj.GetComponent<DHItemSocketGem>();
            socketGem.m_gemSprite.gameObject.SetActive(false);
            socketObj.transform.localPosition = GetSocketGemPosition(socketIndex);

            foreach (DHBagUtils.GemRegexAttr gemAttr in gemAttrList)
            {
                if (gemAttr.m_socketIndex == socketIndex)
                {
                    socketGem.m_gemSprite.gameObject.SetActive(true);
                    socketGem.m_gemSprite.spriteName = DHBagUtils.GetGemSpriteNameByPart(gemAttr.m_part, gemAttr.m_lv);
                    break;
                }
            }
        }
    }

    public DHBagItemIconSet GetIconSetCS()
    {
        return mItemIconSetCS;
    }

    /// <summary>
    /// MakePixelPerfect resizes the sprite to the new sprite's native size.
    /// </summary>
    public void SetIconSprite(UIAtlas atlas, string spriteName)
    {
        UISprite sprite = GetIconSprite();
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        sprite.MakePixelPerfect();
    }

    public UISprite GetIconSprite()
    {
        DHBagItemIconSet iconSet = GetIconSetCS();
        return iconSet != null ? iconSet.m_iconSprite : null;
    }

    /// <summary>
    /// The "lock" sprite sits in the top-right corner at (20, 20); any other mask is centred. The
    /// existing z is kept so the layer order inside the icon set does not change.
    /// </summary>
    public void SetMaskSprite(UIAtlas atlas, string spriteName)
    {
        UISprite sprite = GetMaskSprite();
        sprite.gameObject.SetActive(true);
        sprite.spriteName = spriteName;
        sprite.MakePixelPerfect();

        float z = sprite.transform.localPosition.z;
        if (spriteName == "lock")
        {
            sprite.transform.localPosition = new Vector3(20f, 20f, z);
        }
        else
        {
            sprite.transform.localPosition = new Vector3(0f, 0f, z);
        }
    }

    public UISprite GetMaskSprite()
    {
        DHBagItemIconSet iconSet = GetIconSetCS();
        return iconSet != null ? iconSet.m_maskSprite : null;
    }

    public void HideIsNewSprite(bool hide)
    {
        DHBagItemIconSet iconSet = GetIconSetCS();
        if (iconSet != null)
        {
            iconSet.m_isNewSprite.gameObject.SetActive(!hide);
        }
    }

    public void HideMaskSprite(bool hide)
    {
        DHBagItemIconSet iconSet = GetIconSetCS();
        if (iconSet != null)
        {
            iconSet.m_maskSprite.gameObject.SetActive(!hide);
        }
    }

    public void HideIconSetBgSprite(bool hide)
    {
        DHBagItemIconSet iconSet = GetIconSetCS();
        if (iconSet != null)
        {
            iconSet.m_bgSprite.gameObject.SetActive(!hide);
        }
    }

    /// <summary>
    /// The background sprite name comes from the item's part and quality.
    /// </summary>
    public void SetIconSetBgSprite()
    {
        if (Item != null && Item.m_bagItem != null)
        {
            DHBagItemIconSet iconSet = GetIconSetCS();
            iconSet.m_bgSprite.gameObject.SetActive(true);
            iconSet.m_bgSprite.spriteName = DHBagUtils.GetQualityBgName(Item.m_bagItem.part, Item.m_bagItem.quality);
        }
    }

    public void HideAmountLabel(bool hide)
    {
        DHBagItemIconSet iconSet = GetIconSetCS();
        if (iconSet != null)
        {
            iconSet.m_amountLabel.gameObject.SetActive(!hide);
        }
    }

    public void SetAmountLabelText(string text)
    {
        DHBagItemIconSet iconSet = GetIconSetCS();
        if (iconSet != null)
        {
            iconSet.m_amountLabel.text = text;
        }
    }

    public void SetAmountLabelText(int amount)
    {
        SetAmountLabelText(amount.ToString());
    }

    /// <summary>
    /// Refreshes only the count text without rebuilding the icon set; nothing happens when the item
    /// should not show an amount.
    /// </summary>
    public void UpdateAmountText()
    {
        if (Item != null && Item.m_bagItem != null && CanShowAmountLabel())
        {
            SetAmountLabelText(Item.m_bagItem.amount);
        }
    }

    /// <summary>
    /// DestroyImmediate removes the old object at once, so CreateIconSet can instantiate its
    /// replacement in the same frame without two icon sets coexisting under the slot.
    /// </summary>
    public void DestroyIconSet()
    {
        if (m_IconSet != null)
        {
            Object.DestroyImmediate(m_IconSet);
            m_IconSet = null;
            mItemIconSetCS = null;
        }
    }

    public void UpdateIconSet()
    {
        CreateIconSet();
    }

    /// <summary>
    /// Effects are parented to the slot, not the icon set, so they survive icon set rebuilds;
    /// nothing here destroys them.
    /// </summary>
    private void PlayAnimation(string prefabPath, Vector3 localPosition)
    {
        GameObject anim = InstantiateUnder(prefabPath, transform);
        anim.transform.localScale = new Vector3(1f, 1f, 1f);
        anim.transform.localPosition = localPosition;
    }

    /// <summary>
    /// Skipped while the slot is disabled.
    /// </summary>
    public void PlayIdentifyAnimation()
    {
        if (mIsActvie)
        {
            PlayAnimation("Prefabs/CommonUI/IdentifyAnimation", new Vector3(0f, 0f, -4f));
        }
    }

    public void PlayInlayAnimation()
    {
        PlayAnimation("Prefabs/CommonUI/InlayAnimation", new Vector3(0f, 0f, -4f));
    }

    public void PlayWithdrawAnimation()
    {
        PlayAnimation("Prefabs/CommonUI/WithdrawAnimation", new Vector3(0f, 0f, -4f));
    }

    public void PlaySynthesisingEqAnimation()
    {
        PlayAnimation("Prefabs/CommonUI/SynthesisingEqAnimation", new Vector3(0f, 0f, -4f));
    }

    public void PlaySynthesisedEqAnimation()
    {
        PlayAnimation("Prefabs/CommonUI/SynthesisedEqAnimation", new Vector3(0f, 0f, -4f));
    }

    public void PlayImprEqAnimation()
    {
        PlayAnimation("Prefabs/CommonUI/ImprAnimation", new Vector3(0f, -14f, -4f));
    }

    public void PlaySynthesisGemAnimation()
    {
        PlayAnimation("Prefabs/CommonUI/SynthesisGemAnimation", new Vector3(0f, 0f, -4f));
    }

    /// <summary>
    /// Also tweens the icon set, so one must exist.
    /// </summary>
    public void PlayChangeEqAnimation()
    {
        PlayAnimation("Prefabs/Bag/ChangeEqAnimation", new Vector3(0f, 0f, -1f));
        GetIconSetCS().PlayTweenAnim();
    }

    /// <summary>
    /// Creates at most one effect per slot until DestroyHotItemEffect removes it.
    /// </summary>
    public void PlayHotItemEffect()
    {
        if (mHotEffect == null)
        {
            mHotEffect = InstantiateUnder("Prefabs/Bag/HotItemAnim", transform);
            mHotEffect.transform.localScale = new Vector3(106f, 106f, 1f);
            mHotEffect.transform.localPosition = new Vector3(0f, 1f, -1f);
        }
    }

    public void DestroyHotItemEffect()
    {
        if (mHotEffect != null)
        {
            // Destroy is deferred to the end of the frame, but the field is cleared now so a new
            // effect can be created straight away.
            Object.Destroy(mHotEffect);
            mHotEffect = null;
        }
    }

    /// <summary>
    /// Only the first controller sticks; later calls are ignored once one is cached.
    /// </summary>
    public void setTipsController(DHTipsControl pTC)
    {
        if (tipsControl == null)
        {
            tipsControl = pTC;
        }
    }

    public void ActiveIconSet(bool active)
    {
        if (m_IconSet != null)
        {
            m_IconSet.SetActive(active);
        }
    }

    /// <summary>
    /// Uses this slot's own serial id, so Item and its bag item must be set.
    /// </summary>
    public void GreyIconSet(bool grey)
    {
        GreyIconSet(Item.m_bagItem.ser_id, grey);
    }

    /// <summary>
    /// The broadcast reaches every slot, but only slots holding that serial id update the item's
    /// isInUsed flag and in-use sprite; items already marked seen (is_new -1) have their new badge
    /// hidden again.
    /// </summary>
    private void GreyIconSet(long serId, bool grey)
    {
        if (CanNotGrey())
        {
            return;
        }

        if (Item != null && Item.m_bagItem.ser_id == serId)
        {
            DHBagItemIconSet iconSet = GetIconSetCS();
            Item.m_bagItem.isInUsed = grey;
            if (iconSet != null)
            {
                iconSet.m_inUsedSprite.gameObject.SetActive(grey);
            }
            if (Item.m_bagItem.is_new == -1)
            {
                HideIsNewSprite(true);
            }
        }
    }

    /// <summary>
    /// Shows or hides the in-use sprite directly without touching isInUsed; needs an icon set.
    /// </summary>
    public void HideGreyIcon(bool hide)
    {
        mItemIconSetCS.m_inUsedSprite.gameObject.SetActive(!hide);
    }

    public void ResetStatus()
    {
        if (Item != null)
        {
            Item.m_bagItem.ResetStatus();
        }
    }

    /// <summary>
    /// An empty slot never matches, even another empty slot.
    /// </summary>
    public bool IsSameItem(DHUIItemSlot slot)
    {
        return Item != null && Item.m_bagItem.ser_id == slot.GetItemSerId();
    }

    /// <summary>
    /// Filled slots compare item parts; empty slots compare m_part. An empty other slot gives -1,
    /// so it matches an empty slot whose m_part is still the default -1.
    /// </summary>
    public bool IsSamePart(DHUIItemSlot slot)
    {
        if (Item != null && Item.m_bagItem.part == slot.GetItemPart())
        {
            return true;
        }
        return Item == null && m_part == slot.GetItemPart();
    }

    public bool IsEmpty()
    {
        return Item == null;
    }

    public bool IsGrey()
    {
        return Item != null && Item.m_bagItem.isInUsed;
    }

    /// <summary>
    /// Empty inlay-gem slots and the nine fixed-sprite part codes from GetItemIconRes are not
    /// clickable; an empty slot's part -1 falls to default and stays clickable.
    /// </summary>
    private bool CanNotClick()
    {
        if (m_eSlotType == SlotType.E_SLOT_TYPE_INLAY_GEM && GetItemSerId() == 0L)
        {
            return true;
        }

        switch (GetItemPart())
        {
            case 2102:
            case 2108:
            case 2101:
            case 2103:
            case 2104:
            case 2107:
            case 2106:
            case 2109:
            case 2111:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Slot types listed here never show the in-use sprite and never change isInUsed through
    /// GreyIconSet.
    /// </summary>
    private bool CanNotGrey()
    {
        switch (m_eSlotType)
        {
            case SlotType.E_SLOT_TYPE_IMPROVEMENT:
            case SlotType.E_SLOT_TYPE_SYNTHESIS_GEM:
            case SlotType.E_SLOT_TYPE_SYNTHESIS_EQ:
            case SlotType.E_SLOT_TYPE_INLAY_EQ:
            case SlotType.E_SLOT_TYPE_INLAY_GEM:
            case SlotType.E_SLOT_TYPE_SALVAGE:
            case SlotType.E_SLOT_TYPE_INHERIT:
            case SlotType.E_SLOT_TYPE_REFINING:
            case SlotType.E_SLOT_TYPE_CLEAN_ATTR:
            case SlotType.E_SLOT_TYPE_SYNTHESIS_MS:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Besides empty inlay-gem slots, the listed slot types ignore both press and drag.
    /// </summary>
    private bool CanNotDrag()
    {
        if (m_eSlotType == SlotType.E_SLOT_TYPE_INLAY_GEM && GetItemSerId() == 0L)
        {
            return true;
        }

        switch (m_eSlotType)
        {
            case SlotType.E_SLOT_TYPE_REWARD:
            case SlotType.E_SLOT_TYPE_ACTIVITY:
            case SlotType.E_SLOT_TYPE_FOLLIS:
            case SlotType.E_SLOT_TYPE_VIEW_ONLY:
            case SlotType.E_SLOT_TYPE_NONE:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Returns true for an empty slot, though both callers check for an item first. Part 2106 is
    /// not in the final list, so those items keep their amount label.
    /// </summary>
    private bool CanShowAmountLabel()
    {
        if (Item == null)
        {
            return true;
        }

        if (Item.m_bagItem.part <= 8
            || m_eSlotType == SlotType.E_SLOT_TYPE_INLAY_GEM
            || m_eSlotType == SlotType.E_SLOT_TYPE_PET
            || m_eSlotType == SlotType.E_SLOT_TYPE_RUNE
            || DHBagUtils.IsTreasureBox(this)
            || m_eSlotType == SlotType.E_SLOT_TYPE_ACTIVITY
            || m_eSlotType == SlotType.E_SLOT_TYPE_FOLLIS)
        {
            return false;
        }

        if (DHBagUtils.CanBeEquiped(this) || DHBagUtils.IsPetsEgg(this)
            || DHBagUtils.IsSynthesisPlan(this) || DHBagUtils.IsMagicStone(this))
        {
            return false;
        }

        switch (GetItemPart())
        {
            case 2102:
            case 2108:
            case 2101:
            case 2103:
            case 2104:
            case 2107:
            case 2109:
            case 2111:
                return false;
            default:
                return true;
        }
    }

    /// <summary>
    /// 0 means empty; OnDrop, CanNotClick and CanNotDrag rely on that.
    /// </summary>
    public long GetItemSerId()
    {
        return Item != null ? Item.m_bagItem.ser_id : 0L;
    }

    public int GetItemAmount()
    {
        return !IsEmpty() ? Item.m_bagItem.amount : 0;
    }

    public int GetItemPart()
    {
        return Item != null ? Item.m_bagItem.part : -1;
    }

    /// <summary>
    /// Rebuilds the whole icon set only when the broadcast serial id matches this slot's item.
    /// </summary>
    private void UpdateSlot(long serId)
    {
        if (!IsEmpty() && serId == GetItemSerId())
        {
            CreateIconSet();
        }
    }

    /// <summary>
    /// Needs an icon set; nothing in this class turns the frame off again, but the next rebuild
    /// makes a fresh icon set.
    /// </summary>
    public void ShowLightFrame()
    {
        mItemIconSetCS.mLightFrame.SetActive(true);
    }
}
