/*
 * Inlay tab of the equipment window, linking the selected equipment, its gem sockets and a
 * ten-slot gem bag. Awake builds the bag slots from a prefab and labels the sockets. OnEnable,
 * when a selection exists, publishes this instance in m_self, adjusts the background and loads the
 * item. SelectedItem finds the gem part for the equipment, fills the sockets from the equipment's
 * attribute string, and fills bag slot i with the player's gem of that part at level i+1. The
 * static PreInlayEq and GetEmptyGemSlot let the slot classes reach the active panel; they do
 * nothing or return null while m_self is null.
 */
using System.Collections;
using UnityEngine;

class DHEquipmentInlayPanel : MonoBehaviour
{
    public DHEquipInlayGemSlot[] m_gemSlotList;
    /// <summary>
    /// Fixed at ten slots, one per gem level: slot i holds level i+1.
    /// </summary>
    private DHEquipBagGemSlot[] m_bagSlotList = new DHEquipBagGemSlot[10];
    public UIGrid m_bagSlotGrid;
    public DHUIBagSlot m_equipSlot;
    public Transform m_bgPanel;
    public UISprite m_frameSprite;

    private BagItemEx m_currItem;
    /// <summary>
    /// Set in SelectedItem from the equipment part and read by RefreshGemBag, so it must be
    /// assigned first.
    /// </summary>
    private int m_gemPartId;

    /// <summary>
    /// Non-null only between an OnEnable that found a selection and the next OnDisable.
    /// </summary>
    private static DHEquipmentInlayPanel m_self = null;

    private void Awake()
    {
        for (int i = 0; i < m_bagSlotList.Length; i++)
        {
            if (null != m_bagSlotList[i])
            {
                GameObject.DestroyImmediate(m_bagSlotList[i].gameObject);
            }

            GameObject go = (GameObject)Instantiate(Resources.Load("Prefabs/ui/other/BagGemSlot"));
            if (null != go)
            {
                DHEquipBagGemSlot slot = go.GetComponent<DHEquipBagGemSlot>();
                if (null != slot)
                {
                    go.transform.parent = m_bagSlotGrid.transform;
                    go.transform.localPosition = new Vector3(0, 0, -5);
                    go.transform.localScale = Vector3.one;
                    go.SetActive(true);
                    slot.fg.enabled = false;
                    slot.mCannotReplace = false;
                    slot.m_eSlotType = DHUIItemSlot.SlotType.E_SLOT_TYPE_BAG_GEM;
                    // Index i is kept on the slot, and it matches the gem level i+1 filled in
                    // RefreshGemBag.
                    slot.m_slotIndex = i;
                    m_bagSlotList[i] = slot;
                }
            }
        }

        m_bagSlotGrid.repositionNow = true;

        for (int i = 0; i < m_gemSlotList.Length; i++)
        {
            DHEquipInlayGemSlot slot = m_gemSlotList[i];
            slot.fg.enabled = false;
            // The hint shows i+2, which is the lowest quality that opens socket i under the lock
            // rule in RefreshGemSlotsForEquip.
            slot.label.text = string.Format(Localization.GetValue("EQUIP_GEM_SLOT_HINT_LABEL"), i + 2);
            slot.HideAmountLabel(true);
            slot.m_slotIndex = i;
        }

        m_equipSlot.mCannotReplace = true;
        m_equipSlot.m_canDoubleClick = false;
    }

    private void OnEnable()
    {
        Messenger.AddListener<BagItemEx>("DELEGATE_NAME_SELECT_EQUIP", SelectedItem);

        Messenger.MarkAsPermanent("DELEGATE_NAME_SELECT_EQUIP");

        if (null == DHEquipmentSelectBtn.SelectedButton)
        {
            return;
        }

        DHEquipmentMainWindow.CurrFuncType = DHEquipmentMainWindow.FunctionType.eInlay;
        // Published only after the selection check, so without a selection the static helpers stay
        // inactive.
        m_self = this;

        // These background and frame values are for this tab, and OnDisable puts back the values
        // used by the other tabs.
        m_bgPanel.localPosition = new Vector3(0, 11, 5);
        m_frameSprite.transform.localScale = new Vector3(m_frameSprite.transform.localScale.x, 193, m_frameSprite.transform.localScale.z);
        SelectedItem(DHEquipmentSelectBtn.SelectedButton.GetBagItemEx());
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<BagItemEx>("DELEGATE_NAME_SELECT_EQUIP", SelectedItem);

        m_bgPanel.localPosition = new Vector3(0, 0, 5);
        m_frameSprite.transform.localScale = new Vector3(m_frameSprite.transform.localScale.x, 182, m_frameSprite.transform.localScale.z);

        m_self = null;
    }

    private void RefreshGemSlotsForEquip()
    {
        m_equipSlot.CreateIconSetEx(m_currItem);

        // 预览的时候要算一下给的宝石对战力影响 所以可能要造ID为*****的BagItem
        System.Collections.ArrayList attrList = DHBagUtils.ParseCombatAttr(m_currItem.attr);
        ArrayList eqGemAttrList = DHBagUtils.GetEqGemAttrList(attrList);

        // The first four sockets are cleared and refilled on each selection. Socket i takes the
        // first parsed gem whose 1-based m_socketIndex equals i+1.
        for (int i = 0; i < 4; i++)
        {
            BagItemEx item = null;
            m_gemSlotList[i].Clear();

            foreach (DHBagUtils.GemRegexAttr v in eqGemAttrList)
            {
                if (v.m_socketIndex == i + 1)
                {
                    // The preview gem is built from the parsed attribute with ser_id 0 rather than
                    // taken from the bag.
                    item = new BagItemEx();
                    item.ser_id = 0;
                    item.attr = v.m_key + v.m_value;
                    item.part = v.m_part;
                    item.itemLv = v.m_lv;
                    // The icon id is parsed from the sprite name, so a name that is not numeric
                    // makes int.Parse throw.
                    item.iconId = int.Parse(DHBagUtils.GetGemSpriteNameByPart(v.m_part, v.m_lv));
                    item.amount = 1;
                    break;
                }
            }

            if (null != item)
            {
                m_gemSlotList[i].CreateIconSetEx(item);
                m_gemSlotList[i].HideAmountLabel(true);
            }
            // The label marks a locked socket. Example: quality 3 leaves sockets 0 and 1 open and
            // locks 2 and 3, which also cannot be replaced.
            m_gemSlotList[i].label.enabled = i >= m_currItem.quality - 1;

            m_gemSlotList[i].mCannotReplace = m_gemSlotList[i].label.enabled;
        }

    }
    /// <summary>
    /// Clears every bag slot and looks up the player's gem of m_gemPartId at level i+1, showing its
    /// total amount. Amounts above 999 read "999+".
    /// </summary>
    private void RefreshGemBag()
    {
        for (int i = 0; i < m_bagSlotList.Length; i++)
        {
            DHEquipBagGemSlot gemSlot = m_bagSlotList[i];
            gemSlot.Clear();
            gemSlot.fg.gameObject.SetActive(false);

            Cmd.BagItem bagItem = DHMain.playerFunction.GetBagItemByPart(m_gemPartId, i + 1);
            if (null != bagItem)
            {
                int amount = DHBagUtils.GetGemAmount(bagItem.part, i + 1);
                BagItemEx item = new BagItemEx(bagItem);
                item.itemLv = i + 1;
                item.iconId = int.Parse(DHBagUtils.GetGemSpriteNameByPart(item.part, item.itemLv));
                item.amount = amount;
                gemSlot.CreateIconSetEx(item);
                if (item.amount > 999)
                {
                    gemSlot.SetAmountLabelText("999+");
                }
            }
            else
            {
                // A missing gem level shows a placeholder sprite named after that level. Slot 2,
                // for example, uses "empty3".
                gemSlot.fg.gameObject.SetActive(true);
                gemSlot.fg.enabled = true;
                gemSlot.fg.spriteName = "empty" + (i + 1);
                gemSlot.fg.MakePixelPerfect();
            }
        }
    }

    private void SelectedItem(BagItemEx item)
    {
        if (null == item)
        {
            return;
        }

        m_currItem = item;

        // The gem part must be set before RefreshGemBag reads it.
        m_gemPartId = DHBagUtils.GetGemPartByEquipPartForInlay(m_currItem.part);

        RefreshGemSlotsForEquip();

        RefreshGemBag();
    }

    public static void PreInlayEq()
    {
        if (null != m_self)
        {
            m_self.InlayEq();
        }
    }

    /// <summary>
    /// Reads the equipment's ser id and the ser ids of the first four sockets in array order. Any
    /// socket beyond the fourth falls to default and is skipped.
    /// </summary>
    private void InlayEq()
    {
        long eqId = m_equipSlot.GetItemSerId();
        long gemId0 = 0;
        long gemId1 = 0;
        long gemId2 = 0;
        long gemId3 = 0;

        int i = 0;
        foreach (DHEquipInlayGemSlot gemSlot in m_gemSlotList)
        {
            switch (i)
            {
                case 0:
                    gemId0 = gemSlot.GetItemSerId();
                    break;
                case 1:
                    gemId1 = gemSlot.GetItemSerId();
                    break;
                case 2:
                    gemId2 = gemSlot.GetItemSerId();
                    break;
                case 3:
                    gemId3 = gemSlot.GetItemSerId();
                    break;
                default:
                    break;
            }
            
            ++i;
        }
    }

    public static DHEquipInlayGemSlot GetEmptyGemSlot()
    {
        if (null != m_self)
        {
            return m_self.GetEmptyGemSlotFirst();
        }
        return null;
    }

    /// <summary>
    /// Returns the first socket that IsEmpty in array order, or null when every socket is filled.
    /// </summary>
    private DHEquipInlayGemSlot GetEmptyGemSlotFirst()
    {
        for (int i = 0; i < m_gemSlotList.Length; i++)
        {
            if (m_gemSlotList[i].IsEmpty())
            {
                return m_gemSlotList[i];
            }
        }
        return null;
    }
}
