/*
 * Drives the hero battle entry page. SetInfo takes the event data, fills the three top-rank slots
 * and the level and time labels, and picks a state from remainTime: negative means open, positive
 * means waiting to start, zero means ended. Update then refreshes the countdown label about once a
 * second through UpdateTimerStr, which also moves the page into the open or ended state when the
 * count reaches zero. The start button checks the player's level against the event range before it
 * sends a join request and passes the remaining time and level to DHHeroBattleWindowCtrl.
 */
using System;
using UnityEngine;
using Cmd;


#region
public class DHHeroBattlePage : MonoBehaviour 
{
	/// <summary>
	/// Last data from SetInfo; while it is null, the join and fit checks return early or fail.
	/// </summary>
	private Cmd.HeroBattleLable mData;
	
	private enum TimerType {
		waitting = 0,
		playing = 1,
		ending = 2,
	}
	
	private TimerType timerType = TimerType.waitting;
	
	/// <summary>
	/// Seconds whose sign carries the state: negative while the event runs, positive before it
	/// starts, zero once it has ended. UpdateTimerStr changes it on each tick.
	/// </summary>
	private int remainTime;
	public UILabel m_startLevelLabel;
	public UILabel m_startTimeLabel;
	
	public UILabel m_remainingTimeLabel;
	
	public UILabel m_remainingTimeLabel_prefix;
	
	
	public UIImageButton m_startBtn;
	public UILabel lb_startBtn;
	
	public UIImageButton m_rewardBtn;
	
	public UILabel m_descLabel;
	
	public DHButtonItemAmountSet mNewRewardAmount;
	
	public DHHeroBattlePageRankItem[] mRankItems = new DHHeroBattlePageRankItem[3];
	
	#region Operate Fnuction
	void OnDestroy()
	{
		mData = null;
	}
	
	private bool m_startCounter = false;
	/// <summary>
	/// realtimeSinceStartup of the last label refresh, set inside UpdateTimerStr.
	/// </summary>
	private float mTimeCounterPre = 0f;

	void Update ()
	{
		if (m_startCounter)
		{
			// Unscaled real time, so the countdown keeps pace even when Time.timeScale changes.
			if (Time.realtimeSinceStartup - mTimeCounterPre >= 1f)
			{
				m_remainingTimeLabel.text = UpdateTimerStr();
			}
		}
	}
	
	public void SetInfo (Cmd.HeroBattleLable pInfo)
	{
		if (pInfo == null)
		{
			return ;
		}
		mData = pInfo;
		// Positions 0 to 2 map to first, second and third place.
		mRankItems[0].SetInfo(0, pInfo.level, pInfo.firstCs);
		mRankItems[1].SetInfo(1, pInfo.level, pInfo.secondCs);
		mRankItems[2].SetInfo(2, pInfo.level, pInfo.thirdCs);
		
		m_startLevelLabel.text = string.Format(Localization.GetValue("HERO_BATTLE_MAIN_LEVEL_LIMIT"), mData.min_level, mData.max_level);
		m_descLabel.text = pInfo.detail;
		m_startTimeLabel.text = string.Format(Localization.GetValue("HERO_BATTLE_MAIN_START_TIME"), pInfo.startTime);
		DHUtils.SetUIImageButtonUsable(m_rewardBtn.gameObject, true);
		
		remainTime = pInfo.remainTime;
		// -1 已经开始 >= 0，即将开始 || 尚未开始, 已经结束	
		if (pInfo.remainTime < 0)
		{
			timerType = TimerType.playing;
			DHUtils.SetUIImageButtonUsable(m_startBtn.gameObject, true);
			m_remainingTimeLabel_prefix.text = Localization.GetValue("HERO_BATTLE_VALID_TIME");
			lb_startBtn.text = Localization.GetValue("HERO_BATTLE_BTN_START");
		}
		else if ( pInfo.remainTime > 0 )
		{
			timerType = TimerType.waitting;
			DHUtils.SetUIImageButtonUsable(m_startBtn.gameObject, false);
			m_remainingTimeLabel_prefix.text = Localization.GetValue("HERO_BATTLE_BEGIN_TIME");
			lb_startBtn.text = Localization.GetValue("HERO_BATTLE_BTN_NOT_START");
		} else if ( pInfo.remainTime == 0 ) {
			timerType = TimerType.ending;
			DHUtils.SetUIImageButtonUsable(m_startBtn.gameObject, false);
			m_remainingTimeLabel_prefix.text = Localization.GetValue("HERO_BATTLE_NOT_VALID_TIME");
			lb_startBtn.text = Localization.GetValue("HERO_BATTLE_BTN_GAMEING");
			
			DHUtils.SetUIImageButtonUsable(m_rewardBtn.gameObject, false);
		}
		
		// The first label text is set at once rather than after Update's one-second interval.
		m_startCounter = true;
		m_remainingTimeLabel.text = UpdateTimerStr();
		
		mNewRewardAmount.SetAmount(0);
		
		
		// Resets the hall button amount with id 21 to zero, together with the page's own reward
		// count.
		DHBattleHallUI.SetButtonAmount(21, 0);
		
		// Checked after the state labels, so an open event outside the player's level range shows
		// the level-limit text on a disabled button.
		if (pInfo.remainTime < 0)
		{
			if (DHMain.playerFunction.lv < pInfo.min_level || DHMain.playerFunction.lv > pInfo.max_level)
			{
				DHUtils.SetUIImageButtonUsable(m_startBtn.gameObject, false);
				lb_startBtn.text = Localization.GetValue("HERO_BATTLE_BTN_LV_LIMIT");				
			}
		}
	}
	
	/// <summary>
	/// Reads the live value, so this turns true once a start countdown runs out.
	/// </summary>
	public bool CheckIfOpen ()
	{
		return remainTime < 0;
	}
	
	/// <summary>
	/// The range is inclusive at both ends, e.g. min 30 and max 40 accept both 30 and 40.
	/// </summary>
	public bool CheckIfFitPlayer ()
	{
		if (mData == null)
		{
			return false;
		}
		
		if (DHMain.playerFunction.lv > mData.max_level || DHMain.playerFunction.lv < mData.min_level)
		{
			return false;
		}

		return true;
	}
	
	/// <summary>
	/// Formats the current remainTime as HH:MM:SS and then moves it one second toward zero while
	/// keeping its sign. For example, -3661 shows 01:01:01 and becomes -3660. At zero it switches
	/// the page to the ended state and returns an empty string; a countdown to the start that runs
	/// out opens the event instead (-1, its end unknown here, so the counter stops).
	/// </summary>
	private string UpdateTimerStr ()
	{
		mTimeCounterPre = Time.realtimeSinceStartup;
		int s = remainTime < 0 ? -1 : 1;
		if (remainTime == 0)
		{
			DHUtils.SetUIImageButtonUsable(m_startBtn.gameObject, false);
			lb_startBtn.text = Localization.GetValue("HERO_BATTLE_BTN_GAMEING");
			m_remainingTimeLabel_prefix.text = Localization.GetValue("HERO_BATTLE_NOT_VALID_TIME");
			DHUtils.SetUIImageButtonUsable(m_rewardBtn.gameObject, false);
			return string.Empty;
		}
		string v = string.Empty;
		int t = Mathf.Abs(remainTime);
		int h = Mathf.FloorToInt(t/3600);
		int m = Mathf.FloorToInt((t-h*3600)/60);
		int ss = t-h*3600-m*60;
		
		string ms = m.ToString();
		string ts = h.ToString();
		string ss_m = ss.ToString();
		if (ms.Length == 1) ms = "0" + ms;
		if (ts.Length == 1) ts = "0" + ts;
		if (ss_m.Length == 1) ss_m = "0" + ss_m;
		
		v = ts + ":" + ms + ":" + ss_m;
		
		
		t -= 1;
		remainTime = s * t;
		// Only a positive countdown ends here; a negative count that reaches zero shows the ended
		// state on the next call.
		if (remainTime == 0 && s > 0)
		{
			remainTime = -1;
			timerType = TimerType.playing;
			m_startCounter = false;
			DHUtils.SetUIImageButtonUsable(m_startBtn.gameObject, CheckIfFitPlayer());
			lb_startBtn.text = Localization.GetValue(CheckIfFitPlayer() ? "HERO_BATTLE_BTN_START" : "HERO_BATTLE_BTN_LV_LIMIT");
			m_remainingTimeLabel_prefix.text = string.Empty;
			return Localization.GetValue("HERO_BATTLE_BTN_IN");
		}
		
		
		return v;
	}
	

	
	/// <summary>
	/// Returns 1 when the player's own rank carries at least one reward item, and 0 on any null
	/// along that path or on an empty list.
	/// </summary>
	private int CalculateItemsAmount ( Cmd.HeroBattleLable pInfo )
	{
		if (pInfo == null)
		{
			return 0;
		}
		if (pInfo.reward == null)
		{
			return 0;
		}
		if (pInfo.reward.myRank == null)
		{
			return 0;
		}
		if (pInfo.reward.myRank.item == null)
		{
			return 0;
		}
		if (pInfo.reward.myRank.item.Count <= 0)
		{
			return 0;
		}

		return 1;
	}
	
	#endregion

	#region Button Page 

	
	#endregion

	#region Button Rank 
	private void OnOpenRank ()
	{
		// Passes a null reward when no data has arrived yet.
		DHHeroBattleWindowCtrl.Self.OpenRank(mData != null ? mData.reward : null);
	}
	#endregion
	
	#region Button Start 

	private void OnIntoBattle ()
	{
		if (mData == null)
		{
			return;
		}

		Messenger.Broadcast("HideTipControl");
		SendJoinMsg();
	}
		
	#endregion	
	
	#region Utiles
	
	private void SendJoinMsg ()
	{
		if (mData == null)
		{
			return ;
		}
		
		// Level is rechecked here because the reward and drop handlers also reach SendJoinMsg, not
		// only the enabled start button.
		if (DHMain.playerFunction.lv < mData.min_level || DHMain.playerFunction.lv > mData.max_level)
		{
			DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("HERO_BATTLE_MAIN_LEVEL_LIMIT_ERROR"));
			return ;
		}
		Cmd.HeroBattleSendJoin msg = new Cmd.HeroBattleSendJoin();
		msg.activity_id = mData.activity_id;
		DHUtils.OpenHalfWaitingWindow();
		DHMain.App.SendNetworkMsg<HeroBattleSendJoin>(MsgNode.E_CMD.HERO_BATTLE_SEND_JOIN, msg);
		// The window controller gets the magnitude, so a running event's negative count arrives as
		// positive seconds.
		DHHeroBattleWindowCtrl.Self.remainTime = Mathf.Abs(remainTime);
		DHHeroBattleWindowCtrl.currentPVPLevel = mData.level;
		
	}
	
	/// <summary>
	/// Closes the query window, lets the window controller handle the reward, then joins.
	/// </summary>
	private void OnWannaGetHeroBattleReward ()
	{
		DHUtils.CloseQueryWindow();
		DHHeroBattleWindowCtrl.Self.OnWannaGetReward();
		SendJoinMsg();
	}
	
	/// <summary>
	/// Closes the query window and joins without taking the reward.
	/// </summary>
	private void OnDropCurrentReward ()
	{
		DHUtils.CloseQueryWindow();
		SendJoinMsg();
	}
	#endregion
}
#endregion
