/*
 * Drives the bag's new-item badge. Start reads the count from playerFunction once, and Update
 * polls it every two seconds, shows or hides mAmountObj, sets the label and passes the count to
 * hall button 1 via SetButtonAmount. The count is kept in a static field.
 */
using UnityEngine;

public class DHBagNewItemAmount : MonoBehaviour
{
	public static int mStaBagNewItemAmount = 77;

	public GameObject mAmountObj;

	public UILabel mAmountLabel;

	private float mDuration;

	private void Start()
	{
		if (DHMain.playerFunction == null)
		{
			return;
		}
		DHBagNewItemAmount.mStaBagNewItemAmount = DHMain.playerFunction.GetBagNewItemAmount();
		if (DHBagNewItemAmount.mStaBagNewItemAmount <= 0)
		{
			DHBagNewItemAmount.mStaBagNewItemAmount = 0;
			this.mAmountObj.SetActive(false);
		}
	}

	private void Update()
	{
		if (DHMain.playerFunction == null)
		{
			return;
		}
		this.mDuration += Time.deltaTime;
		// The timer is reset to 0 rather than reduced by 2, so any overshoot is dropped.
		if (this.mDuration >= 2f)
		{
			this.mDuration = 0f;
			DHBagNewItemAmount.mStaBagNewItemAmount = DHMain.playerFunction.GetBagNewItemAmount();
			if (DHBagNewItemAmount.mStaBagNewItemAmount <= 0)
			{
				DHBagNewItemAmount.mStaBagNewItemAmount = 0;
				this.mAmountObj.SetActive(false);
			}
			else
			{
				this.mAmountObj.SetActive(true);
				this.mAmountLabel.text = DHBagNewItemAmount.mStaBagNewItemAmount.ToString();
			}
			DHBattleHallUI.SetButtonAmount(1, DHBagNewItemAmount.mStaBagNewItemAmount);
		}
	}
}
