/*
 * Shows a waiting countdown in MM:SS during the hero battle. On enable it starts from the window
 * controller's remainTime in the first round, or from 60 seconds otherwise, and it hides the
 * back-to-town object until it is disabled. Update ticks once per accumulated second, and outside
 * the first round it also animates a suffix of one to three dots.
 */
using UnityEngine;

public class DHHeroBattleWaittingLabel : MonoBehaviour
{
	public UISprite sp_title;
	public UILabel label;
	public UILabel lb_waitting_tip;

	private float mTimePre = 0f;
	
	private int count = 0;
	private string n = string.Empty;
	
	void Start ()
	{
		
	}
	
	private int remainTime = 0;
	void OnEnable ()
	{
		if ( DHHeroBattleWindowCtrl.Self.isFirstRound )
		{

			sp_title.spriteName = "lb_timer_begin";
			sp_title.MakePixelPerfect();
			remainTime = DHHeroBattleWindowCtrl.Self.remainTime;
			lb_waitting_tip.enabled = true;
			lb_waitting_tip.text = Localization.GetValue("HERO_BATTLE_WAITTING_TIP_0");
		} else {
			remainTime = 60;
			sp_title.spriteName = "lb_title_wait";
			sp_title.MakePixelPerfect();
			lb_waitting_tip.enabled = true;
		}
		Update ();
		if (DHBackToTown.GetGameObject() != null ) DHBackToTown.GetGameObject().SetActive(false);
	}
	
	void OnDisable ()
	{		
		n = string.Empty;
		count = 0;
		mTimePre = 0f;
		if (DHBackToTown.GetGameObject() != null ) DHBackToTown.GetGameObject().SetActive(true);
	}
	
	void Update ()
	{
		// Uses scaled deltaTime, so the count slows or stops with Time.timeScale; any time past
		// one second is dropped when the counter resets.
		mTimePre += Time.deltaTime;
		if (mTimePre >= 1f)
		{
			mTimePre = 0f;
			if ( DHHeroBattleWindowCtrl.Self.isFirstRound )
			{
				label.text = UpdateTimerStr();
				return ;
			}
			label.text = UpdateTimerStr();
			n += ".";
			count += 1;
			lb_waitting_tip.text = string.Format( Localization.GetValue("HERO_BATTLE_WAITTING"), n );
			
			// After three dots the string empties, so the next tick shows one dot again.
			if (count >= 3)
			{
				count = 0;
				n = string.Empty;
			}
		}
	}


	
	private string UpdateTimerStr ()
	{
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
		
		// Hours are computed but not shown, so 3700 seconds displays as 01:40.
		v = ms + ":" + ss_m;
		
		t -= 1;
		// Clamped at zero, so the label stays at 00:00 after the count runs out.
		remainTime = t < 0 ? 0 : t;
		
		
		return v;
	}
}
