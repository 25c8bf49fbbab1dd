/*
 * Runs a scrolling announcement bar fed by a shared static queue. AddNotice places each DHNotice
 * by priority. When nothing is scrolling, Update walks the queue, drops notices that have played
 * all their times, and starts the first one whose wait has reached its interval, demoting it so
 * others get a turn. The chosen text scrolls from the right edge of the clipped panel until it has
 * fully left on the left, and the bar is hidden whenever no notice is ready. The panel also sits
 * at a different vertical offset in town than elsewhere.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd;

public class DHNotice {
    public string m_string;
    public Color m_textColor;
    /// <summary>
    /// Total plays wanted; m_finishedTimes counts plays started so far, and m_eslaped holds the
    /// seconds since the last play.
    /// </summary>
    public int m_times;
    public int m_priority;//优先显示级别
    public int m_finishedTimes;
    public float m_eslaped;
    public float m_interval = 1f;

    public DHNotice(string text, Color textColor, int times, int priority, float interval) {
        m_string = text;
        m_textColor = textColor;
        m_times = times;
        m_priority = priority;
        m_interval = interval;
    }
}

public class DHNoticeManager : MonoBehaviour {
    /// <summary>
    /// Static, so notices queued while no manager exists are kept and shown once one runs.
    /// </summary>
    private static List<DHNotice> m_noticeList = new List<DHNotice>();
    public static void AddNotice(string text) {
        AddNotice(text, Color.red, 3, 0, 1f);
    }

    public static void AddNotice(string text, int times) {
        AddNotice(text, Color.red, times, 0, 1f);
    }

    public static void AddNotice(string text, Color textColor) {
        AddNotice(text, textColor, 3, 0, 1f);
    }

    public static void AddNotice(string text, Color textColor, int times, int priority, float interval) {
        // Null text, a non-positive play count, or the no-UI mode rejects the notice.
        if (text == null || times <= 0 || DHMain.m_noUI) {
            return;
        }
        DHNotice notice = new DHNotice(text, textColor, times, priority, interval);
        int pos = -1;
        for (int i = 0; i < m_noticeList.Count; i++ ) {
            DHNotice item = m_noticeList[i];
            // A new notice goes in front of the first entry with equal or lower priority that has
            // already played, otherwise at the end, so entries that have not played yet are never
            // overtaken.
            if (item != null && item.m_priority <= notice.m_priority && item.m_finishedTimes > 0) {
                pos = i;
                break;
            }
        }
        if (pos >= 0) {
            m_noticeList.Insert(pos, notice);
        } else {
            m_noticeList.Add(notice);
        }
        // Starting the wait at the full interval lets the notice play the first time Update
        // reaches it.
        notice.m_eslaped = notice.m_interval;
    }

    private float m_leftPos;
    private float m_rightPos;
    public UILabel m_label;
    private DHNotice m_currNotice;
    private float m_scrollDuration;
    public GameObject instace;
    private float m_scrollingSpeed = 100f;
    private bool m_isOpend = true;

    void Awake() {
        UIPanel panel = instace.GetComponent<UIPanel>();
        if(panel != null) {
            // clipRange.z is the clip width, so a width of 800 puts the edges at -400 and 400; the
            // label starts one unit past the right edge, out of view.
            m_rightPos = panel.clipRange.z / 2;
            m_leftPos = -m_rightPos;
        }
        if (m_label != null) {
            m_label.multiLine = false;
            m_label.transform.localPosition = new Vector3(m_rightPos + 1, -2f);
        }
		
        // Starts as town, so the first Update moves the panel only if the current scene is not the
        // town.
        m_inTown = true;

        UpdatePanelPosition();
    }

    public void openNotice() {
        if (!m_isOpend) {
            instace.SetActive(true);
            if(m_label != null)
                m_label.text = string.Empty;
            m_isOpend = true;
        }
    }

    public void closeNotice() {
        if (m_isOpend) {
            instace.SetActive(false);
            m_isOpend = false;
        }
    }

    void noticeDownPriority(DHNotice notice) {
        if (m_noticeList == null || notice == null || !m_noticeList.Contains(notice)) {
            return;
        }
        // Each play lowers the priority by one, never below 0.
        notice.m_priority--;
        notice.m_priority = notice.m_priority < 0 ? 0 : notice.m_priority;
        m_noticeList.Remove(notice);
        int pos = -1;
        for (int i = 0; i < m_noticeList.Count; i++) {
            DHNotice item = m_noticeList[i];
            // The demoted notice goes back in before the first entry of equal or lower priority
            // that has played more times than it, otherwise at the end.
            if(item != null && item.m_priority <= notice.m_priority && item.m_finishedTimes > notice.m_finishedTimes) {
                pos = i;
                break;
            }
        }
        if (pos < 0) {
            m_noticeList.Add(notice);
        }else {
            m_noticeList.Insert(pos, notice);
        }
    }

    void UpdatePanelPosition() {
        UIAnchor anchor = instace.GetComponent<UIAnchor>();
        if (anchor == null)
            return;
        if (m_inTown)
        {
            anchor.relativeOffset = new Vector2(anchor.relativeOffset.x, -0.3f);
        }
        else
        {
            anchor.relativeOffset = new Vector2(anchor.relativeOffset.x, -0.19f);
        }
    }

    bool m_inTown;

    void Update() {
        //是否切换了场景
        bool isInTown = (DHMain.currentSceneType == DHSceneType.eTown);
        if (m_inTown != isInTown)
        {
            m_inTown = isInTown;
            UpdatePanelPosition();
        }
        if (m_currNotice == null) {
            if (m_noticeList != null && m_noticeList.Count > 0) {
                List<DHNotice> listTemp = new List<DHNotice>();
                foreach (DHNotice item in m_noticeList) {
                    if (item != null) {
                        // The time spent scrolling the previous notice is added once to each
                        // notice visited on the next pick, so intervals include scroll time;
                        // notices after the chosen one are not advanced this frame.
                        item.m_eslaped += Time.deltaTime + m_scrollDuration;
                        if (item.m_finishedTimes >= item.m_times) {
                            listTemp.Add(item);
                            continue;
                        }
                        if (item.m_eslaped >= item.m_interval) {//播放
                            item.m_finishedTimes++;
                            item.m_eslaped = 0;
                            // This reorders the list inside the foreach; the break right after it
                            // ends the enumeration before the list is read again.
                            noticeDownPriority(item);
                            m_currNotice = item;
                            break;
                        }
                    }
                }
                // Finished notices are removed after the loop because a foreach cannot change the
                // list it is enumerating.
                foreach (DHNotice item in listTemp) {
                    m_noticeList.Remove(item);
                }
                listTemp.Clear();
                m_scrollDuration = 0;

                if (m_currNotice != null && m_label != null) {
                    openNotice();
                    m_label.text = m_currNotice.m_string;
                    m_label.color = m_currNotice.m_textColor;
                    m_label.transform.localPosition = new Vector3(m_rightPos, -2f, 0f);
                } else {
                    closeNotice();
                    return;
                }
            }
            else {
                m_scrollDuration = 0;
                closeNotice();
                return;
            }
        }
        else {
            m_scrollDuration += Time.deltaTime;
            if (m_label != null) {
                m_label.transform.localPosition -= new Vector3(m_scrollingSpeed * Time.deltaTime, 0, 0);
                // The notice ends once the label's right end (its position plus its scaled width)
                // passes the left clip edge: a 300-wide label in an 800-wide clip travels from 400
                // to below -700, which takes 11 seconds at 100 units per second.
                if ((m_label.transform.localPosition.x + m_label.relativeSize.x * m_label.transform.localScale.x) < m_leftPos) {
                    m_currNotice = null;
                }
            }
        }
    }
}
