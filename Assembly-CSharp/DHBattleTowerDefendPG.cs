/*
 * Drives a wave-progress bar: each "UpdateTDProgressBar" message sets the fill to current over
 * total waves and slides a monster icon along with it, and enabling resets both to the start.
 */
using UnityEngine;

/* DHBattleTowerDefendPG.cs
 * 塔防玩法的进度条
 */

public class DHBattleTowerDefendPG : MonoBehaviour
{
    public UISprite mProgessBar;
    public GameObject mMonsterIconGo;

    void OnEnable()
    {
        Messenger.AddListener<int, int>("UpdateTDProgressBar", UpdateProgressBar);
        mProgessBar.fillAmount = 0f;
        mMonsterIconGo.transform.localPosition = new Vector3(80f, 0f, 0f);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<int, int>("UpdateTDProgressBar", UpdateProgressBar);
    }

	void Start () 
    {
	
	}
	
	void Update () 
    {
	
	}

    void UpdateProgressBar(int currWave, int totalWave)
    {
        // Zero total waves would divide by zero, so the bar and icon are left unchanged.
        if (totalWave == 0)
            return;

        mProgessBar.fillAmount = (float)currWave / (float)totalWave;

        // The icon moves left from x=80 by 177 units at full fill; e.g. wave 2 of 4 gives fill 0.5
        // and x = 80 - 88.5 = -8.5.
        float endX = 80f - 177f * mProgessBar.fillAmount;
        mMonsterIconGo.transform.localPosition = new Vector3(endX, 0f, 0f);
    }
}
