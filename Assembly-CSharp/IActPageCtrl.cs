/*
 * Base for activity page controllers. It records the active activity in DHActivityCtrl and enables
 * or disables the start button from the player's level range and the activity's button status.
 * Subclasses can override OnActived and RefreshUI, and a helper formats the remaining time.
 */
using UnityEngine;

public class IActPageCtrl : MonoBehaviour
{
	public DHActivityCtrl.MODEL model;
	public Transform root = null;
	private Color labelOfBtnColor = DHUtils.parColorFromInt255(new Vector4(252, 231, 186, 255));
	public UILabel labelOfTime;
	public UILabel labelOfContent;
	public UILabel labelOfBtn;
	public UILabel labelofReward;
	public UILabel mlabelOfPayTiket;
	public GameObject btnStart;
	private Collider btnCollider;
	private UILabel labelOfBtnTitle;
	public Callback delegateRefreshNewFlag;
	
	public virtual void OnActived(Cmd.RspActivityInfo.ActivityInfo pActInfo, bool isActived)
	{
	    if (isActived)
	    {
            DHActivityCtrl.Self.CurrentActInfo = pActInfo;
	    }
	}
	
	public virtual void RefreshUI(Cmd.RspActivityInfo.ActivityInfo pActInfo)
	{
		// The button is usable only when the player's level is within useLvMin to useLvMax, both
		// ends included, and buttonStatus is nonzero.
		if (!checkIfAtUsedLevel(pActInfo) || pActInfo.buttonStatus == 0)
		{
			setBtnStartState(false);
		}
		else
		{
			setBtnStartState(true);
		}
	}
	
	protected bool checkIfAtUsedLevel(Cmd.RspActivityInfo.ActivityInfo pActInfo)
	{
		if (DHMain.playerFunction.lv >= (pActInfo.useLvMin) && DHMain.playerFunction.lv <= (pActInfo.useLvMax))
		{
			return true;
		}
		
		return false;
	}
	
	protected bool checkIfMoreThanMax(Cmd.RspActivityInfo.ActivityInfo pActInfo)
	{
		if (DHMain.playerFunction.lv > (pActInfo.useLvMax))
		{
			return true;
		}
		
		return false;
	}

	protected string GetTimeLeftStr(int pSeconds)
	{
		string retStr = string.Empty;
		int second = pSeconds;

		// Splits seconds into days, hours and minutes and drops the leftover seconds. For example,
		// 90061 gives 1 day, 1 hour, 1 minute.
		int day = second / (24*60*60);
		second %= (24*60*60);
		int hour = second / (60*60);
		second %= (60*60);
		int min = second / 60;

		retStr = string.Format(Localization.GetValue("ACT_COMMON_TIME_LEFT"), day, hour, min);
		return retStr;
	}
	
	protected void setBtnStartState(bool isActived)
	{
		// The collider and the title label are looked up on first use and then cached.
		if (btnCollider == null)
		{
			btnCollider = btnStart.collider;
			labelOfBtnTitle = btnStart.GetComponentInChildren<UILabel>();
		}
		
		if (isActived)
		{
			btnCollider.enabled = true;
			DHUtils.SetUIImageButtonUsable(btnStart, true);
		}
		else
		{
			btnCollider.enabled = false;
			DHUtils.SetUIImageButtonUsable(btnStart, false);
		}
	}
}
