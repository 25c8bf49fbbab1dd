/*
 * Keeps the storage new-item badge in step with the player's count by polling it and sharing it in
 * a static field. Start hides the badge when the count is zero or less. Every 2 seconds Update
 * shows or hides it, writes the number and passes the count to the hall's button counter.
 */
using UnityEngine;

public class DHStorageNewItemAmount : MonoBehaviour {
    public static int mStaStorageNewItemAmount = 99;
    public GameObject mAmountObj;
    public UILabel mAmountLabel;

    float mDuration;

	// Use this for initialization
	void Start () {
        if (DHMain.playerFunction == null)
        {
            return;
        }

        mStaStorageNewItemAmount = DHMain.playerFunction.GetStorageNewItemAmount();
        if (mStaStorageNewItemAmount <= 0)
        {
            mStaStorageNewItemAmount = 0;
            mAmountObj.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (DHMain.playerFunction == null)
        {
            return;
        }

        mDuration += Time.deltaTime;
        // The timer is reset to 0 instead of having 2 subtracted, so a long frame pushes later
        // polls back.
        if (mDuration >= 2)
        {
            mDuration = 0;
            mStaStorageNewItemAmount = DHMain.playerFunction.GetStorageNewItemAmount();
            if (mStaStorageNewItemAmount <= 0)
            {
                mStaStorageNewItemAmount = 0;
                mAmountObj.SetActive(false);
            }
            else
            {
                mAmountObj.SetActive(true);
                mAmountLabel.text = mStaStorageNewItemAmount.ToString();
            }
            //修改仓库按钮提示数
            DHBattleHallUI.SetButtonAmount(2, mStaStorageNewItemAmount);
        }
	}
}
