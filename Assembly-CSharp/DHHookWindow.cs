/*
 * Small hook-loop status overlay that shows the remaining time. The static OpenHookShowDialog
 * instantiates it under the battle main panel and keeps it in m_hookShow; CloseHookShowDialog
 * destroys it. OnEnable draws the time once, and Update redraws it whenever the seconds value
 * changes while DHHookLoop is started. Closing the window through CloseWindow stops the hook loop
 * itself rather than destroying the overlay.
 */
using UnityEngine;


public class DHHookWindow : MonoBehaviour
{
    /// <summary>
    /// Single overlay instance; while it is non-null, OpenHookShowDialog does nothing.
    /// </summary>
    private static GameObject m_hookShow = null;
    public static GameObject HookShow
    {
        get { return m_hookShow; }
    }

    // 时钟倒计时显示
    public UILabel m_timeCountdown;
    int m_timeHour;
    int m_timeMinute;
    int m_timeSecond;


    void OnEnable()
    {
        int hour = DHHookLoop.HourRemain;
        int min = DHHookLoop.MinuteRemain;
        int second = DHHookLoop.SecondRemian;

        // The cached fields start at zero, so if enabling happens with 0:00:00 remaining, the
        // label is left as it was in the prefab.
        if (m_timeHour != hour || m_timeMinute != min || m_timeSecond != second)
        {
            m_timeHour = hour;
            m_timeMinute = min;
            m_timeSecond = second;

            m_timeCountdown.text = string.Format(
                Localization.GetValue("ADVANCE_HOOK_TIME_FORMAT"),
                hour,
                min,
                second);
        }
    }


    void Update()
    {
        if (DHHookLoop.IsStarted)
        {
            int hour = DHHookLoop.HourRemain;
            int min = DHHookLoop.MinuteRemain;
            int second = DHHookLoop.SecondRemian;

            // Only seconds are compared, the same as in DHHookSettingMain.Update.
            if (second != m_timeSecond)
            {
                m_timeHour = hour;
                m_timeMinute = min;
                m_timeSecond = second;

                m_timeCountdown.text = string.Format(
                    Localization.GetValue("ADVANCE_HOOK_TIME_FORMAT"),
                    hour,
                    min,
                    second);
            }
        }
    }


    private void CloseWindow()
    {
        // Stops the loop and leaves destroying the overlay to whatever reacts to the stop.
        DHHookLoop.StopHookLoop();
    }


    public static void OpenHookShowDialog()
    {
        // No overlay is created when no battle main panel exists, since the overlay is parented
        // under it.
        if (m_hookShow == null && DHBattleMainPanel.instance != null)
        {
            m_hookShow = GameObject.Instantiate(
                Resources.Load("Prefabs/HookSetting/HookShow")) as GameObject;

            if (m_hookShow != null)
            {
                m_hookShow.transform.parent = DHBattleMainPanel.instance.transform;
                // Fixed local offset under the battle panel, with unit scale so the prefab keeps
                // its authored size.
                m_hookShow.transform.localPosition = new Vector3(0f, 220f, -190f);
                m_hookShow.transform.localScale = Vector3.one;
            }
        }
    }


    public static void CloseHookShowDialog()
    {
        if (m_hookShow != null)
        {
            GameObject.Destroy(m_hookShow);
            m_hookShow = null;
        }
    }
}
