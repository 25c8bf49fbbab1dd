/*
 * An item slot of the artifact-material type that shows a bag item's icon and a label made from
 * its currency name and amount. GenSlot fills both from a Cmd.BagItem. The slot accepts every
 * replacement, ignores double clicks and exposes no observed item.
 */
using UnityEngine;

public class DHArtifactMatSlot : DHUIItemSlot
{
    public UILabel mNameLabel;
    public DHArtifactMatSlot() {
    }
    public override void setItem(DHBaseItem pItem)
    {
        base.setItem(pItem);
    }

    void Awake()
    {
        // Awake sets the slot type, so it is in place before any later call on the slot reads it.
        m_eSlotType = SlotType.E_SLOT_TYPE_ARTIFACT_MAT;
    }

    public override bool Replace(DHUIItemSlot slot)
    {
        return true;
    }

    public override void DoubleClickHandler()
    {
    }

    public void GenSlot(Cmd.BagItem bagItem)
    {
        BagItemEx beItem = new BagItemEx(bagItem);
        CreateIconSetEx(beItem, false);
        // The label is the currency name, then " X", then the amount; for example, an amount of 3
        // ends in " X3".
        mNameLabel.text = DHBagUtils.GetCurrencyName(bagItem.part, bagItem.name) + " X" + bagItem.amount;
    }

    protected override DHBaseItem observedItem
    {
        get { return null; }
    }
}
