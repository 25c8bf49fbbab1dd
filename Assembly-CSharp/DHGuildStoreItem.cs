/*
 * Fills one guild store entry from a bag item and marks its slot locked or unlocked by comparing
 * the guild level with the unlock level.
 */
using UnityEngine;

public class DHGuildStoreItem : MonoBehaviour
{
    public UILabel m_nameLabel;
    public UILabel m_guildDonationLabel;
    public DHGuildStoreSlot m_slot;

    private Cmd.BagItem m_item;

    public void SetInfo(Cmd.BagItem info, int unlockLevel, int currLevel)
    {
        if (info == null)
        {
            return;
        }

        m_item = info;
        m_nameLabel.text = m_item.name;
        
        // Below the unlock level, the name gets a colour tag, the label shows the required level
        // and the slot is locked. Otherwise the label shows the item price.
        if(currLevel < unlockLevel)
        {
            m_nameLabel.text = "[ff0000]" + m_nameLabel.text;
            m_guildDonationLabel.text = string.Format(Localization.GetValue("GUILD_STORE_LOCK_HINT"), unlockLevel);
            m_slot.m_lock = true;
        }
        else
        {
            m_guildDonationLabel.text = string.Format(Localization.GetValue("GUILD_ALTAR_DONATION"), m_item.price);
            m_slot.m_lock = false;
        }

        // Slot type and icon are set whether or not the entry is locked.
        m_slot.m_eSlotType = DHUIItemSlot.SlotType.E_SLOT_TYPE_GUILD_STORE;
        m_slot.fg.enabled = false;
        m_slot.CreateIconSet(info);
    }

    void OnActivate(bool active)
    {
    }
}
