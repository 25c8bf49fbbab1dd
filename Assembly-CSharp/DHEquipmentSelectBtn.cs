/*
 * One entry in the equipment selector: it shows an item's icon, part name with level and quality,
 * and when its checkbox turns on it becomes the shared selected button and broadcasts its item to
 * the listening tab panels.
 */
using UnityEngine;

internal class DHEquipmentSelectBtn : MonoBehaviour
{
    public UICheckbox m_checkBox;
    public DHUIBagSlot m_slot;
    public UILabel m_nameLabel;
    public UILabel m_qualityLabel;

    private BagItemEx m_item;

    private static DHEquipmentSelectBtn m_selectedBtn = null;
    public static DHEquipmentSelectBtn SelectedButton { get { return m_selectedBtn; } }

    /// <summary>
    /// Turning off does nothing, so the static selection changes only when another button
    /// activates.
    /// </summary>
    void OnActivate(bool active)
    {
        if(active)
        {
            m_selectedBtn = this;
            Messenger.Broadcast<BagItemEx>("DELEGATE_NAME_SELECT_EQUIP", m_item);
        }
    }

    public void Active()
    {
        this.m_checkBox.isChecked = true;
    }

    /// <summary>
    /// set select info
    /// </summary>
    public void SetInfo(BagItemEx item, int count)
    {
        // A null item leaves the button's previous contents and item unchanged.
        if(item != null)
        {
            m_item = item;
            m_slot.CreateIconSetEx(item, false);
            this.m_nameLabel.text = string.Format(Localization.GetValue("EQUIP_NAME_LEVEL"), DHBagUtils.GetPartName(item.part), item.itemLv);
            this.m_qualityLabel.text = DHBagUtils.GetQualityText(item.part, item.quality);
            this.m_qualityLabel.color = DHBagUtils.GetQualityColor(item.part, item.quality);
        }
    }

    public BagItemEx GetBagItemEx()
    {
        return this.m_item;
    }
}
