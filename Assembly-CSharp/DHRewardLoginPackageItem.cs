/*
 * Holds one login package button together with the item list it stands for, and passes presses on
 * to a delegate the owner sets. SetInfo stores the list and sets whether the button is usable,
 * which also switches between the lit and gray VIP labels.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHRewardLoginPackageItem : MonoBehaviour
{
	public List<Cmd.RewardInfo.RewardItem> mCurrItemArr = new List<Cmd.RewardInfo.RewardItem>();	// 需要使用
	public bool	mCanClick;
	public GameObject mBtn;
	public UILabel mLigVipLabel;
	public UILabel mGrayVipLabel;
	public UILabel mDayLabel;

	// 动态创建
	[HideInInspector]
	public int mDayCount;

	public delegate void OnReceiveReward(DHRewardLoginPackageItem item);
	public OnReceiveReward mDlgReceiveReward;

	#region MONO_BEHAVIOUR
	void Start()
	{
		DHUtils.SetUIButtonMessageCB(gameObject, mBtn, "ReceiveReward");
		DHUtils.SetButtonSoundName(mBtn, "click1");
	}
	#endregion

	public void SetBtnUsable(bool active)
	{
		DHUtils.SetUIImageButtonUsable(mBtn, active);
		// With a VIP level above 0, the lit label shows when the button is usable and the gray
		// label when it is not; at level 0 both are hidden.
		if (DHMain.playerFunction.VipLv > 0)
		{
			mGrayVipLabel.gameObject.SetActive(!active);
			mLigVipLabel.gameObject.SetActive(active);
			mGrayVipLabel.text = "VIP" + DHMain.playerFunction.VipLv;
			mLigVipLabel.text = "VIP" + DHMain.playerFunction.VipLv;
		}
		else
		{
			mGrayVipLabel.gameObject.SetActive(false);
			mLigVipLabel.gameObject.SetActive(false);
		}
	}

	public void SetInfo(List<Cmd.RewardInfo.RewardItem> itemAttr, bool hilited)
	{
		SetBtnUsable(hilited);
		// Keeps the caller's list itself rather than a copy.
		mCurrItemArr = itemAttr;
	}

	#region EVENTS
	private void ReceiveReward()
	{
		if (mDlgReceiveReward != null)
		{
			// The review panel is closed first, and only when a delegate is set.
			Messenger.Broadcast("CloseReviewPanel");
			mDlgReceiveReward(this);
		}
	}
	#endregion
}
