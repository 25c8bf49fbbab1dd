/*
 * Counts down a forced return to town. SetTime sets both the deadline and the displayed seconds,
 * and Update accumulates elapsed time, refreshing the label once per second. Once the deadline is
 * reached, Update sends the player back to town and closes the window.
 */
using UnityEngine;

public class DHGuildBossBackTown : MonoBehaviour
{
    public UIImageButton mBackTownButton;
    public UILabel mSystemTipLabel;
    public UILabel mCountBackTownLabel;
    public int secondToTown;

    float second;
    float oneSecond;
    int showSecond;


    void Awake()
    {

    }

    void Start()
    {
        oneSecond = 0;
        second = 0;
    }

    void Update()
    {
        second += Time.deltaTime;
        oneSecond += Time.deltaTime;

        if (second >= secondToTown)
        {
            ComfirmBackToTown();
        }else
        if (oneSecond >= 1)
        {
            // The displayed number starts at the value given to SetTime and drops by one for each
            // whole second of accumulated time.
            showSecond--;
            oneSecond = 0;

            mCountBackTownLabel.text = string.Format(Localization.GetValue("GUILD_BOSS_FORCE_TO_TOWN"), showSecond);
        }
    }

	public void SetTime(int time)
	{
		showSecond = time;
		secondToTown = time;
	}

    public void ShowWindow(string  msg)
    {
        if(mSystemTipLabel != null && msg != null)
        {
            mSystemTipLabel.text = msg;
        }
    }

    private void ComfirmBackToTown()
    {
        DHBackToTown.backToTown();
        DHUtils.DestoryGuildForceWindow();
    }
}
