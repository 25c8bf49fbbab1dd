/*
 * Builds a scrolling list of grow-up reward rows from a server reply and handles claims on them.
 * The static Show reaches the instance registered in Awake. _Show clears the old rows, restores
 * the scroll panel, creates one DHRewardGrowUpItem for each entry with rewardType 2, then scrolls
 * toward the first claimable row. A row's button calls ReceiveReward, which remembers the row and
 * sends the request. NetworkMsgProc listens only while the panel is enabled and acts only when the
 * grow-up window is current; it updates the remembered row from the reply.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHRewardGrowUpPanel : MonoBehaviour
{
	public GameObject mDragPanel;

	// private
	private UIGrid mGridCS;
	/// <summary>
	/// Rows created by _Show; they are destroyed and the list cleared on each rebuild and on
	/// CloseAllPanel.
	/// </summary>
	private List<GameObject> mDynamicGoList = new List<GameObject>();

	private static DHRewardGrowUpPanel mSelf;
	/// <summary>
	/// The row waiting for a claim reply; cleared on disable.
	/// </summary>
	private DHRewardGrowUpItem mCurrRecvItem;
	private int mItemCount = 0;
	/// <summary>
	/// Scroll panel position and clip range are captured in Awake, and _Show restores them before
	/// laying out rows.
	/// </summary>
	private Vector3 mOrgPos = Vector3.zero;
	private Vector4 mPanelOrgClipRange = Vector4.zero;

	#region MONO_BEHAVIOUR
	void OnEnable()
	{
		Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
		Messenger.AddListener("CloseAllPanel", CloseProc);
	}

	void OnDisable()
	{
		Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
		Messenger.RemoveListener("CloseAllPanel", CloseProc);
		mCurrRecvItem = null;
	}

	private void CloseProc()
	{
		ClearAllDynamicGoList();
	}

	private void ClearAllDynamicGoList()
	{
		foreach (GameObject item in mDynamicGoList)
		{
			DestroyImmediate(item);
		}
		mDynamicGoList.Clear();
	}

	void Awake()
	{
		mOrgPos = mDragPanel.transform.localPosition;
		mPanelOrgClipRange = mDragPanel.GetComponent<UIPanel>().clipRange;
		mGridCS = mDragPanel.GetComponent<UIGrid>();
		// Only the most recently awakened panel is reachable through Show.
		mSelf = this;
	}

	void OnDestroy()
	{
		mSelf = null;
	}
	#endregion

	#region EVENTS
	void ReceiveReward(DHRewardGrowUpItem item)
	{
		// Recorded before sending so that the 5890 reply can update this row.
		mCurrRecvItem = item;
		DHUtils.OpenHalfWaitingWindow();
		DHRewardWindow.ReceiveGrowUpReward(item.mRewardType, item.mTypeValue);
	}
	#endregion

	#region METHOD
	void _Show(Cmd.HallRspForGetGrowUpRewardInfo info)
	{
		int requestIndex = -1;
		ClearAllDynamicGoList();
		mItemCount = 0;
		mDragPanel.transform.localPosition = mOrgPos;
		mDragPanel.GetComponent<UIPanel>().clipRange = mPanelOrgClipRange;

		if (info.infoArr != null)
		{
			int itemIndex = 0;
			int i = 0, count = info.infoArr.Count;
			for (; i < count; ++i)
			{
				Cmd.RewardInfo tmpInfo = info.infoArr[i];

				// Only entries with rewardType 2 become rows; itemIndex counts rows, while i
				// counts entries.
				if (tmpInfo.rewardType == 2)
				{
					GameObject item = (GameObject)Instantiate(
						Resources.Load("Prefabs/Reward/GrowUpRewardItem")
						);
					if (item != null)
					{
						item.transform.parent = mDragPanel.transform;
						item.transform.localScale = Vector3.one;
						// Rows stack downward 174 units apart, the same height RepostionByIndex
						// uses.
						item.transform.localPosition = new Vector3(
							0, -1 * itemIndex * 174, -1f
							);
						// Named after the source entry index, zero-padded to five digits, so entry
						// 7 becomes "00007".
						item.name = string.Format("{0:D5}", i);

						itemIndex = itemIndex + 1;

						DHRewardGrowUpItem receiveItem = item.GetComponent<DHRewardGrowUpItem>();
						if (receiveItem != null)
						{
							receiveItem.GenRewardItem(tmpInfo, DHRewardWindow.SpecialRewardType.E_TYPE_GROW_UP);
							receiveItem.mDlgReceiveReward = ReceiveReward;
						}

						mDynamicGoList.Add(item);

						// 找到第一个状态为可领取奖励的位置
						if (tmpInfo.state == 1 && requestIndex == -1)
						{
							// Zero-based row number of the first row with state 1. A value of 0
							// leaves the panel at its start, because RepostionByIndex returns for
							// index <= 0.
							requestIndex = itemIndex - 1;
						}
						mItemCount++;
					}
				}
			}

		}

		// 显示到第一个可领奖励的地方
		if (requestIndex != -1)
		{
			RepostionByIndex(requestIndex);
		}
	}
	#endregion

	#region STATIC
	public static void Show(Cmd.HallRspForGetGrowUpRewardInfo info)
	{
		if (mSelf != null)
		{
			mSelf._Show(info);
		}
	}
	#endregion

	/// <summary>
	/// Reposition the drag panel to the specified center index.
	/// 下标从1开始
	/// </summary>
	void RepostionByIndex(int index)
	{
		// Nothing moves with three or fewer rows or with an index outside 1..mItemCount. Otherwise
		// the offset is index*174, capped at (mItemCount-3)*174. For example, 10 rows and index 4
		// give 696; 5 rows and index 4 give 348.
		if (mItemCount <= 3 ||
			index > mItemCount ||
			index <= 0)
		{
			return;
		}

		float y = 0;     //向上移动多少距离
		float height = 174;
		if (mItemCount - index >= 3)
		{
			y = height * index;
		}
		else
		{
			y = (mItemCount - 3) * height;
		}

		// Moving the panel up by y and the clip centre down by y keeps the clipped area fixed on
		// screen while the content shifts by y.
		mDragPanel.transform.localPosition = new Vector3(
			mOrgPos.x, mOrgPos.y + y, mOrgPos.z
			);
		mDragPanel.GetComponent<UIPanel>().clipRange = new Vector4(
			mPanelOrgClipRange.x, mPanelOrgClipRange.y - y, mPanelOrgClipRange.z, mPanelOrgClipRange.w
			);
	}

	#region NETWORK_MSG_PROC
	void NetworkMsgProc(MsgNode node)
	{
		MsgNode.E_CMD msgId = (MsgNode.E_CMD)node.msgType;
		// Replies are ignored unless the grow-up window is the current one.
		if (DHRewardWindow.mCurrWindow != DHRewardWindow.WindowType.E_TYPE_GROW_UP)
		{
			return;
		}

		// 消息分发
		switch (msgId)
		{
			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_GET_GROW_UP_REWARD_INFO_5870:
				DHUtils.CloseHalfWaitingWindow();
				DHRewardWindow.mStaHadGotGrowUpRewardInfo = true;
				Cmd.HallRspForGetGrowUpRewardInfo obj = new Cmd.HallRspForGetGrowUpRewardInfo();
				DHAppManager.ProtoBufDeserialize(obj, node.msg);
				_Show(obj);

				// The same reply also feeds the VIP panel.
				DHRewardVipPanel.Show(obj);
				break;
			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_RECEIVE_DISPOSABLE_REWARD_5890:
				DHUtils.CloseHalfWaitingWindow();
				Cmd.HallRspForRecvDisposableReward r = new Cmd.HallRspForRecvDisposableReward();
				DHAppManager.ProtoBufDeserialize(r, node.msg);
				if (r.msg != null)
				{
					// For code 267 the row is set to -1, so UpdateButtonState shows it as
					// received, and then the review panel shows its reward. Every other code only
					// shows a prompt, and codes with no branch of their own are looked up as
					// localization keys by their number.
					if (r.msg.code == 267)
					{
						mCurrRecvItem.mState = -1;
						mCurrRecvItem.UpdateButtonState();
						DHRewardWindow.mRewardReviewPanelCS.Show(mCurrRecvItem.mCurrRewardInfo,
							Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"),
							Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
					}
					else if (r.msg.code == 226)
					{
						DHNewPrompt.AddPrompt(Localization.GetValue("BAG_IS_FULL"));
					}
					else if (r.msg.code == 288)	// 奖励已领取
					{
						DHNewPrompt.AddPrompt(r.msg.msg);
					}
					else
					{ 
						DHNewPrompt.AddPrompt(Localization.GetValue(r.msg.code.ToString()));
					}
				}
				break;
			default:
				break;
		}
	}
	#endregion
}
