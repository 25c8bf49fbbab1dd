/*
 * Shows one invite-share reward with its claim button and sends the claim request. SetInfo either
 * hides the whole entry when there is no reward, or fills the name, icon and button and records
 * the reward id that OnGet sends.
 */
using UnityEngine;

public class DHRewardInviteSlotItem : MonoBehaviour 
{
	public DHUIBagSlot slot;
	public UILabel m_itemName;
	public UILabel m_itemDetail;
	public UIImageButton m_getButton;
	public UISprite m_bg;
	
	int m_rewardId = -1;

    /// <summary>
    /// 能领 m_rewardId>=0;
    /// 不能领 == -1;
    /// </summary>
	public void SetInfo(Cmd.ShareReward reward)
	{
		if (reward == null || reward.rewardItem == null)
		{
			m_bg.enabled = false;
			m_getButton.gameObject.SetActive(false);
			m_itemName.enabled = false;
			m_itemDetail.enabled = false;
			slot.gameObject.SetActive(false);
			return;
		}

		m_itemName.text	= DHBagUtils.GetItemAmountString(reward.rewardItem);
		m_itemDetail.text = reward.title;
		slot.gameObject.SetActive(true);
		slot.CreateIconSetEx(new BagItemEx(reward.rewardItem), false);
		// The label key ends with the status, so status 0 gives JJC_EXCHANGE_BTN_LABEL_0; only
		// status 0 leaves the button usable.
		m_getButton.text = Localization.GetValue("JJC_EXCHANGE_BTN_LABEL_" + reward.status);
        DHUtils.SetUIImageButtonUsable(m_getButton.gameObject, reward.status == 0);
		m_rewardId = reward.rewardId;
	}
	
	private void OnGet()
	{
		// -1 is the starting value, so an entry that was never filled sends nothing.
		if (m_rewardId >= 0)
		{
            DHUtils.OpenHalfWaitingWindow();
			Cmd.RequestShareReward getReward = new Cmd.RequestShareReward();
			getReward.rewardId = m_rewardId;
            DHMain.App.SendNetworkMsg<Cmd.RequestShareReward>(MsgNode.E_CMD.E_LH_MSG_HALL_REQUEST_FOR_HALL_REQUEST_INVITE_SHARE_REWARD_5744, getReward);
		}
	}
}
