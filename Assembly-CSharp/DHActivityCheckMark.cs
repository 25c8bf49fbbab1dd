/*
 * Activity tab checkbox with a badge count. Setting activityInfo, or the page's refresh event,
 * recomputes the count from DHActivityCtrl, but only when the player's level is inside the
 * activity's use range; otherwise the count is 0. Assigning page subscribes to that event and
 * OnDisable unsubscribes.
 */
using UnityEngine;

public class DHActivityCheckMark : MonoBehaviour
{
	private Cmd.RspActivityInfo.ActivityInfo m_activityInfo;

	private UICheckbox m_checkbox;

	public DHButtonItemAmountSet amountSet;

	private IActPageCtrl m_page;

	private int m_Index;

	public Cmd.RspActivityInfo.ActivityInfo activityInfo
	{
		get
		{
			return m_activityInfo;
		}
		set
		{
			m_activityInfo = value;
			RefreshFreeAmount();
		}
	}

	private void RefreshFreeAmount()
	{
		FreeAmount = ((m_activityInfo != null && checkIfAtUsedLevel(m_activityInfo)) ? DHActivityCtrl.Self.CalculateActivityNewFlag(m_activityInfo) : 0);
	}

	private bool checkIfAtUsedLevel(Cmd.RspActivityInfo.ActivityInfo pInfo)
	{
		// Both bounds are inclusive: with min 10 and max 30, levels 10 and 30 pass and 31 fails.
		if (DHMain.playerFunction.lv >= pInfo.useLvMin && DHMain.playerFunction.lv <= pInfo.useLvMax)
		{
			return true;
		}
		return false;
	}

	public UICheckbox checkbox
	{
		get
		{
			if (m_checkbox == null)
			{
				m_checkbox = GetComponent<UICheckbox>();
			}
			return m_checkbox;
		}
	}

	public IActPageCtrl page
	{
		get
		{
			return m_page;
		}
		set
		{
			m_page = value;
			if (m_page != null)
			{
				m_page.delegateRefreshNewFlag += RefreshFreeAmount;
			}
		}
	}

	public int Index
	{
		get
		{
			return m_Index;
		}
		set
		{
			m_Index = value;
		}
	}

	public int FreeAmount
	{
		set
		{
			// Zero or a negative count hides the badge; a positive count is shown as plain text.
			if (value <= 0 && amountSet != null)
			{
				amountSet.gameObject.SetActive(false);
			}
			else if (amountSet != null)
			{
				amountSet.mAmountLabel.text = string.Empty + value;
				amountSet.gameObject.SetActive(true);
			}
		}
	}

	private void Start()
	{
		// Hides the badge when no activity has been assigned before the first frame.
		if (activityInfo == null)
		{
			amountSet.gameObject.SetActive(false);
		}
	}

	private void OnDisable()
	{
		if (m_page != null)
		{
			m_page.delegateRefreshNewFlag -= RefreshFreeAmount;
		}
	}
}
