/*
 * Shows the player's own land from a TerritoryViewSelfResp: name, output, collected output, up to
 * four info lines, and two clocks. ShowMyLandInfo fills the labels and seeds two static counters.
 * Update then ticks the held time up and the protection time down once per second whenever the
 * panel is active, with no check that data has arrived. GetOutPutButton opens a waiting window and
 * sends TerritoryOutMsg. The counters are static, so instances share them and they keep their
 * values while the panel is hidden.
 */
using UnityEngine;

public class DHLandLordMyLand : MonoBehaviour 
{
	public UILabel mLandName;
	public UILabel mLandOutput;  // 产出物
	public UILabel mLandTakenTime;
	public UILabel mLandLeftTime;
	public UILabel mLandHaveOutPut;
	public UILabel mInfo1;
	public UILabel mInfo2;
	public UILabel mInfo3;
	public UILabel mInfo4;
	private Cmd.TerritoryViewSelfResp myinfo;
	/// <summary>
	/// Seconds held. Static, so it is shared and survives the panel being disabled; ShowMyLandInfo
	/// overwrites it.
	/// </summary>
	private static long myTakenTime = 0;
	/// <summary>
	/// Seconds of protection left; Update lowers it only while it is at least 1, so it stops at
	/// zero.
	/// </summary>
	private static long leftProtTime;
    private float oneSecond;
	// Use this for initialization
	void Start () 
	{
    }

	void OnDisable()
	{
    }

	// Update is called once per frame
	void Update () 
	{
		// Ticks on every active frame. Before any ShowMyLandInfo call, the clocks run from
		// whatever the static counters hold.
		oneSecond += Time.deltaTime;
		if(oneSecond >= 1)
		{
			myTakenTime ++;
			if(leftProtTime >= 1)
				leftProtTime --;
			oneSecond = 0;
			SetTakenTime(myTakenTime);
			SetLeftTime(leftProtTime);
		}
	}
	
	private void CloseMyLandPanel()
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Null info is ignored. oneSecond is reset with the counters, so the first tick after a
	/// refresh comes a full second later.
	/// </summary>
	public void ShowMyLandInfo(Cmd.TerritoryViewSelfResp info)
	{
		if (info != null)
		{
			myinfo = info;
			SetLandName(myinfo.name);
			SetOutPut(myinfo.outputDes);
			SetHaveOutPut(myinfo.robResource);
			ShowDetailInfo(myinfo);
			oneSecond = 0;
			myTakenTime = myinfo.robTime;
			leftProtTime = myinfo.protectTime;
			SetTakenTime(myTakenTime);
			SetLeftTime(leftProtTime);
		}
	}

    /// <summary>
    /// All four lines are hidden first. Then one, two or three entries show that many lines, and
    /// four or more show exactly four and ignore the rest. For example, 5 entries show contents[0]
    /// to contents[3], and 0 entries leave all four hidden.
    /// </summary>
    private void ShowDetailInfo(Cmd.TerritoryViewSelfResp info)
    {
        if (info != null)
        {
			mInfo1.gameObject.SetActive(false);
			mInfo2.gameObject.SetActive(false);
			mInfo3.gameObject.SetActive(false);
			mInfo4.gameObject.SetActive(false);
			if(info.contents.Count >= 4)
			{
				mInfo1.gameObject.SetActive(true);
				mInfo1.text = info.contents[0].content;
				mInfo2.gameObject.SetActive(true);
				mInfo2.text = info.contents[1].content;
				mInfo3.gameObject.SetActive(true);
				mInfo3.text = info.contents[2].content;
				mInfo4.gameObject.SetActive(true);
				mInfo4.text = info.contents[3].content;
			}
			else if(info.contents.Count == 1)
			{
				mInfo1.gameObject.SetActive(true);
				mInfo1.text = info.contents[0].content;
			}
			else if(info.contents.Count == 2)
			{
				mInfo1.gameObject.SetActive(true);
				mInfo1.text = info.contents[0].content;
				mInfo2.gameObject.SetActive(true);
				mInfo2.text = info.contents[1].content;
			}
			else if(info.contents.Count == 3)
			{
				mInfo1.gameObject.SetActive(true);
				mInfo1.text = info.contents[0].content;
				mInfo2.gameObject.SetActive(true);
				mInfo2.text = info.contents[1].content;
				mInfo3.gameObject.SetActive(true);
				mInfo3.text = info.contents[2].content;
			}
			else
			{
				mInfo1.gameObject.SetActive(false);
				mInfo2.gameObject.SetActive(false);
				mInfo3.gameObject.SetActive(false);
				mInfo4.gameObject.SetActive(false);
			}
        }
    }
	
	private void SetLandName(string name)
	{
		if (mLandName != null) 
		{
			mLandName.text = string.Format(Localization.GetValue("LORD_LAND_LAND_NAME"),name);
		}
	}
	
	public void SetOutPut(string des)
	{
		if (mLandOutput != null) 
		{
			mLandOutput.text = string.Format(Localization.GetValue("LORD_LAND_OUTPUT"),des);
		}
    }

    /// <summary>
    /// Splits seconds into zero-padded hours, minutes and seconds. For example, 59 gives 00, 00,
    /// 59, and 36000 gives 10, 00, 00.
    /// </summary>
    private void SetTakenTime(long time)
    {
        long hour = 0;
        long min = 0;
        long sec = 0;

        long over = 0;

        hour = time / 3600;
        over = time % 3600;
        min = over / 60;
        sec = over % 60;
		
        if (mLandTakenTime != null)
        {
            mLandTakenTime.text = string.Format(Localization.GetValue("LORD_LAND_TAKEN_TIME"),
				                            (hour < 10)?("0" + hour.ToString()):(hour.ToString()),
				                            (min < 10)?("0" + min.ToString()):(min.ToString()),
				                            (sec < 10)?("0" + sec.ToString()):(sec.ToString()));
        }
    }
    /// <summary>
    /// Uses the same split as SetTakenTime, written to the protection label with the protection
    /// format.
    /// </summary>
    private void SetLeftTime(long time)
    {
        long hour = 0;
        long min = 0;
        long sec = 0;

        long over = 0;

        hour = time / 3600;
        over = time % 3600;
        min = over / 60;
        sec = over % 60;

        if (mLandLeftTime != null)
        {
            mLandLeftTime.text = string.Format(Localization.GetValue("LORD_LAND_LEFT_PROTECT_TIME"),
				                            (hour < 10)?("0" + hour.ToString()):(hour.ToString()),
				                            (min < 10)?("0" + min.ToString()):(min.ToString()),
				                            (sec < 10)?("0" + sec.ToString()):(sec.ToString()));
        }
    }
    

	public void SetHaveOutPut(int output)
	{
		if (mLandHaveOutPut != null) 
		{
					mLandHaveOutPut.text = string.Format(Localization.GetValue("LORD_LAND_HAVE_OUTPUT"),output);
		}
	}
	
	/// <summary>
	/// Sends TerritoryOutMsg with a payload of 0 after opening the waiting window; no reply is
	/// handled in this class.
	/// </summary>
	private void GetOutPutButton()
	{
        DHUtils.OpenHalfWaitingWindow(string.Empty);
        DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.TerritoryOutMsg, 0);
	}	
}
