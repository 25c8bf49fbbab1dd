/*
 * Keeps one scene-wide handle, Self, to the main UI. It switches between the battle and hall panel
 * sets through InBattle and shows a wall-clock HH:MM label. Start and each later level load set
 * InBattle from DHMain.currentSceneType, so the visible panel set follows the scene type. Awake
 * publishes the instance and OnDestroy clears it, so Self is null before Awake and after
 * destruction.
 */
using System;
using UnityEngine;

public class DHBattleMainUI : MonoBehaviour
{
    private static DHBattleMainUI mSelf = null;

    public GameObject commonUI;
    public GameObject battleUI;
    public GameObject hallUI;

    public UILabel m_timeLabel;
    private GameObject m_townBtn;

    private int m_currHour;
    private int m_currMin;

    public bool m_inBattle = true;

    private string m_noon = "AM";

    public static DHBattleMainUI Self
    {
        get
        {
            return mSelf;
        }
    }

    #region const

    #endregion

    #region property
    /// <summary>
    /// When DHMain.m_noUI is set, only the flag is stored. Otherwise battleUI and the radar map
    /// follow the value, hallUI takes the opposite, and entering battle re-initialises the enemy
    /// panel.
    /// </summary>
    public bool InBattle
    {
        get { return m_inBattle; }
        set
        {
            m_inBattle = value;

            if (!DHMain.m_noUI)
            {
                if (battleUI != null)
                {
                    battleUI.SetActive(m_inBattle);
                    if (m_inBattle && DHBattleEnemyPanel.Self != null)
                    {
                        DHBattleEnemyPanel.Self.InitType();
                    }
                }

                if (hallUI != null)
                    hallUI.SetActive(!m_inBattle);

                if (DHUIRootSingleton.instance.m_radarMap != null)
                    DHUIRootSingleton.instance.m_radarMap.SetVisible(m_inBattle);
            }
        }
    }

    /// <summary>
    /// Looked up by name on first use. While no object named townBtn exists, every get repeats the
    /// search and returns null.
    /// </summary>
    public GameObject townBtn
    {
        get
        {
            if (m_townBtn == null)
            {
                m_townBtn = GameObject.Find("townBtn");
            }
            return m_townBtn;
        }
    }
    #endregion

    #region override
    private void Awake()
    {
        mSelf = this;
        if (BTPlayerOnhook.Self == null)
        {
            gameObject.AddComponent<BTPlayerOnhook>();
        }
    }

    private void OnDestroy()
    {
        mSelf = null;
    }

    public static void ActiveSelf(bool active)
    {
        if (mSelf != null)
            mSelf.gameObject.SetActive(active);
    }

    private void Start()
    {
        if (DHMain.currentSceneType == DHSceneType.eBattle)
        {
            InBattle = true;
        }
        else
        {
            InBattle = false;
        }

        RefreshTime();
    }

    private void RefreshTime()
    {
        // Example: at 9:05 the label reads 09:05. The stored minute is what Update compares
        // against.
        m_currHour = DateTime.Now.Hour;
        m_currMin = DateTime.Now.Minute;

        m_timeLabel.text = string.Format("{0:00}:{1:00}", m_currHour, m_currMin);
    }

    private void Update()
    {
        // Polled every frame, so the label changes within a frame of the minute turning over.
        if (m_currMin != DateTime.Now.Minute)
        {
            RefreshTime();
        }
    }

    private void OnLevelWasLoaded(int level)
    {
        if (DHMain.currentSceneType == DHSceneType.eBattle)
        {
            InBattle = true;
        }
        else
        {
            InBattle = false;
            // The world-map request only fires for a non-battle scene. The flag is cleared at the
            // end of every load, so a flag set before a battle load is dropped.
            if (DHMain.m_willOpenWorldMap)
            {
                InstanceMapWindowMain.OpenWorldMapReq(0);
            }
        }
        // With DHMain.m_noUI, all three panels are hidden after InBattle has run, overriding the
        // hall/battle choice.
        if (DHMain.m_noUI)
        {
            commonUI.SetActive(false);
            battleUI.SetActive(false);
            hallUI.SetActive(false);
        }
        DHMain.m_willOpenWorldMap = false;
    }
    #endregion

    #region callback
    #endregion

    #region help method

    #endregion
}
