/*
 * Shows a background and text for a set time, three seconds by default, and hides them when the
 * time runs out. A duration of zero means no popup is showing, so Update stops counting.
 */
using UnityEngine;

public class DHSkillPopupController : MonoBehaviour {
    public UISprite m_bgSprite;
    public UILabel m_label;

    private const float m_defaultDuration = 3.0f;
    private float m_elpased = 0.0f;
    private float m_duration = 0.0f;

    void Awake()
    {
        SetEnable(false);
    }
	
	void Update() {
        if (m_duration > 0.0f)
        {
            m_elpased += Time.deltaTime;
            if (m_elpased > m_duration)
            {
                SetEnable(false);
                m_duration = 0.0f;
            }
        }
	}

    private void SetEnable(bool val)
    {
        if (m_bgSprite != null)
        {
            m_bgSprite.enabled = val;
        }
        if (m_label != null)
        {
            m_label.enabled = val;
        }
    }

    /// <summary>
    /// The overloads without text show the label's current text again. They do nothing when no
    /// label is assigned.
    /// </summary>
    public void Popup()
    {
        if (m_label != null)
        {
            Popup(m_label.text, m_defaultDuration);
        }
    }

    public void Popup(string text)
    {
        Popup(text, m_defaultDuration);
    }

    public void Popup(float duration)
    {
        if (m_label != null)
        {
            Popup(m_label.text, duration);
        }
    }

    public void Popup(string text, float duration)
    {
        // Null text or a non-positive duration is ignored. The elapsed time is reset here, so
        // a repeat popup stays for its full duration.
        if (m_label != null && text != null && duration > 0)
        {
            m_label.text = text;
            m_duration = duration;
            m_elpased = 0.0f;
            SetEnable(true);
        }
    }
}
