/*
 * Shows a mask sprite for death effects. Setting MaskIsActive true starts a looping pulse in
 * Update. In each 0.95 s cycle the alpha rises from 0.5 to 1 over the first 0.15 s, holds at 1
 * until 0.55 s, falls back to 0.5 by 0.85 s, and holds there until the cycle ends. SetMask stops
 * the pulse and either shows the mask at full alpha or hides it.
 */
using UnityEngine;

/* DHDeadMask.cs
 * 玩家或怪物出招死亡的遮罩
 */

public class DHDeadMask : MonoBehaviour
{

    public UISprite m_maskSprite;
    bool m_enable = false;
    float m_duration;
    float[] m_durations = { 0.15f, 0.55f, 0.85f, 0.95f };
    float m_startAlpha = 0.5f;
    float m_endAlpha = 1.0f;
    static DHDeadMask m_self = null;

	// Use this for initialization
	void Start () 
    {
        m_self = this;
        m_enable = false;
        m_maskSprite.enabled = false;
	}

    void OnDestroy()
    {
        m_self = null;
    }

    public static DHDeadMask Self
    {
        get { return m_self; }
    }

    public bool MaskIsActive
    {
        get { return m_enable; }
        set
        {
            // Activating an already running mask is ignored, so its cycle does not restart.
            if ((value && m_enable) || m_maskSprite == null)
                return;

            m_enable = value;
            m_maskSprite.enabled = m_enable;

            if (m_enable)
            {
                m_duration = 0;
                m_maskSprite.alpha = m_startAlpha;
            }
        }
    }

    public void SetMask(bool val)
    {
        m_enable = false;
        m_maskSprite.enabled = val;
        if (val)
            m_maskSprite.alpha = m_endAlpha;
    }

	void Update () 
    {
        if (m_enable && m_maskSprite)
        {
            m_duration += Time.deltaTime;
            // Wraps elapsed time into one cycle; e.g. 1.2 s becomes 0.25 s, which falls in the
            // hold-at-1 phase.
            while (m_duration > m_durations[3] && m_durations[3] > 0)
            {
                m_duration -= m_durations[3];
            }

            if (m_duration < m_durations[0] && m_durations[0] != 0)
            {
                m_maskSprite.alpha = m_duration * (m_endAlpha - m_startAlpha) / m_durations[0] + m_startAlpha;
            }
            else if (m_duration < m_durations[1])
            {
                m_maskSprite.alpha = m_endAlpha;
            }
            else if (m_duration < m_durations[2] && m_durations[2] != m_durations[1])
            {
                // Mirrors the rise: alpha is 1 at 0.55 s and 0.5 at 0.85 s, e.g. 0.7 s gives 0.75.
                m_maskSprite.alpha = (m_durations[2] - m_duration) * (m_endAlpha - m_startAlpha) / (m_durations[2] - m_durations[1]) + m_startAlpha;
            }
            else if (m_duration < m_durations[3])
            {
                m_maskSprite.alpha = m_startAlpha;
            }
        }
	}
}
