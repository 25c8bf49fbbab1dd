/*
 * Counts down once per second, rewriting a label through a format string with the remaining count.
 * initWith stores the label, format and start value, shows the start value at once and starts the
 * coroutine. The coroutine waits a second, decrements and refreshes the label until the count
 * reaches zero or the component is disabled.
 */
using System.Collections;
using UnityEngine;


/// <summary>
/// 倒计时管理器，每秒依次调用文本刷新
/// </summary>
public class DHWaitingTimeCtr : MonoBehaviour
{
    private UILabel label = null;
    private string formatStr = string.Empty;
    private int timeCount = 10;

    private IEnumerator updateWaitingTimeCounter()
    {
        while (enabled && timeCount >= 1)
        {
            // The wait comes first, so the first decrement lands one second after initWith.
            // Starting from 3, the label shows 3, 2, 1, 0, and the loop ends after showing 0.
            yield return new WaitForSeconds(1.0f);
            if (timeCount >= 1)
            {
                timeCount--;
            }
            setText();
        }       
    }

    private void setText()
    {
        if (label == null)
        {
            return;
        }

        // The count is passed as the first format argument. Without a label, setText does nothing.
        label.text = string.Format(formatStr, timeCount);
    }

    public void initWith(UILabel pLabel, string pFormat, int pTime)
    {
        label = pLabel;
        formatStr= pFormat;
        timeCount = pTime;

        setText();        

        // Calling initWith again starts a second coroutine alongside any that are still running,
        // and all of them decrement the same timeCount.
        StartCoroutine(updateWaitingTimeCounter());
    }
}
