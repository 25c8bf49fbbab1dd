/*
 * Fills one reward row from a Cmd.RewardInfo and drives its claim button. Awake caches the
 * DHRewardSlot on each of the five slot objects and routes the button press to ReceiveReward. A
 * caller then runs GenRewardItem, which shows one slot per reward item, writes title and
 * description text for the given reward type, copies the state fields and calls UpdateButtonState.
 * A press hands the row to the delegate the owner assigned, and the owner can later change mState
 * and call UpdateButtonState again to refresh the button.
 */
using UnityEngine;

public class DHRewardGrowUpItem : MonoBehaviour
{
	public UILabel mTitleLabel;
	public UILabel mValueLabel;
	public UILabel mDescLabel;
	public GameObject mGrowUpSlot1;
	public GameObject mGrowUpSlot2;
	public GameObject mGrowUpSlot3;
	public GameObject mGrowUpSlot4;
	public GameObject mGrowUpSlot5;
	public GameObject mReceiveBtn;
	public UILabel mReceiveBtnLabel;

	public GameObject mAmountSet;
	public UILabel mAmountLabel;

	// private
	private DHRewardSlot mGrowUpSlotCS1;
	private DHRewardSlot mGrowUpSlotCS2;
	private DHRewardSlot mGrowUpSlotCS3;
	private DHRewardSlot mGrowUpSlotCS4;
	private DHRewardSlot mGrowUpSlotCS5;

	// 动态创建
	[HideInInspector]
	public DHRewardWindow.SpecialRewardType mType;
	[HideInInspector]
	public int mState;
	[HideInInspector]
	public int mRewardType;
	[HideInInspector]
	public int mTypeValue;
	[HideInInspector]
	public int mRewardId;

	public delegate void OnReceiveReward(DHRewardGrowUpItem item);
	/// <summary>
	/// Set by the owning panel; while it is null a button press does nothing.
	/// </summary>
	public OnReceiveReward mDlgReceiveReward;

	/// <summary>
	/// Kept so the owner can show this row's reward in the review panel after a successful claim.
	/// </summary>
	public Cmd.RewardInfo mCurrRewardInfo;

	#region MONO_BEHAVIOUR
	void Awake()
	{
		// GetComponent runs only here, so each slot object must carry a DHRewardSlot before the
		// row is filled.
		mGrowUpSlotCS1 = mGrowUpSlot1.GetComponent<DHRewardSlot>();
		mGrowUpSlotCS2 = mGrowUpSlot2.GetComponent<DHRewardSlot>();
		mGrowUpSlotCS3 = mGrowUpSlot3.GetComponent<DHRewardSlot>();
		mGrowUpSlotCS4 = mGrowUpSlot4.GetComponent<DHRewardSlot>();
		mGrowUpSlotCS5 = mGrowUpSlot5.GetComponent<DHRewardSlot>();

		DHUtils.SetUIButtonMessageCB(gameObject, mReceiveBtn, "ReceiveReward");
		DHUtils.SetButtonSoundName(mReceiveBtn, "click1");
	}
	#endregion

	#region EVENTS
	private void ReceiveReward()
	{
		if (mDlgReceiveReward != null)
		{
			// The review panel is closed before the owner handles the claim.
			Messenger.Broadcast("CloseReviewPanel");
			mDlgReceiveReward(this);
		}
	}
	#endregion

	public void UpdateButtonState()
	{
		// For the first five listed types, state 1 enables the button, state 0 disables it but
		// keeps the receive label, and any other value (the panel uses -1) disables it with the
		// received label. A type with no case leaves the button as it was.
		switch (mType)
		{
			case DHRewardWindow.SpecialRewardType.E_TYPE_GROW_UP:
			case DHRewardWindow.SpecialRewardType.E_TYPE_LOGIN:
			case DHRewardWindow.SpecialRewardType.E_TYPE_PVP:
			case DHRewardWindow.SpecialRewardType.E_TYPE_GUILD:
			case DHRewardWindow.SpecialRewardType.E_TYPE_RANK:
				if (mState == 1)
				{
					DHUtils.SetUIImageButtonUsable(mReceiveBtn, true);
					mReceiveBtnLabel.text = Localization.GetValue("RECEIVE_REWARD");
				}
				else if (mState == 0)
				{
					DHUtils.SetUIImageButtonUsable(mReceiveBtn, false);
					mReceiveBtnLabel.text = Localization.GetValue("RECEIVE_REWARD");
				}
				else
				{
					DHUtils.SetUIImageButtonUsable(mReceiveBtn, false);
					mReceiveBtnLabel.text = Localization.GetValue("HAVE_RECEIVED_REWARD");
				}
				break;
			case DHRewardWindow.SpecialRewardType.E_TYPE_VIP:
				if (mState == 1)
				{
					DHUtils.SetUIImageButtonUsable(mReceiveBtn, true);
					mReceiveBtnLabel.text = Localization.GetValue("RECEIVE_REWARD");
				}
				else if (mState == 0)
				{
					DHUtils.SetUIImageButtonUsable(mReceiveBtn, false);
					mReceiveBtnLabel.text = Localization.GetValue("RECEIVE_REWARD");
				}
				else
				{
					DHUtils.SetUIImageButtonUsable(mReceiveBtn, false);
					mReceiveBtnLabel.text = Localization.GetValue("HAVE_RECEIVED_REWARD");
				}
				break;
			case DHRewardWindow.SpecialRewardType.E_TYPE_RECHARGE:
				// Recharge rewards with rewardType 1 treat any state other than 1 as received.
				// Other recharge rewards always keep the receive label and only switch whether the
				// button is usable.
				if (mRewardType == 1)
				{
					if (mState == 1)
					{
						DHUtils.SetUIImageButtonUsable(mReceiveBtn, true);
						mReceiveBtnLabel.text = Localization.GetValue("RECEIVE_REWARD");
					}
					else
					{
						DHUtils.SetUIImageButtonUsable(mReceiveBtn, false);
						mReceiveBtnLabel.text = Localization.GetValue("HAVE_RECEIVED_REWARD");
					}
				}
				else
				{
					if (mState == 1)
					{
						DHUtils.SetUIImageButtonUsable(mReceiveBtn, true);
					}
					else
					{
						DHUtils.SetUIImageButtonUsable(mReceiveBtn, false);
					}
					mReceiveBtnLabel.text = Localization.GetValue("RECEIVE_REWARD");
				}
				break;
			case DHRewardWindow.SpecialRewardType.E_TYPE_RECHARGE_ACTIVITY:
				// Only -1 counts as claimed here; both 0 and 1 enable the button.
				if (mState != -1)
				{
					DHUtils.SetUIImageButtonUsable(mReceiveBtn, true);
					mReceiveBtnLabel.text = Localization.GetValue("RECEIVE_REWARD");
				}
				else
				{
					DHUtils.SetUIImageButtonUsable(mReceiveBtn, false);
					mReceiveBtnLabel.text = Localization.GetValue("HAVE_RECEIVED_REWARD");
				}
				break;
		}
	}

	private void HideAllSlots()
	{
		mGrowUpSlot1.SetActive(false);
		mGrowUpSlot2.SetActive(false);
		mGrowUpSlot3.SetActive(false);
		mGrowUpSlot4.SetActive(false);
		mGrowUpSlot5.SetActive(false);
	}

	public void GenRewardItem(Cmd.RewardInfo info, DHRewardWindow.SpecialRewardType type, int index = 0)
	{
		// Slots are hidden first so that a row refilled with fewer items does not keep slots from
		// the previous fill.
		HideAllSlots();

		mCurrRewardInfo = info;

		// 填充slot
		int i = 1;
		// Slot numbers start at 1, and GenSlot has cases only for 1 to 5, so a sixth or later item
		// gets no slot.
		foreach (Cmd.RewardInfo.RewardItem item in info.itemArr)
		{
			GenSlot(item, i);
			i = i + 1;
		}

		mType = type;
		switch (type)
		{
			case DHRewardWindow.SpecialRewardType.E_TYPE_GROW_UP:
				mTitleLabel.text = string.Format(Localization.GetValue("GROW_UP_REWARD_TITLE"), info.typeValue);
				mDescLabel.text = string.Format(Localization.GetValue("GROW_UP_REWARD_INTRO"), info.typeValue);
				break;
			case DHRewardWindow.SpecialRewardType.E_TYPE_VIP:
				// index comes from the caller and is 0 when it is not passed.
				mTitleLabel.text = string.Format(Localization.GetValue("VIP_REWARD_TITLE"), index, info.typeValue);
				break;
			case DHRewardWindow.SpecialRewardType.E_TYPE_RECHARGE:
				mTitleLabel.text = Localization.GetValue("RECHARGE_ONCE");
				// mValueLabel is checked for null, while the other labels are used without a
				// check.
				if(mValueLabel != null)
				{
					mValueLabel.text = string.Format(Localization.GetValue("RECHARGE_BILLING_USD"), info.typeValue);
				}
				// In this case the amount set is only ever switched on, so when state is not 1 it
				// keeps whatever visibility it already had. The amount label shows the rewardType
				// number.
				if(info.state == 1)
				{
					mDescLabel.text = string.Format(Localization.GetValue("RECHARGE_UNDISPOSABLE_REWARD_INTRO"), info.typeValue);
					mAmountSet.SetActive(true);
					mAmountLabel.text = info.rewardType.ToString();
				}
				else
				{
					
				}
				break;
			case DHRewardWindow.SpecialRewardType.E_TYPE_RECHARGE_ACTIVITY:
				mTitleLabel.text = info.title;
				if(info.state == 1)
				{
					mAmountSet.SetActive(true);
					mAmountLabel.text = info.rewardType.ToString();
				}
				else
				{
					mAmountSet.SetActive(false);
				}
				break;
			case DHRewardWindow.SpecialRewardType.E_TYPE_LOGIN:
				mTitleLabel.text = string.Format(Localization.GetValue("DAY_REWARD"), info.typeValue);
				break;
			case DHRewardWindow.SpecialRewardType.E_TYPE_PVP:
				mTitleLabel.text = info.title;
				break;
			case DHRewardWindow.SpecialRewardType.E_TYPE_GUILD:
				mTitleLabel.text = info.title;
				break;
			case DHRewardWindow.SpecialRewardType.E_TYPE_RANK:
				mTitleLabel.text = info.title;
				break;
		}

		// Assigned last so that UpdateButtonState reads the new values; mType was set before the
		// switch.
		mState = info.state;
		mRewardType = info.rewardType;
		mTypeValue = info.typeValue;
		mRewardId = info.rewardId;
		UpdateButtonState();
	}

	private void GenSlot(Cmd.RewardInfo.RewardItem item, int index)
	{
		switch (index)
		{
			case 1:
				mGrowUpSlot1.SetActive(true);
				mGrowUpSlotCS1.GenSlot(item);
				break;
			case 2:
				mGrowUpSlot2.SetActive(true);
				mGrowUpSlotCS2.GenSlot(item);
				break;
			case 3:
				mGrowUpSlot3.SetActive(true);
				mGrowUpSlotCS3.GenSlot(item);
				break;
			case 4:
				mGrowUpSlot4.SetActive(true);
				mGrowUpSlotCS4.GenSlot(item);
				break;
			case 5:
				mGrowUpSlot5.SetActive(true);
				mGrowUpSlotCS5.GenSlot(item);
				break;
		}
	}
}
