/*
 * Preview slot that fills an icon, a name-and-amount label and a VIP label, either from a reward
 * entry or from a plain bag item; replacement and double clicks are ignored.
 */
using UnityEngine;

public class DHRewardViewSlot : DHUIItemSlot {
    public UILabel      mNameLabel;
    public UILabel      mVipLabel;

    protected override DHBaseItem observedItem {
        get { return null; }
    }

    void Awake() {
        m_eSlotType     =   SlotType.E_SLOT_TYPE_REWARD_VIEW;
    }

    public override bool Replace(DHUIItemSlot slot) {
        return true;
    }

    public override void DoubleClickHandler() {
    }

    public void GenSlot(Cmd.RewardInfo.RewardItem rewardItem) {
        BagItemEx item      =   new BagItemEx(rewardItem.bagItem);

        CreateIconSetEx(item, false);
        // The VIP label shows the player's current VIP level when the entry has isVip 1, and is
        // hidden otherwise.
        if (rewardItem.isVip == 1) {
            mVipLabel.gameObject.SetActive(true);
            mVipLabel.text  =   "VIP" + DHMain.playerFunction.VipLv;
        } else {
            mVipLabel.gameObject.SetActive(false);
        }
        mNameLabel.text     =   DHBagUtils.GetCurrencyName(rewardItem.bagItem.part, rewardItem.bagItem.name) + " X" + rewardItem.bagItem.amount;
    }
    public void GenSlot( Cmd.BagItem bagItem) {
        BagItemEx item      =   new BagItemEx(bagItem);

        CreateIconSetEx(item, false);
        // A plain bag item carries no VIP flag, so the label text is emptied; its active state is
        // left as it was.
        mVipLabel.text   =   string.Empty;
        mNameLabel.text     =   DHBagUtils.GetCurrencyName(bagItem.part, bagItem.name) + " X" + bagItem.amount;
    }
}
