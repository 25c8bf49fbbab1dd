/*
 * Item slot for world-boss reward previews. It takes the world-boss slot type on Awake, observes
 * no item, accepts every Replace and ignores double clicks, so GenSlot is what fills it.
 */
using UnityEngine;
using Cmd;

public class BossRewardSlot : DHUIItemSlot
{
    public UILabel mNameLabel;

    void Awake()
    {
        m_eSlotType = DHUIItemSlot.SlotType.E_SLOT_TYPE_WORLDBOSS;
    }

    protected override DHBaseItem observedItem
    {
        get { return null; }
    }

    public override bool Replace(DHUIItemSlot slot)
    {
        return true;
    }

    public override void DoubleClickHandler()
    {
    }

    public void GenSlot(BagItem item)
    {
        BagItemEx bagItem = new BagItemEx(item);
        CreateIconSetEx(bagItem, false);
        // The label is the currency name followed by the amount, for example "<name> X5" for
        // amount 5.
        mNameLabel.text = DHBagUtils.GetCurrencyName(item.part, item.name) + " X" + item.amount;
    }
}
