/*
 * Shows one liveness task as a clickable icon with its name, progress, point reward, done check
 * and level lock. A click closes the liveness window and opens the screen for the task's type.
 * SetLevelLimit must run before setInfo, because setInfo reads the limit. setInfo and updateInfo
 * both resolve the icon through setIcon, which may swap in the icon and open target of a running
 * activity. The press, drag and click handlers share m_ifDraged, so a drag across the icon
 * swallows the click that follows it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DHScripts;

public class DHLivenessIconSet : MonoBehaviour
{
    #region member
    public UISprite m_iconSprite;
    public UILabel m_nameLabel;
    public UILabel m_livenessPoint;
    public UISprite m_check;
    public UILabel m_levelLabel;

    /// <summary>
    /// Player level needed to use this entry; it is 0 until SetLevelLimit runs.
    /// </summary>
    private int         m_levelLimit;

    private int                 m_id;
    private string              m_name;
    private int                 m_currentCount;
    private int                 m_countRequired;
    private DHLivenessType      m_type;
    private int                 m_iconId;
    private string              m_iconName;
    private string              m_iconNameHL;
    /// <summary>
    /// Set by a drag or drag-out, and cleared by the next click it suppresses or one frame after
    /// release.
    /// </summary>
    private bool                m_ifDraged;

    /// <summary>
    /// Mode and activity that OpenActivity passes to DHActivityCtrl; setIcon fills them.
    /// </summary>
    private int                 m_activityId;
    private int                 m_activityType;
    #endregion

    #region property
    public int Id
    {
        get 
        {
            return m_id;
        }
    }
    #endregion  

    #region unity
    void Start ()
	{	
	}
	
	void Update ()
	{	
	}
    #endregion

    #region logic

	public void SetLevelLimit(int limit)
    {
        // A negative limit is stored as 0.
        m_levelLimit = Mathf.Max(limit, 0);
    }

    public void setInfo(Cmd.LivenessInfo info)
    {
        if (info == null)
        {
            return;
        }

        m_id = info.id;
        m_type = (DHLivenessType)info.type;
        m_name = info.name;
        m_currentCount = info.currentCount;
        m_countRequired = info.countRequired;

        // icon
        setIcon(info.iconId);
        // The sprite name is the icon number as text, with "_dj" added for the pressed look and
        // "_disable" for the locked look, e.g. icon 301 gives "301", "301_dj" and "301_disable".
        m_iconName = m_iconId.ToString();
        m_iconNameHL = m_iconName + "_dj";

        if (m_iconSprite != null)
        {
            // Below the level limit the icon is greyed and its collider is turned off, so no press
            // or click reaches this object, and the label shows the required level.
            if (DHMain.playerFunction.lv < m_levelLimit)
            {
                m_iconSprite.spriteName = m_iconName + "_disable";
                collider.enabled = false;
                m_levelLabel.enabled = true;           
                m_levelLabel.text = string.Format(Localization.GetValue("LIVENESS_LEVEL_LIMIT"), m_levelLimit);
            }
            else
            {
                m_iconSprite.spriteName = m_iconName;
                collider.enabled = true;
                m_levelLabel.enabled = false;
            }
            
        }

        if (m_nameLabel != null)
        {
            // The NGUI colour tag tints only the progress part, e.g. "name(2/5)" with "(2/5)" in
            // the tag's colour.
            m_nameLabel.text = string.Format("{0}[fae8ba]({1}/{2})[-]", m_name, m_currentCount, m_countRequired);
        }

        if (m_livenessPoint != null)
        {
            m_livenessPoint.text = "+" + info.livenessPoint;
        }

        // checked
        if (m_check != null)
        {
            // The check shows once progress reaches the requirement, so a requirement of 0 or less
            // is checked at once.
            if (m_currentCount >= m_countRequired)
            {
                m_check.enabled = true;
            }
            else
            {
                m_check.enabled = false;
            }
        }
    }

    private void setIcon(int iconId)
    {
        // Only the activity types map to an activity to look up; the rest keep 0, which skips the
        // lookup so the passed icon id is used.
        int activityId = 0;
        switch(m_type)
        {
            case DHLivenessType.eActivityVat:
                activityId = 862004;
                break;
            case DHLivenessType.eActivityMine:
                activityId = 858000;
                // Mine presets the open target, so OpenActivity has values even when no running
                // activity is found.
                m_activityType = 8580;
                m_activityId = 85800101;
                break;
            case DHLivenessType.eActivityAcademy:
                activityId = 862003;
                break;
            case DHLivenessType.eActivitySurvive:
                activityId = 862002;
                break;
            case DHLivenessType.eActivityElite:
                activityId = 862005;
                break;
            case DHLivenessType.eActivityGuard:
                activityId = 862000;
                break;
            case DHLivenessType.eActivityOther:
                // For other activities the id's millions part is the activity id, e.g. an id of
                // 12345678 gives 12.
                activityId = (m_id/1000000);
                break;
            default:
                break;
        }

        Cmd.RspActivityInfo.ActivityInfo actInfo = null;
        if (DHActivityCtrl.Self != null && activityId != 0)
        {
            actInfo = DHActivityCtrl.Self.FindActivedActivityById(activityId);
        }

        // A running activity overrides the icon and the open target; without one the passed icon
        // id is kept and the activity fields keep whatever they held.
        if (actInfo != null)
        {
            m_iconId = actInfo.iconId;
            m_activityType = actInfo.activityType;
            m_activityId = actInfo.activityId;
        }
        else
        {
            m_iconId = iconId;
        }
    }

    /// <summary>
    /// Refreshes progress from a count given from outside, reusing the stored name, requirement and
    /// level limit; the level label is left as setInfo set it.
    /// </summary>
    public void updateInfo(int count)
    {
        m_currentCount = count;
        m_nameLabel.text = string.Format("{0}[fae8ba]({1}/{2})[-]", m_name, m_currentCount, m_countRequired);
 

        // icon
        setIcon(m_iconId);
        m_iconName = m_iconId.ToString();
        m_iconNameHL = m_iconName + "_dj";

        if (m_iconSprite != null)
        {
            if (DHMain.playerFunction.lv < m_levelLimit)
            {
                m_iconSprite.spriteName = m_iconName + "_disable";
                collider.enabled = false;
            }
            else
            {
                m_iconSprite.spriteName = m_iconName;
                collider.enabled = true;
            }

        }

        // checked
        if (m_check != null)
        {
            if (m_currentCount >= m_countRequired)
            {
                m_check.enabled = true;
            }
            else
            {
                m_check.enabled = false;
            }
        }
    }

    #endregion

    #region Message

    void OnClick()
    {
        // A drag just ended on this icon, so this click is eaten and the flag cleared.
        if(m_ifDraged)
        {
            m_ifDraged = false;
            return;    
        }

        // Login and other-activity entries do nothing on click.
        switch(m_type)
        {
            case DHLivenessType.eLogin:
                break;
            case DHLivenessType.ePVP:
                OpenPKArena();
                break;
            case DHLivenessType.ePVE:
                OpenWorldMap();
                break;
            case DHLivenessType.eHelpOther:
                // the help given next is confirmed by the stage's init (2523)
                DHLivenessWindow.ClickHelpOtherButton = true;
                OpenWorldChat();
                break;
            case DHLivenessType.eCallHelp:
                OpenCallHelpTip();
                break;
            case DHLivenessType.eActivityVat:
            case DHLivenessType.eActivityMine:
            case DHLivenessType.eActivityAcademy:
            case DHLivenessType.eActivitySurvive:
            case DHLivenessType.eActivityElite:
            case DHLivenessType.eActivityGuard:
                OpenActivity();
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Closes the liveness window first, then opens the activity screen in the mode and entry that
    /// setIcon stored.
    /// </summary>
    private void OpenActivity()
    {
        if (DHLivenessWindow.Self != null)
        {
            DHLivenessWindow.Self.CloseWindow();
        }

        if (DHActivityCtrl.Self != null)
        {
            DHActivityCtrl.Self.OnOpenWithMode((DHActivityCtrl.MODEL)m_activityType, m_activityId);
        }
    }


    private void OpenPKArena()
    {
        if (DHLivenessWindow.Self != null)
        {
            DHLivenessWindow.Self.CloseWindow();
        }

        if (DHBattleMainPanel.instance != null)
        {
            DHBattleMainPanel.instance.ShowJJCWindow();
        }
    }

    private void OpenCallHelpTip()
    {
        // Shows a query window with the localized tip, passing this object and the name
        // OpenWorldMap.
        DHUtils.OpenQueryWindow(gameObject, "OpenWorldMap", null, Localization.GetValue("LIVENESS_CALLHELP_TIP"), false);
    }

    private void OpenWorldChat()
    {
        if (DHLivenessWindow.Self != null)
        {
            DHLivenessWindow.Self.CloseWindow();
        }
        
        if (DHBattleMainPanel.instance != null)
        {
            DHBattleMainPanel.instance.ShowChatWindow();
        }
    }

    private void OpenWorldMap()
    {
        if (DHLivenessWindow.Self != null)
        {
            DHLivenessWindow.Self.CloseWindow();
        }

        InstanceMapWindowMain.OpenWorldMapReq(0);
    }

    private void OnPress(bool pressed)
    {
        if(m_iconSprite != null)
        {
            if(pressed)
            {
                // Pressing shows the "_dj" highlight; releasing restores the normal name and
                // starts resetBtn.
                m_iconSprite.spriteName = m_iconNameHL;
            }
            
            if(!pressed)
            {
                m_iconSprite.spriteName = m_iconName;
                StartCoroutine(resetBtn());
            }
        }
    }

    private void OnDrag(Vector2 delta)
    {
        // Only the first drag event acts: it drops the highlight and marks the press as a drag.
        if(!m_ifDraged)
        {
            m_ifDraged = true;
            m_iconSprite.spriteName = m_iconName;
        }
    }

    private void OnDragOut(bool isOut)
    {
        if(!m_ifDraged && isOut)
        {
            m_ifDraged = true;
            m_iconSprite.spriteName = m_iconName;
        }
    }

    private IEnumerator resetBtn()
    {
        // Waits one frame before clearing the flag, so a click sent in the same frame as the
        // release still sees it and is swallowed.
        yield return null;
        if(m_ifDraged)
        {
            m_ifDraged = false;
        }
    }

    #endregion

    private void OnDisable()
    {
        // Stops a pending resetBtn when the icon is disabled.
        StopAllCoroutines();
    }
}
