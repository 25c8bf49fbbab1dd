/*
 * Reward slot that shows a server reward item as an icon, a name-and-amount label and an optional
 * VIP label; it ignores replacement and double clicks and has no observed item.
 */
using UnityEngine;

public class DHRewardSlot : DHUIItemSlot {
    public UILabel      mNameLabel;
    public UILabel      mVipLabel;

    protected override DHBaseItem observedItem {
        get { return null; }
    }

    void Awake() {
        m_eSlotType     =   SlotType.E_SLOT_TYPE_REWARD;
    }

    public override bool Replace(DHUIItemSlot slot) {
        return true;
    }

    public override void DoubleClickHandler() {
    }

    public void GenSlot(Cmd.RewardInfo.RewardItem rewardItem) {
        BagItemEx item      =   new BagItemEx(rewardItem.bagItem);
        item.is_new         =   -1;

        CreateIconSetEx(item, false);
        if (rewardItem.isVip == 1) {
            mVipLabel.gameObject.SetActive(true);
            // For a VIP reward, the label shows the player's current VIP level rather than a level
            // taken from the reward.
            mVipLabel.text  =   "VIP" + DHMain.playerFunction.VipLv;
        } else {
            mVipLabel.gameObject.SetActive(false);
        }
        mNameLabel.text     =   DHBagUtils.GetCurrencyName(rewardItem.bagItem.part, rewardItem.bagItem.name) + " X" + rewardItem.bagItem.amount;
    }
}
