/*
 * Singleton controller for the item tooltip: an attribute panel for the chosen slot and an
 * optional comparison panel for the equipped item in the same part. ShowWithItemSlot moves the
 * highlight to the new slot, clears both panels, decides whether a comparison applies and fills
 * the panels. HidePanel clears and hides everything and removes the highlight. While enabled, it
 * also hides when the HideTipControl message is broadcast.
 */
using UnityEngine;

public class DHTipsControl : MonoBehaviour
{
    private static DHTipsControl mSelf = null;
    public static DHTipsControl Self
    {
        get
        {
            return mSelf;
        }
    }


    public Vector2 offset = new Vector2();
    public GameObject m_ItemAttrViewPanel;
    public GameObject m_EquipCmpViewPanel;    
    public GameObject mMaskBgObj;
    /// <summary>
    /// Set to true by HidePanel and to false by ShowWithItemSlot.
    /// </summary>
    public bool panelIsHiden = false;
    public GameObject m_bgCollider;

    private DHUIItemSlot mCurrSlot;
    private DHItemAttrShow itemAttrViewShow;
    private DHItemAttrShow equipCmpViewShow;

    public DHItemAttrShow ItemAttrViewShow {
        get {
            return itemAttrViewShow;
        }
    }

    void OnDestroy()
    {
        mSelf = null;
    }


    void OnEnable()
    {
        mSelf = this;

		// OnDisable removes the listener added here, so each enable registers HidePanel once.
		Messenger.AddListener ("HideTipControl", HidePanel);
		Messenger.MarkAsPermanent ("HideTipControl");
	}

    void OnDisable()
    {
        Messenger.RemoveListener("HideTipControl", HidePanel);
    }

    // Use this for initialization
    void Awake() {
        // Both DHItemAttrShow components are cached before HidePanel uses them, so both panels and
        // m_bgCollider must be assigned.
        mSelf = this;

        itemAttrViewShow = m_ItemAttrViewPanel.GetComponent<DHItemAttrShow>();
        equipCmpViewShow = m_EquipCmpViewPanel.GetComponent<DHItemAttrShow>();
        HidePanel();
    }


    public void ShowWithItemSlot(DHUIItemSlot slot, bool hasCollider = false)
    {
        bool showCmpViewPanel = false;
        m_bgCollider.SetActive(hasCollider);

        // The previous slot's highlight is turned off before the new one is lit; the new slot must
        // have a non-null fg.
        if (mCurrSlot != null && mCurrSlot.fg != null)
        {
            mCurrSlot.fg.enabled = false;
            mCurrSlot = null;
        }

        mCurrSlot = slot;
        mCurrSlot.fg.enabled = true;

        if (itemAttrViewShow)
        {
            itemAttrViewShow.DestoryAllDynamicObjs();
        }

        if (equipCmpViewShow)
        {
            equipCmpViewShow.DestoryAllDynamicObjs();
        }

        if (m_ItemAttrViewPanel != null)
        {
            m_ItemAttrViewPanel.SetActive(true);
        }
        panelIsHiden = false;
        // While the first-pay window is active, its background collider gets true here and false
        // in HidePanel.
        if (DHFirstPayWindow.Self != null && DHFirstPayWindow.Self.IsActive)
            DHFirstPayWindow.Self.BgColliderFloat(true);

        itemAttrViewShow.mShowCmpViewPanel = false;
        // For a locked slot no comparison is decided: showCmpViewPanel stays false and the
        // comparison panel is left alone.
        if (!slot.m_lock)
        {
            // A comparison needs an item that EquipmentIsFixPlayer accepts and IsSynthesisPlan
            // rejects. In the character window it must also come from a bag slot; in the stall,
            // store, E_JJC and storage windows it may come from any slot.
            if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_CHARACTER && slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_BAG
                && DHBagUtils.EquipmentIsFixPlayer(slot.Item.m_bagItem) && !DHBagUtils.IsSynthesisPlan(slot.Item.m_bagItem)) //背包、角色
            {
                showCmpViewPanel = true;
            }
            else if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_STALL && DHBagUtils.EquipmentIsFixPlayer(slot.Item.m_bagItem)
                && !DHBagUtils.IsSynthesisPlan(slot.Item.m_bagItem)) //摆摊
            {
                showCmpViewPanel = true;
            }
            else if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_STORE && DHBagUtils.EquipmentIsFixPlayer(slot.Item.m_bagItem)
                && !DHBagUtils.IsSynthesisPlan(slot.Item.m_bagItem)) //商店
            {
                showCmpViewPanel = true;
            }
            else if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_JJC && DHBagUtils.EquipmentIsFixPlayer(slot.Item.m_bagItem)
                && !DHBagUtils.IsSynthesisPlan(slot.Item.m_bagItem)) //竞技场
            {
                showCmpViewPanel = true;
            }
            else if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_STORAGE && DHBagUtils.EquipmentIsFixPlayer(slot.Item.m_bagItem)
                && !DHBagUtils.IsSynthesisPlan(slot.Item.m_bagItem)) //仓库
            {
                showCmpViewPanel = true;
            }
            else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_EQUIPMENT && DHBagUtils.EquipmentIsFixPlayer(slot.Item.m_bagItem)
                     && !DHBagUtils.IsSynthesisPlan(slot.Item.m_bagItem)) //已装备物品
            {
                // Outside those windows, an equipment-type slot compares only when its server id
                // is not among the player's equipped items.
                bool bIsEquipped = false;
                for (int i = 0; i < DHMain.playerFunction.mEquipmentList.Count; i++)
                {
                    BagItemEx tempEquip = (BagItemEx)DHMain.playerFunction.mEquipmentList[i];
                    if (tempEquip.ser_id == slot.GetItemSerId())
                    {
                        bIsEquipped = true;
                        break;
                    }
                }
                if (!bIsEquipped)
                {
                    showCmpViewPanel = true;
                }
            }

            //处理技能书
            if (DHBagUtils.IsSkillBook(slot))
            {
                // Skill books never show a comparison, whatever the window.
                showCmpViewPanel = false;
            }

            //判断道具类型及所在区域，显示指定类型装备Cmp框
            if (showCmpViewPanel)
            {
                // If nothing is equipped in the item's part, the comparison panel is hidden, but
                // the attribute panel still receives true for showCmpViewPanel.
                BagItemEx currentItem = DHMain.playerFunction.EquipListFindItemByPart(slot.Item.m_bagItem.part);
                if (currentItem != null)
                {
                    m_EquipCmpViewPanel.SetActive(true);
                    equipCmpViewShow.mShowCmpViewPanel = true;
                    equipCmpViewShow.CmpPanelShow(currentItem);
                }
                else
                {
                    m_EquipCmpViewPanel.SetActive(false);
                }
            }
            else
            {
                if ( m_EquipCmpViewPanel != null )
                    m_EquipCmpViewPanel.SetActive(false);
            }
        }
        itemAttrViewShow.ShowWithItemSlot(slot, showCmpViewPanel);
    }

    /// <summary>
    /// Called from Awake, from the close button and on the HideTipControl message; it clears
    /// dynamic content on both panels before hiding them.
    /// </summary>
    public void HidePanel()
    {
        m_bgCollider.SetActive(false);
        itemAttrViewShow.DestoryAllDynamicObjs();
        equipCmpViewShow.DestoryAllDynamicObjs();
        m_ItemAttrViewPanel.SetActive(false);
        m_EquipCmpViewPanel.SetActive(false);
        panelIsHiden = true;
        if (DHFirstPayWindow.Self != null && DHFirstPayWindow.Self.IsActive)
            DHFirstPayWindow.Self.BgColliderFloat(false);
        if (mCurrSlot != null && mCurrSlot.fg != null)
        {
            mCurrSlot.fg.enabled = false;
            mCurrSlot = null;
        }
    }
}
