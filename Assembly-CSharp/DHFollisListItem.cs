/*
 * Shows one reward row: a title, up to items.Length reward icons and a claim button whose label
 * and usable state follow the server state. For the online-time activity (folliType 1 on
 * DHFollisModelBtn.current), a row that is still counting down drives a per-second timer through
 * updateTitleCallback in Update. The static startCounter lets only one row run that timer at a
 * time. The row that started it (mIsThisClock) releases it when time runs out and requests fresh
 * data. Claiming copies the row's items into DHFollisCtrl.Self.awardItemList and sends
 * GetFolliReward.
 */
using UnityEngine;
using Cmd;

public class DHFollisListItem : MonoBehaviour 
{
	public UIImageButton awardButton;
	public UILabel labelOfTitle;
	public DHActMineItem[] items;
	private bool mCanAward = false;
	/// <summary>
	/// Static and shared by every row: it is true while some row owns the running online countdown,
	/// so other rows do not start a second one.
	/// </summary>
	public static bool startCounter = false;
	private RewardInfo cachedData;
	private float mTimeCounter = 0;
	private bool mIsThisClock = false;
	private Callback updateTitleCallback 	= null;

	void Start () 
	{
		
	}

	void Update () 
	{
		if( updateTitleCallback != null )
		{
			updateTitleCallback();	
		}
	}

	//用于显示UI
	public void SetInfo( Cmd.RewardInfo data )
	{
		// All icon slots are cleared first, so slots beyond the new item count end up empty, as do
		// all of them for a null row.
		for( int n = 0; n < items.Length; n++ )
		{
			items[n].setInfo(null);
		}
		if( data == null )
		{
			this.labelOfTitle.text = string.Empty;
			this.awardButton.gameObject.SetActive(false);
		}
		else
		{
			cachedData = data;//保存一下，用于领取操作
			if( DHFollisModelBtn.current != null && (DHFollisModelBtn.current.info.folliType == 1 /* online */))
			{
				// For online activities, rewardType is multiplied by 60 on the passed-in object
				// itself. GetListTitle then treats it as seconds and divides by 3600 to get hours.
				cachedData.rewardType *= 60;
			}
			labelOfTitle.text = GetListTitle();
			for( int n = 0; data.itemArr != null && n < data.itemArr.Count && n < items.Length; n++ )
			{
				items[n].setFolliInfo(data.itemArr[n].bagItem);
			}
			if( data.state == 0 )//server 0, 表示未达到条件
			{
				UILabel lb = awardButton.gameObject.GetComponentInChildren<UILabel>();
				if( lb != null )
				{
					lb.text = Localization.GetValue("RECEIVE_REWARD");
				}
				DHUtils.SetUIImageButtonUsable( awardButton.gameObject, false );
				if( DHFollisModelBtn.current != null && (DHFollisModelBtn.current.info.folliType == 1 /* online */))//在线活动的话, status == 0 为显示倒计时
				{
					// s is the number of seconds still to go. The timer starts only when time is
					// left and no other row already owns the counter.
					int s = this.cachedData.rewardType - this.cachedData.typeValue;
					if( startCounter == false && s > 0 )
					{
						startCounter = true;
						this.mTimeCounter = 0;//新开启一个计时
						this.updateTitleCallback = new Callback(UpdateOnLineTitle);
						mIsThisClock = true;
					}
				}
			}
			else if( data.state == -1 )//表示已领取
			{
				UILabel lb = awardButton.gameObject.GetComponentInChildren<UILabel>();
				if( lb != null )
				{
					lb.text = Localization.GetValue("HAVE_RECEIVED_REWARD");
				}
				DHUtils.SetUIImageButtonUsable( awardButton.gameObject, false );
			}
			else//可领取或已经领完
			{
				UILabel lb = awardButton.gameObject.GetComponentInChildren<UILabel>();
				if( lb != null )
				{
					lb.text = Localization.GetValue("RECEIVE_REWARD");
				}
				// Only state 1 makes the button usable. Any state other than 0, -1 and 1 shows the
				// claim label with the button disabled.
				this.canAward = (data.state==1?true:false);
				DHUtils.SetUIImageButtonUsable( awardButton.gameObject, this.canAward );
			}
		}
	}

	public bool canAward
	{
		get
		{
			return this.mCanAward;
		}
		set
		{
			this.mCanAward = value;
		}
	}

	void OnAward()
	{
		if(this.canAward)
		{
			if( DHFollisCtrl.Self != null )
			{
				DHFollisCtrl.Self.awardItemList.Clear();
				for( int n = 0; cachedData.itemArr != null && n < cachedData.itemArr.Count; n++ )
				{
					DHFollisCtrl.Self.awardItemList.Add( cachedData.itemArr[n].bagItem );
				}
			}
			// send
            GetFolliReward msg = new GetFolliReward();
            msg.rewardId = cachedData.rewardId;
			DHUtils.OpenHalfWaitingWindow( string.Empty, null, null, 15 );
            DHMain.App.SendNetworkMsg<GetFolliReward>(MsgNode.E_CMD.CMD_FOLLI_REWARD, msg);
		}
	}

	/// <summary>
	/// For online rows, remaintime is rewardType - typeValue + 1; for example, 3600 and 0 give
	/// 3601, shown as "01:00:01" after zero padding. isNeedAutoGot is true only when the per-second
	/// timer calls this.
	/// </summary>
	private string GetListTitle( bool isNeedAutoGot = false  )
	{
		if( cachedData == null || DHFollisModelBtn.current == null || DHFollisModelBtn.current.info == null )
		{
			return string.Empty;
		}
		if( DHFollisModelBtn.current.info.folliType == 1/*online*/)
		{
			string needtime = string.Empty;
			int remaintime = this.cachedData.rewardType - this.cachedData.typeValue+1;
			int hour 	= Mathf.FloorToInt( (float)(remaintime/3600) );
			int minute	= Mathf.FloorToInt( (float)((remaintime-hour*3600)/60) );
			int second	= remaintime - hour*3600 - minute*60;
			if( remaintime > 0 )
			{
				string _minuteStr 	= minute.ToString();
				string _hourStr 	= hour.ToString();
				string _secondStr	= second.ToString();
				if( 1 == _minuteStr.Length )
				{
					_minuteStr = "0"+_minuteStr;
				}
				if( 1 == _hourStr.Length )
				{
					_hourStr = "0"+_hourStr;
				}
				if( 1 == _secondStr.Length )
				{
					_secondStr = "0"+_secondStr;
				}
				needtime = _hourStr+":"+_minuteStr+":"+_secondStr;
			}
			else
			{
				// When time runs out during the timer, the row stops its callback, frees the
				// shared counter if it owns it and re-requests the activity through
				// OnActivate(true).
				if( this.cachedData.rewardType > 0 && isNeedAutoGot )
				{
					needtime = "00:00:01";
					this.updateTitleCallback = null;
					if( mIsThisClock )
					{
						startCounter = false;
						mIsThisClock = false;
					}
					if( DHFollisModelBtn.current != null )
					{
						DHFollisModelBtn.current.OnActivate(true);
					}
				}
			}
			// This is the reward length in hours. 5400 gives 1.5, so FOLLIS_ONLINE_TITLE3 gets "1"
			// and (0.5*60)=30. 3600 gives 1 and uses FOLLIS_ONLINE_TITLE with "1". 1800 gives 0.5
			// and uses FOLLIS_ONLINE_TITLE2 with 1800/60=30.
			float rewardTimeType = this.cachedData.rewardType*1.0f/3600;
			string rewardTime_Str = rewardTimeType < 1? this.cachedData.rewardType.ToString(): ((int)rewardTimeType).ToString();
			if( remaintime > 1 )//每次计得数都不是作为比较的整数
			{
				// The " (hh:mm:ss)" suffix is added only for the row that owns the countdown, or
				// while no countdown runs. Every other row gets the plain title built below.
				if( startCounter == false || mIsThisClock == true )
				{
					if( rewardTimeType > 1 && rewardTimeType - Mathf.FloorToInt(rewardTimeType) > 0 )
					{
						int realRewardSecond = (int)((rewardTimeType-Mathf.FloorToInt(rewardTimeType))*60);
						return string.Format(Localization.GetValue("FOLLIS_ONLINE_TITLE3"), rewardTime_Str, realRewardSecond)+
							" ("+ needtime +")";
					}
					else
					{
						return string.Format( Localization.GetValue( rewardTimeType<1?"FOLLIS_ONLINE_TITLE2":"FOLLIS_ONLINE_TITLE" ) ,
						                      (rewardTimeType<1? (this.cachedData.rewardType/60).ToString():rewardTime_Str) )+
												" ("+ needtime +")";
					}
				}
			}
			if( rewardTimeType > 1 && rewardTimeType - Mathf.FloorToInt(rewardTimeType) > 0 )
			{
				int realRewardSecond = (int)((rewardTimeType-Mathf.FloorToInt(rewardTimeType))*60);
				return string.Format(Localization.GetValue("FOLLIS_ONLINE_TITLE3"), rewardTime_Str, realRewardSecond);
			}
			else
			{
				return string.Format( Localization.GetValue( rewardTimeType<1?"FOLLIS_ONLINE_TITLE2":"FOLLIS_ONLINE_TITLE" ) ,
                      (rewardTimeType<1? (this.cachedData.rewardType/60).ToString():rewardTime_Str)	);
			}
		}
		else if( DHFollisModelBtn.current.info.folliType == 2 /* day login in */)
		{
			return string.Format( Localization.GetValue("FOLLIS_LOGIN_TITLE"), cachedData.rewardType );
		}
		else if( DHFollisModelBtn.current.info.folliType == 3 /* day charge */)
		{
			return string.Format( Localization.GetValue("FOLLIS_RECHARGE_TITLE"), cachedData.rewardType );
		}
		return string.Empty;
	}

	private void UpdateOnLineTitle()
	{
		mTimeCounter += Time.deltaTime;
		// Whole seconds are accumulated from Time.deltaTime, and any excess past one second is
		// dropped on reset. Each second then advances typeValue by one and rebuilds the title with
		// auto-refresh enabled.
		if( mTimeCounter >= 1 )
		{
			mTimeCounter = 0;
			this.cachedData.typeValue++;
			labelOfTitle.text = GetListTitle(true);	
		}
	}
}
