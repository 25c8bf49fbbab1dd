/*
 * Makes a list of UICheckboxes act as one radio group. Checking one box unchecks the rest and
 * records its index. The index is then reported through the onSelect delegate and an optional
 * SendMessage to m_eventReceiver, and during that report the static m_current points at the group
 * sending it. Before Start, the CurrentIndex setter does the unchecking itself, since onCheck
 * ignores changes until the group has subscribed.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHRadioBox : MonoBehaviour
{
    public List<UICheckbox> m_CheckBox = new List<UICheckbox>();

    public string m_functionName = "OnActivate";

    public GameObject m_eventReceiver;

    public delegate void OnSelect(DHRadioBox radioBox, int index);
    public OnSelect onSelect;

    private int m_currentIndex;

    private bool m_started;

    private List<UICheckbox> m_CheckBoxTmp = new List<UICheckbox>();

    public static DHRadioBox m_current;

    public int CurrentIndex
    {
        get { return m_currentIndex; }
        set
        {
            // Indexes at or past the list count are ignored. After Start, the checkbox's own state
            // change drives onCheck, which unchecks the others.
            if (value < m_CheckBox.Count)
            {
                m_currentIndex = value;
                m_CheckBox[m_currentIndex].isChecked = true;
                if (!m_started)
                {
                    for (int i = 0, imax = m_CheckBox.Count; i < imax; ++i)
                    {
                        if (m_CheckBox[i] != null && i != m_currentIndex)
                        {
                            m_CheckBox[i].isChecked = false;
                        }
                    }
                }
            }
        }
    }

    void Start()
    {
        for (int i = 0, imax = m_CheckBox.Count; i < imax; ++i)
        {
            m_CheckBox[i].IsRadioBox = true;
            m_CheckBox[i].onStateChangeWithScript += onCheck;
        }
        m_started = true;
    }

    /// <summary>
    /// Unchecking events return early, so only the newly checked box drives the group. The other
    /// boxes are gathered into m_CheckBoxTmp and unchecked after the loop, and that list is cleared
    /// at the end so nothing carries over between calls.
    /// </summary>
    void onCheck(UICheckbox checkbox, bool ifChecked)
    {
        if (!ifChecked || !m_started)
        {
            return;
        }
        UICheckbox c = checkbox;
        if (c != null && m_CheckBox.Contains(c))
        {
            for (int i = 0, imax = m_CheckBox.Count; i < imax; ++i)
            {
                if (m_CheckBox[i] != null && m_CheckBox[i] != c)
                {
                    m_CheckBoxTmp.Add(m_CheckBox[i]);
                }
                else if (m_CheckBox[i] == c)
                {
                    m_currentIndex = i;
                }
            }
        }

        for (int i = 0, imax = m_CheckBoxTmp.Count; i < imax; ++i)
        {
            m_CheckBoxTmp[i].isChecked = false;
        }

        if (onSelect != null)
        {
            onSelect(this, m_currentIndex);
        }

        m_current = this;

        if (m_eventReceiver != null && !string.IsNullOrEmpty(m_functionName))
        {
            m_eventReceiver.SendMessage(m_functionName, m_currentIndex,UnityEngine.SendMessageOptions.DontRequireReceiver);
        }

        m_current = null;

        m_CheckBoxTmp.Clear();
    }
}
