/*
 * Shows the liveness window: a grid of liveness task icons and an experience bar with chest
 * rewards placed along it. The entry lists m_livenessList and m_rewardList are static and are
 * filled outside this class. OnEnable subscribes to network messages and waits in a coroutine for
 * data before requesting the current state. The reply rebuilds the icons, applies counts and
 * reward states, and sets the bar and claim button. A claim reply moves the reward states forward
 * through setAvailableRewardFinish. The icon lists, m_expMax and RewardNum are static, so they
 * outlive any one window until clearLivenessInfo resets them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 成长守护圣坛界面主逻辑类.<br />
/// </summary>
public class DHLivenessWindow : MonoBehaviour 
{
	public UIGrid m_iconGrid;
	public GameObject m_expBarRoot;
	public UISprite m_expBarSprite;
	public UISprite m_expBarBG;
	public UILabel m_expLabel;
	public DHOtherPanelBackBtn m_closeBtn;
	public UIImageButton m_imageBtn;

	public static List<Cmd.LivenessInfo> m_livenessList = null;
	/// <summary>
	/// Shared by all instances. OnDestroy only empties it, while clearLivenessInfo also destroys
	/// the icon objects.
	/// </summary>
	private static List<DHLivenessIconSet> m_livenessIconList = new List<DHLivenessIconSet>();
	public static List<Cmd.LiveRewardInfo> m_rewardList = null;
	private static List<DHLivenessReward> m_rewardIconList = new List<DHLivenessReward>();
	/// <summary>
	/// Usable bar length in local-scale units; reward icons and the fill sprite are both scaled
	/// against it.
	/// </summary>
	private float m_expbarLength;
	/// <summary>
	/// Number of rewards in state 1. CaculateAvailableReward sets it and each successful claim
	/// decrements it.
	/// </summary>
	public static int RewardNum = 0;
	public static bool isFirstOpen = true;
	/// <summary>
	/// Sum of livenessPoint over the entries shown in the grid; it is the bar's divisor and the
	/// label's maximum.
	/// </summary>
	private static int m_expMax = 0;
	private bool m_canGetReward;
	private static DHLivenessWindow m_self = null;
	public static bool ClickHelpOtherButton = false;
	/// <summary>
	/// Scratch vector reused for scale, size and centre values.
	/// </summary>
	private Vector3 m_temp1 = Vector3.one;
	/// <summary>
	/// 成长守护圣坛窗口实例.<br />
	/// </summary>
	public static DHLivenessWindow Self
	{
		get {return m_self;}
	}

	// Use this for initialization
	void Start () 
	{
		if( m_expBarBG != null)
		{
			// The bar background's x scale less 16; for example a scale of 416 gives a length of
			// 400.
			m_expbarLength = m_expBarBG.cachedTransform.localScale.x - 16f;
		}
		if( m_imageBtn != null)
		{
			m_imageBtn.disabledSprite = string.Empty;
		}
		// Self is assigned only in Start, so it stays null until the window's first frame.
		m_self = this;
	}

	void OnDestroy()
	{
		m_self = null;
		m_livenessIconList.Clear();
		m_rewardIconList.Clear();
	}

	void OnEnable()
	{
		Messenger.AddListener<MsgNode>("Network", NetWorkMsgProc);
		DHUtils.OpenHalfWaitingWindow(Localization.instance.Get("COMMON_WAITING"));
		// The waiting window opened here is closed by the first network reply or by OnDisable.
		StartCoroutine( delayGetInfo() );
	}

	void OnDisable()
	{
		Messenger.RemoveListener<MsgNode>("Network", NetWorkMsgProc);
		DHUtils.CloseHalfWaitingWindow();
		// Stops a pending delayGetInfo so a window hidden before its data arrives never sends the
		// request.
		StopAllCoroutines();
	}

	/// <summary>
	/// 成长守护圣坛界面内网络消息响应主逻辑.<br />
	/// </summary>
	private void NetWorkMsgProc(MsgNode node)
	{
		if( node == null || !this.enabled )
		{
			return;
		}
		switch((MsgNode.E_CMD)node.msgType)
		{
			case MsgNode.E_CMD.E_LC_MSG_LIVENESS_RSP_GET_CURRENT_INFO:
				DHUtils.CloseHalfWaitingWindow();
				Cmd.RspGetCurrentLiveness rt_info = new Cmd.RspGetCurrentLiveness();
				DHAppManager.ProtoBufDeserialize<Cmd.RspGetCurrentLiveness>(rt_info, node.msg);
				// The reply is treated as a failure only when all three parts are null. A partial
				// reply goes on, and updateLivenessIconSets and updateRewardState return early on
				// their null inputs.
				if( (rt_info.currentLiveCount == null)
				    && (rt_info.currentRewardState == null)
				    && (rt_info.player == null) )
				{
					DHUtils.OpenQueryWindow(null, null, null, Localization.GetValue("LIVENESS_UPDATE_INFO_FAIL"), true);
					break;
				}
				// Order matters. initLivenessIconSets computes m_expMax, which initRewardInfo
				// passes to each chest. The two update calls then match against the lists just
				// built.
				initLivenessIconSets();
				initRewardInfo();
				updateLivenessIconSets(rt_info.currentLiveCount);
				updateRewardState(rt_info.currentRewardState);
				if( DHMain.playerFunction != null)
				{
					DHMain.playerFunction.UpdatePlayerData(rt_info.player);
				}
				setExpBar();
				if( m_imageBtn != null)
				{
					m_imageBtn.SetEnable(m_canGetReward);
				}
				break;
			case MsgNode.E_CMD.E_LC_MSG_LIVENESS_RSP_GET_REWARD:
				DHUtils.CloseHalfWaitingWindow();
				Cmd.RspGetLivenessReward rt_reward = new Cmd.RspGetLivenessReward();
				DHAppManager.ProtoBufDeserialize<Cmd.RspGetLivenessReward>(rt_reward, node.msg);
				if( rt_reward.msg != null )
				{
					// Only code 267 refreshes the bag and falls through to
					// setAvailableRewardFinish. The success query calls openBag on this object.
					// Code 271 and any other code show a failure text and break without touching
					// reward states, and a reply with no msg still advances them.
					if( rt_reward.msg.code == 267 )
					{
						if( DHMain.playerFunction != null )
						{
							if( rt_reward.bag != null )
							{
								DHMain.playerFunction.BagPlayerListUpdate(rt_reward.bag, rt_reward.player);
							}
						}
						DHUtils.OpenQueryWindow(gameObject, "openBag", null, Localization.GetValue("LIVENESS_GET_REWARD_SUCCESS_TIP"), false);
					}
					else if( rt_reward.msg.code == 271 )
					{
						DHUtils.OpenQueryWindow(null, null, null, Localization.GetValue("LIVENESS_GET_REWARD_FAIL_TIP"), true);
						break;
					}
					else
					{
						DHUtils.OpenQueryWindow(null, null, null, Localization.GetValue(rt_reward.msg.code.ToString()), true);
						break;
					}
				}
				setAvailableRewardFinish();
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// 初始化活跃度图标.<br />
	/// </summary>
	private void initLivenessIconSets()
	{
		Debug.Log("m_livenessList = " + m_livenessList.Count);
		if( m_iconGrid == null || m_livenessList == null)
		{
			return;
		}

		m_livenessIconList.Clear();
		m_expMax = 0;
		for( int i=0,imax=m_livenessList.Count; i<imax; ++i)
		{
			if( m_livenessList[i] != null )
			{
				// Entries of type 2 are left out while DHTaskManager.checkIfOpenPk is false, and
				// they add nothing to m_expMax.
				if( m_livenessList[i].type == 2 && !DHTaskManager.checkIfOpenPk())
				{
					continue;
				}
			}
			GameObject prefab = Instantiate(Resources.Load("prefabs/LivenessWindow/LivenessIconSet")) as GameObject;
			if( prefab != null )
			{
				prefab.transform.parent = m_iconGrid.transform;
				prefab.transform.localScale = Vector3.one;
				prefab.transform.localPosition = Vector3.zero;
				DHLivenessIconSet livenessIcon = prefab.GetComponent<DHLivenessIconSet>();
				if( livenessIcon != null)
				{
					livenessIcon.setInfo(m_livenessList[i]);
					m_livenessIconList.Add(livenessIcon);
				}
			}
			// A point total is added even when the prefab fails to load, so m_expMax can exceed
			// what the icons show.
			m_expMax += m_livenessList[i].livenessPoint;
		}
		m_iconGrid.Reposition();
		
		// The grid's collider takes its height from the icons' bounds, a fixed width of 900 and a
		// fixed centre x of 360. Its centre y is 55 minus half the height; a height of 300 gives
		// -95.
		Bounds itemBounds = NGUIMath.CalculateRelativeWidgetBounds(m_iconGrid.transform);
		BoxCollider boxCollider = m_iconGrid.GetComponent<BoxCollider>();
		if( boxCollider != null)
		{
			m_temp1 = itemBounds.size;
			m_temp1.x = 900;
			m_temp1.z = 1;
			boxCollider.size = m_temp1;
			m_temp1 = itemBounds.center;
			m_temp1.x = 360;
			m_temp1.z = 0;
			m_temp1.y = 55 - itemBounds.size.y * 0.5f;
			boxCollider.center = m_temp1;
		}
	}

	/// <summary>
	/// Each server entry updates the first icon with the same Id, and entries with no matching icon
	/// are ignored.
	/// </summary>
	private void updateLivenessIconSets(List<Cmd.RspGetCurrentLiveness.CurrentLiveCount> liveCount)
	{
		if( liveCount == null)
		{
			return;
		}
		for( int i=0,imax=liveCount.Count; i<imax; ++i)
		{
			for( int j=0,jmax=m_livenessIconList.Count; j<jmax; ++j)
			{
				if( m_livenessIconList[j] != null && m_livenessIconList[j].Id == liveCount[i].id)
				{
					m_livenessIconList[j].SetLevelLimit(liveCount[i].level);
					m_livenessIconList[j].updateInfo(liveCount[i].count);
					break;
				}
			}
		}
	}

	/// <summary>
	/// 设定经验值界面元素.<br />
	/// </summary>
	private void setExpBar()
	{
		int livenessPoint = 0;
		if( DHMain.playerFunction != null )
		{
			livenessPoint = DHMain.playerFunction.LivenessPoint;
		}
		if( m_expBarSprite != null )
		{
			m_temp1 = m_expBarSprite.cachedTransform.localScale;
			// The cast gives float division, so 30 points of 120 on a 400-long bar gives 100;
			// integer division would give 0.
			m_temp1.x = (float)livenessPoint / m_expMax * m_expbarLength;
			// A near-zero width hides the sprite instead of rescaling it, so its previous scale is
			// left in place.
			if( m_temp1.x <= 0.00001f )
			{
				if( m_expBarSprite.enabled == true)
				{
					m_expBarSprite.enabled = false;
				}
			}
			else
			{
				if( m_expBarSprite.enabled == false)
				{
					m_expBarSprite.enabled = true;
				}
				m_expBarSprite.cachedTransform.localScale = m_temp1;
			}
		}
		if( m_expLabel != null )
		{
			m_expLabel.text = string.Format("{0}/{1}", livenessPoint, m_expMax);
		}
	}

	/// <summary>
	/// Sorting ascending by RequiredLiveness is what lets setAvailableRewardFinish treat the next
	/// list slot as the next threshold.
	/// </summary>
	private int CompareReward(DHLivenessReward item1, DHLivenessReward item2)
	{
		if( item1.RequiredLiveness < item2.RequiredLiveness)
		{
			return -1;
		}
		else if( item1.RequiredLiveness > item2.RequiredLiveness)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// 初始化宝箱奖励界面元素.<br />
	/// </summary>
	private void initRewardInfo()
	{
		if( m_rewardList == null || m_expBarRoot == null)
		{
			return;
		}
		m_rewardIconList.Clear();
		m_canGetReward = false;
		for( int i=0,imax=m_rewardList.Count; i<imax; ++i)
		{
			GameObject prefab = Instantiate(Resources.Load("prefabs/LivenessWindow/ChestBtn")) as GameObject;
			if( prefab != null)
			{
				prefab.transform.parent = m_expBarRoot.transform;
				prefab.transform.localScale = Vector3.one;
				DHLivenessReward reward = prefab.GetComponent<DHLivenessReward>();
				if(reward != null)
				{
					reward.setInfo(m_rewardList[i], m_expMax, m_expbarLength);
					m_rewardIconList.Add(reward);
					if( m_rewardList[i].state == 1)
					{
						// State 1 is the only state that enables the claim button here and in
						// updateRewardState.
						m_canGetReward = true;
					}
				}
			}
		}
		m_rewardIconList.Sort(CompareReward);
	}

	/// <summary>
	/// 更新宝箱奖励界面元素.<br />
	/// </summary>
	private void updateRewardState( List<Cmd.RspGetCurrentLiveness.CurrentRewardState> rewardState)
	{
		if( rewardState == null)
		{
			return;
		}
		// Recomputed from the server states. Icons are matched on an exact RequiredLiveness value,
		// and unmatched states are skipped.
		m_canGetReward = false;
		for( int i=0,imax=rewardState.Count; i<imax; ++i)
		{
			for( int j=0,jmax=m_rewardIconList.Count; j<jmax; ++j)
			{
				if( m_rewardIconList[j] != null && m_rewardIconList[j].RequiredLiveness == rewardState[i].livenessRequired)
				{
					m_rewardIconList[j].setRewardState(rewardState[i].state);
					if( rewardState[i].state == 1)
					{
						m_canGetReward = true;
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// 清空活跃度界面信息.<br />
	/// </summary>
	public static void clearLivenessInfo()
	{
		// Resets all static state, including the first-open and help flags, and destroys the icon
		// objects themselves, not just the list entries.
		isFirstOpen = true;
		m_expMax = 0;
		ClickHelpOtherButton = false;
		if( m_livenessList != null)
		{
			m_livenessList.Clear();
		}
		if( m_rewardList != null)
		{
			m_rewardList.Clear();
		}
		for( int i=0,imax=m_livenessIconList.Count; i<imax; ++i)
		{
			if( m_livenessIconList[i] != null && m_livenessIconList[i].gameObject != null)
			{
				Destroy(m_livenessIconList[i].gameObject);
			}
		}
		m_livenessIconList.Clear();
		for( int i=0,imax=m_rewardIconList.Count; i<imax; ++i)
		{
			if( m_rewardIconList[i] != null && m_rewardIconList[i].gameObject != null)
			{
				Destroy(m_rewardIconList[i].gameObject);
			}
		}
		m_rewardIconList.Clear();
	}

	/// <summary>
	/// 领取宝箱奖励消息.<br />
	/// </summary>
	private void GetReward()
	{
		DHUtils.OpenHalfWaitingWindow(Localization.instance.Get("COMMON_WAITING"));
		Cmd.GetLivenessReward info = new Cmd.GetLivenessReward();
		// The request is empty; the reply is handled by the reward case of NetWorkMsgProc, which
		// also closes this waiting window.
		DHMain.App.SendNetworkMsg<Cmd.GetLivenessReward>(MsgNode.E_CMD.E_GW_MSG_LIVENESS_REQ_GET_REWARD, info );
	}

	/// <summary>
	/// 关闭窗口.<br />
	/// </summary>
	public void CloseWindow()
	{
		if( m_closeBtn != null)
		{
			m_closeBtn.OnClick();
		}
	}

	/// <summary>
	/// 获取活跃度界面相关信息.<br />
	/// </summary>
	private IEnumerator delayGetInfo()
	{
		// Checked once per frame until the activity controller's list and the liveness entries
		// both exist.
		while(DHActivityCtrl.Self == null || DHActivityCtrl.Self.listInfo == null || m_livenessList == null)
		{
			yield return null;
		}
		Cmd.GetCurrentLiveness info = new Cmd.GetCurrentLiveness();
		DHMain.App.SendNetworkMsg<Cmd.GetCurrentLiveness>(MsgNode.E_CMD.E_GW_MSG_LIVENESS_REQ_GET_CURRENT_INFO, info);
	}

	/// <summary>
	/// Takes the first icon in threshold order with State above 0, sets it to -1 and decrements
	/// RewardNum. If the next threshold is within the player's current points, that icon becomes
	/// claimable. Example: thresholds 20, 40, 60 with states 1, 0, 0 and 45 points: the 20 chest
	/// goes to -1, the 40 chest goes to 1, and the button stays enabled.
	/// </summary>
	private void setAvailableRewardFinish()
	{
		DHLivenessReward awardOwnedReward = null;
		int nextIndex = 0;
		for( int i=0,imax=m_rewardIconList.Count; i<imax; ++i)
		{
			if( m_rewardIconList[i] != null)
			{
				if( m_rewardIconList[i].State > 0)
				{
					awardOwnedReward = m_rewardIconList[i];
					nextIndex = i + 1;
					break;
				}
			}
		}
		m_canGetReward = false;
		if( awardOwnedReward != null)
		{
			awardOwnedReward.setRewardState(-1);
			RewardNum--;
			if( nextIndex < m_rewardIconList.Count)
			{
				if( DHMain.playerFunction != null && m_rewardIconList[nextIndex].RequiredLiveness <= DHMain.playerFunction.LivenessPoint)
				{
					m_rewardIconList[nextIndex].setRewardState(1);
					m_canGetReward = true;
				}
			}
		}
		if( m_imageBtn != null)
		{
			m_imageBtn.SetEnable(m_canGetReward);
		}
		// Tells other listeners that the reward count has changed.
		Messenger.Broadcast("LivenessAmountUpdate");
	}

	/// <summary>
	/// Called by name from the success query window; closes this window through Self, then opens
	/// the character bag.
	/// </summary>
	void openBag()
	{
		if( Self != null)
		{
			Self.CloseWindow();
		}
		if( DHBattleMainPanel.instance != null)
		{
			DHBattleMainPanel.instance.ShowCharacterBagWindow();
		}
	}

	public static void CaculateAvailableReward()
	{
		// Counts state-1 entries in the static list and skips null entries; it works even when no
		// window exists.
		RewardNum = 0;
		if( m_rewardList != null)
		{
			for( int i=0,imax=m_rewardList.Count; i<imax; ++i)
			{
				if( m_rewardList[i] != null && m_rewardList[i].state == 1)
				{
					RewardNum++;
				}
			}
		}
	}
}
