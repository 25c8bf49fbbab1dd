/*
 * Shows one buff's remaining time as a progress bar. Setting Duration restarts the timer, and each
 * Updates call fills the foreground from 0 to 1 over that duration. A duration of -1 keeps the bar
 * unchanged. Index places icons 50 units apart along x.
 */
using UnityEngine;
using System;

public class DHBufferIcon : MonoBehaviour
{
    float m_duration;

    float m_elapsed;

    public UISprite m_background;

    public UIFilledSprite m_foreground;

    protected int m_index;

    static float m_disappearTime = 0.5f;

    static float m_flickerTime = 5;

    public int Index
    {
        get
        {
            return m_index;
        }

        set
        {
            m_index = value;

            transform.localPosition = new Vector3(m_index * (50), 0, 0);
        }
    }

    public float Duration
    {
        set
        {
            m_duration = value;
            m_elapsed = 0;
        }
    }

    void Start()
    {

        m_foreground.fillAmount = 0f;

    }

    public void Updates()
    {
        if(m_duration == -1)
        {
            return;
        }

        m_elapsed += Time.deltaTime;

        if (m_duration > m_elapsed)
        {
            // Fill is the elapsed share of the duration: duration 10 and elapsed 2.5 give 0.25,
            // and it stays at 1 once time is up.
            m_foreground.fillAmount = m_elapsed / m_duration;
        } else
        {
            m_foreground.fillAmount = 1f;
        }
    }
}
