/*
 * Shows the details of another lord's land from a TerritoryViewResp and keeps two clocks running
 * on screen. ShowDetailInfo writes the response into the labels and seeds two static counters from
 * robTime and protectTime. Update then adds one second to the held time and removes one from the
 * protection time for each accumulated second, and reformats both as hh:mm:ss. The clocks run only
 * while a response is stored and its lordCid is nonzero; otherwise both labels show zero every
 * frame. The counters are static, so every instance of this component shares them.
 */
using UnityEngine;

public class DHLandLordDetailInfo : MonoBehaviour 
{
	public UILabel mLordLandName;
	public UILabel mProduction;
	public UILabel mTakenTime;
	public UILabel mCanTakenAmount;
	public UILabel mLordName;
	public UILabel mCombatPower;
	public UILabel mLeftProtectTime;
	public UILabel mUnionMoneyAmount;
	public UILabel mTakeMoney;
	public UILabel mTitle;
	
	/// <summary>
	/// Seconds the land has been held. Static, so all instances read and advance one value;
	/// ShowDetailInfo seeds it.
	/// </summary>
	public static long mSLandTakenTime = 0;
	/// <summary>
	/// Seconds of protection left. Update lowers it only while it is at least 1, so the clock stops
	/// at zero rather than going negative.
	/// </summary>
	public static long mSlandLeftProtTime;

	/// <summary>
	/// Accumulates frame time. It is set back to zero once it reaches a second, so any fraction
	/// past the second is dropped on each tick.
	/// </summary>
	private float OneSecond;
	/// <summary>
	/// Last response given to ShowDetailInfo. It stays null until then, which keeps NeedShowTime
	/// false.
	/// </summary>
	private Cmd.TerritoryViewResp LandLordView;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(NeedShowTime())
		{
			OneSecond += Time.deltaTime;
			if(OneSecond >= 1)
			{
				OneSecond = 0;
				mSLandTakenTime ++;
				ShowTakenTime(mSLandTakenTime);
				// Protection stops counting at zero, while the held time keeps growing.
				if(mSlandLeftProtTime >= 1)
				{
					mSlandLeftProtTime --;
					ShowLeftProtTime(mSlandLeftProtTime);
				}
			}
		}
		else
		{
			// With no response or no lord, both labels show 00:00:00 every frame, but the static
			// counters keep their values.
			ShowTakenTime(0);
			ShowLeftProtTime(0);
		}

	}
    /// <summary>
    /// Null info is ignored, so the previous view and counters stay in place. Both counters are
    /// overwritten and drawn at once, so the labels are right before Update's next tick. OneSecond
    /// is not reset here, so the first tick after a refresh can come in under a second.
    /// </summary>
    public void ShowDetailInfo(Cmd.TerritoryViewResp info)
    {

        if (null != info)
        {
            LandLordView = info;
            SetLordLandName(LandLordView.name);
            SetLordName(LandLordView.lordName);
            SetPrduction(LandLordView.outputDes);
            SetCanTakenAmount(LandLordView.robResource);
            SetCombatPower(LandLordView.battle);
            SetTitle(LandLordView.name);
            SetTakenMoney(LandLordView.robPay, LandLordView.robPayType);
            mSLandTakenTime = LandLordView.robTime;
            mSlandLeftProtTime = LandLordView.protectTime;
            ShowTakenTime(mSLandTakenTime);
            ShowLeftProtTime(mSlandLeftProtTime);
        }
    }

    private void SetLordLandName(string landname)
    {
        if (mLordLandName != null)
        {
            mLordLandName.text = landname;
        }
    }
    private void SetLordName(string lordname)
    {
        if (mLordName != null)
        {
            mLordName.text = string.Format(Localization.GetValue("LORD_LAND_LORD_NAME"), lordname);
        }
    }
    private void SetPrduction(string pro)
    {
        if (mProduction != null)
        {
            mProduction.text = string.Format(Localization.GetValue("LORD_LAND_OUTPUT"), pro);
        }
    }
    private void SetCanTakenAmount(int res)
    {
        if (mCanTakenAmount != null)
        {
            mCanTakenAmount.text = string.Format(Localization.GetValue("LORD_LAND_CAN_TAKEN"), res);
        }
    }
    private void SetCombatPower(int combatpower)
    {
        if (mCombatPower != null)
        {
            mCombatPower.text = string.Format(Localization.GetValue("LORD_LAND_COMBATPOWER"), combatpower);
        }
    }
    /// <summary>
    /// Type 1 compares the cost with crystal plus bound crystal and passes MONEY; any other type
    /// compares it with gold and passes GOLD. The first format argument is a colour tag: [FF0000]
    /// when the player has less than the cost, [FCE7BA] otherwise. For example, a cost of 50 with
    /// 30 crystal and 10 bound crystal gives 40 &lt; 50, so the text is red.
    /// </summary>
    private void SetTakenMoney(int gold, int type)
    {
        if (mTakeMoney != null)
        {
            if (type == 1)
            {
                if (DHPlayer.GetCrystalAmount() + DHPlayer.GetBoundCrystalAmount() < gold)
                {
                    mTakeMoney.text = string.Format(Localization.GetValue("LORD_LAND_CHECKOUT_MONEY"), "[FF0000]", gold, "MONEY");
                }
                else
                {
                    mTakeMoney.text = string.Format(Localization.GetValue("LORD_LAND_CHECKOUT_MONEY"), "[FCE7BA]", gold, "MONEY");
                }
            }
            else
            {
                if (DHPlayer.GetGoldAmount() < gold)
                {
                    mTakeMoney.text = string.Format(Localization.GetValue("LORD_LAND_CHECKOUT_MONEY"), "[FF0000]", gold, "GOLD");
                }
                else
                {
                    mTakeMoney.text = string.Format(Localization.GetValue("LORD_LAND_CHECKOUT_MONEY"), "[FCE7BA]", gold, "GOLD");
                }
            }
        }
    }
    private void SetTitle(string name)
    {
        if (mTitle != null)
        {
            mTitle.text = string.Format(Localization.GetValue("LORD_LAND_TITLE"), name);
        }
    }
    /// <summary>
    /// Splits seconds into hours, minutes and seconds and pads each part below 10 with a leading
    /// zero. For example, 3725 gives 3725/3600 = 1 hour and a remainder of 125, then 125/60 = 2
    /// minutes and 125%60 = 5 seconds, shown as 01, 02, 05. Hours are not capped, so 100 hours
    /// shows as 100.
    /// </summary>
    private void ShowTakenTime(long time)
    {
        long hour = 0;
        long min = 0;
        long sec = 0;
			
        long over = 0;
			
        hour = time / 3600;
        over = time % 3600;
        min = over / 60;
        sec = over % 60;
			
        if(mTakenTime != null)
        {
            mTakenTime.text = string.Format(Localization.GetValue("LORD_LAND_TAKEN_TIME"),
				                            (hour < 10)?("0" + hour.ToString()):(hour.ToString()),
				                            (min < 10)?("0" + min.ToString()):(min.ToString()),
				                            (sec < 10)?("0" + sec.ToString()):(sec.ToString()));
        }
    }
    /// <summary>
    /// Uses the same split and padding as ShowTakenTime, but writes to the protection label with
    /// its own localized format.
    /// </summary>
    private void ShowLeftProtTime(long time)
    {
        long hour = 0;
        long min = 0;
        long sec = 0;
			
        long over = 0;
			
        hour = time / 3600;
        over = time % 3600;
        min = over / 60;
        sec = over % 60;
			
        if(mLeftProtectTime != null)
        {
            mLeftProtectTime.text = string.Format(Localization.GetValue("LORD_LAND_LEFT_PROTECT_TIME"),
				                            (hour < 10)?("0" + hour.ToString()):(hour.ToString()),
				                            (min < 10)?("0" + min.ToString()):(min.ToString()),
				                            (sec < 10)?("0" + sec.ToString()):(sec.ToString()));
        }
    }
    /// <summary>
    /// A stored response with lordCid 0 counts as having no lord, so both clocks stop and show
    /// zero.
    /// </summary>
    public bool NeedShowTime()
    {
        if (LandLordView == null)
            return false;
        if (LandLordView.lordCid != 0)
            return true;
        return false;
    }
    private void Close()
    {
        gameObject.SetActive(false);
    }
}
