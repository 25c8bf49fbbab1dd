/*
 * Shows one guild skill entry in the altar list. SetInfo fills its labels and icon from the skill
 * and from the panel's altar level, and turning its checkbox on reports the skill to the panel's
 * OnSelect.
 */
using UnityEngine;
using Cmd;

public class DHGuildAltarSkillItem : MonoBehaviour {
    public UILabel m_nameLabel;
    public UILabel m_levelLabel;
    public UISprite m_iconSprite;

    private Cmd.GuildSkillInfo m_skillInfo;
    private DHGuildAltarPanel m_altarPanel;

    public Cmd.GuildSkillInfo SkillInfo
    {
        get { return m_skillInfo; }
    }

    public void SetInfo(Cmd.GuildSkillInfo info, DHGuildAltarPanel panel)
    {
        if (info == null || panel == null)
            return;

        m_skillInfo = info;
        m_altarPanel = panel;

        // The skill is unlocked once the guild level reaches its required level. For example,
        // level 3 with a requirement of 5 shows the lock text and the hint 5.
        bool isActive = (panel.AltarInfo.guildLevel >= info.needBuildLevel);
        if (isActive)
        {
            m_nameLabel.text = m_skillInfo.skillName;
            m_levelLabel.text = m_skillInfo.curLv + "/" + m_skillInfo.maxLv;
        }
        else
        {
            m_nameLabel.text = Localization.GetValue("GUILD_ALTAR_LOCK");
            m_levelLabel.text = string.Format(Localization.GetValue("GUILD_ALTAR_LOCK_HINT"), info.needBuildLevel);
        }
        // The sprite name is the skill id minus 13; id 20 gives "7".
        m_iconSprite.spriteName = (m_skillInfo.skill.id - 13).ToString();
        m_iconSprite.MakePixelPerfect();        
    }

    private void OnActivate(bool active)
    {
        if (active && m_altarPanel != null)
        {
            m_altarPanel.OnSelect(m_skillInfo);
        }
    }
}
