/*
 * A slot in the reward preview for received mail. GenSlot builds the icon from the BagItem and
 * labels it with its currency name and amount, such as "name X2". Replace always returns true, and
 * double-click is ignored.
 */
using Cmd;

using UnityEngine;

/// <summary>
/// 邮件接收奖励预览创建的格子
/// </summary>
public class DHEmailViewSlot : DHUIItemSlot {
    public UILabel nameLabel;
    protected override DHBaseItem observedItem { get { return null; } }

    private void Awake()
    {
        m_eSlotType = DHUIItemSlot.SlotType.E_SLOT_TYPE_REWARD_VIEW;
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
        nameLabel.text = DHBagUtils.GetCurrencyName(bagItem.part, bagItem.name) + " X" + bagItem.amount;
    }
}
