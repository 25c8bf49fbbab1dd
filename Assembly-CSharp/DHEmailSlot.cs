/*
 * Shows one mail attachment as an item slot. GenSlot wraps the BagItem, builds its icon and labels
 * it with its currency name and amount, for example "name X3". Replace always returns true, and
 * double-click does nothing.
 */
using Cmd;

using UnityEngine;

/// <summary>
/// 邮件中创建出来的物品框
/// </summary>
public class DHEmailSlot : DHUIItemSlot {
    public UILabel mNameLabel;
    public GameObject receiveMark;

    protected override DHBaseItem observedItem { get { return null; } }

    private void Awake()
    {
        m_eSlotType = DHUIItemSlot.SlotType.E_SLOT_TYPE_EMAIL;
    }

    public override bool Replace(DHUIItemSlot slot)
    {
        return true;
    }

    public override void DoubleClickHandler()
    {
        
    }

    public void GenSlot(BagItem bagItem)
    {
        BagItemEx item = new BagItemEx(bagItem);
        CreateIconSetEx(item, false);
        mNameLabel.text = DHBagUtils.GetCurrencyName(bagItem.part, bagItem.name) + " X" + bagItem.amount;
    }
}
