/*
 * `OpenStallDueWindow` creates a stall-expiry popup in town, in front of the main battle panel,
 * and starts its countdown. `Update` then shows the seconds left out of 10 and destroys the popup
 * when the rounded count hits zero. `GoSatllWindow` opens the player's own stall view and requests
 * a refresh for the player's id.
 */
using Cmd;
using System;
using UnityEngine;

public class DHStallDueWindow : MonoBehaviour
{
	public UILabel mTime;

	private float m_durationTime;

	private bool mShowTime;

	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
		// Time counts from creation, but `SetTime` is called in the same frame as `Instantiate`,
		// so the countdown starts together with it.
		this.m_durationTime += Time.deltaTime;
		if (this.mShowTime)
		{
			// Rounds up, so the label reads 10s just after opening and 1s during the last second.
			// With 9.2 s elapsed, ceil(0.8) gives 1.
			int num = Mathf.CeilToInt(10f - this.m_durationTime);
			this.mTime.text = Localization.GetValue("Stall_Item_Due") + " ( [FF0000]" + num + "s[-] )";
			if (num == 0)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}

	private void GoSatllWindow()
	{
		DHBattleMainPanel.stallWindowCtr.OnMyStallActivate01(true);
		StallRefresh stallRefresh = new StallRefresh();
		stallRefresh.cid = DHMain.playerFunction.cid;
		DHMain.App.SendNetworkMsg<StallRefresh>(MsgNode.E_CMD.StallRefresh, stallRefresh);
	}

	public static void OpenStallDueWindow()
	{
		if (DHBattleMainPanel.instance != null && DHMain.currentSceneType == DHSceneType.eTown)
		{
			GameObject window = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/CommonUI/StallDuePopupWindow")) as GameObject;
			if (window != null)
			{
				window.transform.parent = DHBattleMainPanel.instance.transform;
				// z of -100 places the popup in front of the main panel's content.
				window.transform.localPosition = new Vector3(0f, 0f, -100f);
				window.transform.localScale = Vector3.one;
				DHStallDueWindow component = window.GetComponent<DHStallDueWindow>();
				if (component != null)
				{
					component.SetTime();
				}
			}
		}
	}

	private void SetTime()
	{
		this.mShowTime = true;
	}
}
