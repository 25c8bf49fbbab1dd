/*
 * Drives a character's overhead plate: name label, blood bar, guild label, VIP sprite and six rank
 * badges. Setters store values, enable widgets only while ShowName is on, and call Sort, which
 * stacks ranked badges, or ChangeShow, which picks guild or VIP to sit beside the name. Update
 * calls ChangeShow every 3 seconds, and each call flips m_showGuild, so a character with both a
 * guild and a VIP level alternates between them. After moving widgets, both methods briefly clear
 * the panel's widgetsAreStatic flag and refresh, since the panel is otherwise kept static.
 */
using DHScripts;
using UnityEngine;

public class DHCharShowInfo : MonoBehaviour
{
    /// <summary>
    /// May be left unassigned; the panel getter then creates one on this object.
    /// </summary>
    public UIPanel m_panel;
    public UILabel m_nameLabel;             //名字
    public UILabel m_guildLabel;            //公会名
    public UISprite m_forcesSprite;         //战斗力排序
    public UISprite m_richSprite;           //财富排序
    public UISprite m_pkSprite;             //PK值排序
    public UISprite m_acSprite;             //弓箭排序
    public UISprite m_lvSprite;             //等级排序
    public UISprite m_vipSprite;           //vip显示
    public UISlider m_bloodBar;             //血条  
    public UILabel m_hpLabel;               //血条值label
    public UISprite m_guildSprite;          //公会排序

    /// <summary>
    /// Gates every badge, the guild label and the VIP sprite; setters leave those disabled while it
    /// is false.
    /// </summary>
    private bool m_showName = false;
    private bool m_showBlood = false;
    /// <summary>
    /// Rank values are stored even outside 1–3, but Sort only places ranks 1, 2 and 3.
    /// </summary>
    private int m_rankRich = 0;
    private int m_rankForces = 0;
    private int m_rankPk = 0;
    private int m_rankAC = 0;
    private int m_rankLV = 0;
    private int m_rankGuild = 0;

    private DH_CHAR_TYPE m_charType = DH_CHAR_TYPE.kTypePlayer;

    /// <summary>
    /// The first badge sits at y 35 and each later one 30 higher.
    /// </summary>
    private static float m_spaceY = 30f;
    private static float m_startY = 35f;
    /// <summary>
    /// Seconds between guild/VIP swaps in Update.
    /// </summary>
    private static float m_changeInterval = 3f;
    /// <summary>
    /// Guild text colour for the local player's guild, against any other guild below.
    /// </summary>
    private static Color m_ourGuildColor = new Color(36f / 255f, 248f / 255f, 136f / 255f);
    private static Color m_otherGuildColor = new Color(254f / 255f, 207f / 255f, 107f / 255f);
    /// <summary>
    /// Time built up toward the next swap.
    /// </summary>
    private float m_time = 0;
    /// <summary>
    /// Which of guild or VIP was chosen last; every ChangeShow call flips it, including calls made
    /// from setters.
    /// </summary>
    private bool m_showGuild = false;
    private string m_guildName;
    private int m_vipLv = 0;
    /// <summary>
    /// Copy of m_vipLv that ChangeShow reads to decide whether VIP can be shown.
    /// </summary>
    private int m_showVipLv = 0;

    // Use this for initialization
    void Awake()
    {
        // Goes through the setters so widgets are hidden and Sort and ChangeShow run; ChangeShow
        // returns at once while ShowName is false.
        ShowName = false;
        ShowBlood = false;
        m_hpLabel.enabled = false;
        m_hpLabel.text = string.Empty;
        // The panel stays static by default; Sort and ChangeShow lift the flag only around a
        // refresh.
        this.panel.widgetsAreStatic = true;
    }

    public UIPanel panel
    {
        get
        {
            // Creates a panel on first use if none was assigned, so a refresh from Awake still has
            // one.
            if (m_panel == null)
            {
                m_panel = NGUITools.CreateUIPanel(this.gameObject);
            }
            return m_panel;
        }
    }

    public bool ShowName
    {
        get { return m_showName; }

        set
        {
            m_showName = value;

            if (m_nameLabel != null)
            {
                m_nameLabel.enabled = m_showName;
            }

            // Turning the name on re-enables nothing here: badges light up only when their rank
            // setters run while ShowName is true, and ChangeShow handles guild and VIP.
            if (m_showName)
            {
            
            }
            else
            {
                // Turning it off hides every badge, the VIP sprite and the guild label.
                if (m_forcesSprite)
                {
                    m_forcesSprite.enabled = false;
                }
                if (m_richSprite)
                {
                    m_richSprite.enabled = false;
                }
                if (m_pkSprite)
                {
                    m_pkSprite.enabled = false;
                }
                if (m_acSprite)
                {
                    m_acSprite.enabled = false;
                }
                if (m_lvSprite)
                {
                    m_lvSprite.enabled = false;
                }
                if (m_vipSprite)
                {
                    m_vipSprite.enabled = false;
                }
                if (m_guildLabel)
                {
                    m_guildLabel.enabled = false;
                }
                if (m_guildSprite)
                {
                    m_guildSprite.enabled = false;
                }
            }

            Sort();
            ChangeShow();
        }
    }

    public bool ShowBlood
    {
        get { return m_showBlood; }

        set
        {
            m_showBlood = value;

            if (m_bloodBar != null && m_bloodBar.gameObject != null)
            {
                m_bloodBar.gameObject.SetActive(m_showBlood);
            }
        }
    }

    public DH_CHAR_TYPE CharType
    {
        set
        {
            m_charType = value;

            // Guild label, VIP sprite and rank badges exist only for the local and other players;
            // every other type hides their objects.
            bool showGuildInfo = m_charType == DH_CHAR_TYPE.kTypePlayer || m_charType == DH_CHAR_TYPE.kTypeOtherPlayer;
           
            if (m_guildLabel)
            {
                m_guildLabel.gameObject.SetActive(showGuildInfo);
            }
            if (m_vipSprite)
            {
                m_vipSprite.gameObject.SetActive(showGuildInfo);
            }
            if (m_forcesSprite)
            {
                m_forcesSprite.gameObject.SetActive(showGuildInfo);
            }
           
            if (m_pkSprite)
            {
                m_pkSprite.gameObject.SetActive(showGuildInfo);
            }
            if (m_richSprite)
            {
                m_richSprite.gameObject.SetActive(showGuildInfo);
            }
            if (m_acSprite)
            {
                m_acSprite.gameObject.SetActive(showGuildInfo);
            }
            if (m_lvSprite)
            {
                m_lvSprite.gameObject.SetActive(showGuildInfo);
            }
            if (m_guildSprite)
            {
                m_guildSprite.gameObject.SetActive(showGuildInfo);
            }

            switch (m_charType)
            {
                // Name colour by type: blue for the local player, near-white for other players,
                // orange for NPCs and everything else. ChangeShow later recolours the guild label
                // by comparing guild names.
                case DH_CHAR_TYPE.kTypePlayer:
                    if (m_nameLabel)
                    {
                        m_nameLabel.color = new Color(24f / 255f, 170f / 255f, 254f / 255f);
                    } 
                    if (m_guildLabel)
                    {
                        m_guildLabel.color =  m_ourGuildColor;
                    }
                    break;
                case DH_CHAR_TYPE.kTypeOtherPlayer:
                    if (m_nameLabel)
                    {
                        m_nameLabel.color = new Color(255f / 255f, 248f / 255f, 237f / 255f);
                    }
                    break;
                case DH_CHAR_TYPE.kTypeNPC:
                    if (m_nameLabel)
                    {
                        m_nameLabel.color = new Color(255f / 255f, 169f / 255f, 47f / 255f);
                    } 
                    break;
                default:
                    if (m_nameLabel)
                    {
                        m_nameLabel.color = new Color(255f / 255f, 169f / 255f, 47f / 255f);
                    } 
                    break;
            }
        }
    }

    public void SetBlood(float currHp, float maxHp)
    {
        // A non-positive max or negative current HP is ignored and the bar keeps its value. The
        // ratio is clamped, e.g. 30/120 gives 0.25 and 150/100 gives 1.
        if (maxHp <= 0 || currHp < 0)
        {
            return;
        }
       
        m_bloodBar.sliderValue = Mathf.Clamp01(currHp*1.0f / maxHp);
    }

    public string CharacterName
    {
        set
        {
            // Null or empty names are ignored and the old text stays.
            if (!string.IsNullOrEmpty(value))
            {
                if (m_nameLabel) m_nameLabel.text = value;
                ChangeShow();
            }
        }
    }

    public int RankRich
    {
        get
        {
            return m_rankRich;
        }
        set
        {
            // Without the sprite the value is not stored, so the getter keeps returning the
            // previous rank.
            if (m_richSprite == null)
            {
                return;
            }
            m_rankRich = value;
            // Only ranks 1–3 have badges, e.g. 2 selects rank_rich_2, shown only while ShowName is
            // on; any other value hides the badge but is still stored.
            if (m_rankRich > 0 && m_rankRich < 4)
            {
                m_richSprite.spriteName = "rank_rich_" + m_rankRich;
                m_richSprite.MakePixelPerfect();
                m_richSprite.enabled = ShowName;
            }
            else
            {
                m_richSprite.enabled = false;
            }
            // Re-stacks because this badge may have joined or left the stack.
            Sort();
        }
    }

    public int RankAC
    {
        get
        {
            return m_rankAC;
        }
        set
        {
            if (m_acSprite == null)
            {
                return;
            }
            m_rankAC = value;
            // Same rule as RankRich: 1–3 shows rank_ac_N, anything else hides the badge.
            if (m_rankAC > 0 && m_rankAC < 4)
            {
                m_acSprite.spriteName = "rank_ac_" + m_rankAC;
                m_acSprite.MakePixelPerfect();
                m_acSprite.enabled = ShowName;
            }
            else
            {
                m_acSprite.enabled = false;
            }
            Sort();
        }
    }

    public int RankLV
    {
        get
        {
            return m_rankLV;
        }
        set
        {
            if (m_lvSprite == null )
            {
                return;
            }
            m_rankLV = value;
            // Same rule: 1–3 shows rank_lv_N, otherwise hidden.
            if (m_rankLV > 0 && m_rankLV < 4)
            {
                m_lvSprite.spriteName = "rank_lv_" + m_rankLV;
                m_lvSprite.MakePixelPerfect();
                m_lvSprite.enabled = ShowName;
            }
            else
            {
                m_lvSprite.enabled = false;
            }
            Sort();
        }
    }

    public int RankPk
    {
        get
        {
            return m_rankPk;
        }
        set
        {
            if (m_pkSprite == null)
            {
                
                return;
            }
            m_rankPk = value;
            // Same rule: 1–3 shows rank_pk_N, otherwise hidden.
            if (m_rankPk > 0 && m_rankPk < 4)
            {
                m_pkSprite.spriteName = "rank_pk_" + m_rankPk;
                m_pkSprite.MakePixelPerfect();
                m_pkSprite.enabled = ShowName;
            }
            else
            {
                m_pkSprite.enabled = false;
            }
            Sort();
        }
    }

    public int RankForces
    {
        get
        {
            return m_rankForces;
        }
        set
        {
            if (m_forcesSprite == null)
            {

                return;
            }
            m_rankForces = value;
            // Same rule: 1–3 shows rank_forces_N, otherwise hidden.
            if (m_rankForces > 0 && m_rankForces < 4)
            {
                m_forcesSprite.spriteName = "rank_forces_" + m_rankForces;
                m_forcesSprite.MakePixelPerfect();
                m_forcesSprite.enabled = ShowName;
            }
            else
            {
                m_forcesSprite.enabled = false;
            }
            Sort();
        }
    }

    public int RankGuild
    {
        get
        {
            return m_rankGuild;
        }
        set
        {
            if (m_guildSprite == null)
            {
                return;
            }
            m_rankGuild = value;
            // Same rule: 1–3 shows rank_guild_N, otherwise hidden.
            if (m_rankGuild > 0 && m_rankGuild < 4)
            {
                m_guildSprite.spriteName = "rank_guild_" + m_rankGuild;
                m_guildSprite.MakePixelPerfect();
                m_guildSprite.enabled = ShowName;
            }
            else
            {
                m_guildSprite.enabled = false;
            }
            Sort();
        }
    }

    public string GuildName
    {
        set
        {
            if (m_guildLabel == null)
            {
                return;
            }
            // Stored before the check so ChangeShow treats an empty name as no guild.
            m_guildName = value;
            if (string.IsNullOrEmpty(m_guildName))
            {
                m_guildLabel.enabled = false;
            }
            else
            {
                // Shown in corner brackets, e.g. a guild named Oak shows as 【Oak】.
                m_guildLabel.text = string.Format("【{0}】", m_guildName);
                m_guildLabel.enabled = ShowName;
            }
            // Re-runs ChangeShow, which also flips the guild/VIP alternation.
            ChangeShow();
        }
    }

    public int VipLv
    {
        get
        {
            return m_vipLv;
        }
        set
        {
            if (m_vipSprite == null)
            {
                return;
            }
            m_vipLv = value;
            m_showVipLv = m_vipLv;
            // Levels 1–10 map to sprites VIP1–VIP10; 0 or anything larger hides the sprite here.
            if (m_showVipLv > 0 && m_showVipLv <= 10)
            {
                m_vipSprite.spriteName = "VIP" + m_showVipLv;
                m_vipSprite.MakePixelPerfect();
                m_vipSprite.enabled = ShowName;
            }
            else
            {
                m_vipSprite.enabled = false;
            }
            ChangeShow();
        }
    }

    /// <summary>
    /// Badges stack upward from y 35 in 30-unit steps, with rank 3 lowest. Within one rank the
    /// order is guild, level, archery, forces, PK, then wealth. For example, guild rank 3 plus level rank 1
    /// gives guild at y 35 and level at y 65.
    /// </summary>
    private void Sort()
    {
        // Counts badges placed so far; each placed badge moves the next one up by one step.
        int rank = 0;
        for (int i = 3; i > 0; i--)
        {
            if (m_rankGuild == i && m_guildSprite)
            {
                Vector3 pos = m_guildSprite.transform.localPosition;
                pos.y = rank * m_spaceY + m_startY;
                m_guildSprite.transform.localPosition = pos;
                rank++;
            }
            if (m_rankLV == i && m_lvSprite)
            {
                Vector3 pos = m_lvSprite.transform.localPosition;
                pos.y = rank * m_spaceY + m_startY;
                m_lvSprite.transform.localPosition = pos;
                rank++;
            }
            if (m_rankAC == i && m_acSprite)
            {
                Vector3 pos = m_acSprite.transform.localPosition;
                pos.y = rank * m_spaceY + m_startY;
                m_acSprite.transform.localPosition = pos;
                rank++;
            }
            if (m_rankForces == i && m_forcesSprite)
            {
                Vector3 pos = m_forcesSprite.transform.localPosition;
                pos.y = rank * m_spaceY + m_startY;
                m_forcesSprite.transform.localPosition = pos;
                rank++;
            }
            
            if (m_rankPk == i && m_pkSprite)
            {
                Vector3 pos = m_pkSprite.transform.localPosition;
                pos.y = rank * m_spaceY + m_startY;
                m_pkSprite.transform.localPosition = pos;
                rank++;
            }
            if (m_rankRich == i && m_richSprite)
            {
                Vector3 pos = m_richSprite.transform.localPosition;
                pos.y = rank * m_spaceY + m_startY;
                m_richSprite.transform.localPosition = pos;
                rank++;
            }
        }

        // The panel does not recheck static widgets, so the flag is cleared around Refresh to push
        // the moved badges, then restored.
        this.panel.widgetsAreStatic = false;
        this.panel.Refresh();
        this.panel.widgetsAreStatic = true;
    }

    private void ChangeShow()
    {
        // Nothing to lay out while the name is hidden or a widget is missing; the toggle is not
        // flipped in that case.
        if (!ShowName || m_guildLabel == null || m_vipSprite == null || m_nameLabel == null)
        {
            return;
        }

        
        bool hasGuild = !string.IsNullOrEmpty(m_guildName);
        
        // Flip, then correct: choosing guild with no guild falls back to VIP, and choosing VIP
        // with level 0 falls back to guild. With both present calls alternate; with only one, that
        // one always shows; with neither, the name stands alone.
        m_showGuild = !m_showGuild;
        if (m_showGuild && !hasGuild)
        {
            m_showGuild = false;
        }
        else if( !m_showGuild && m_showVipLv == 0)
        {
            m_showGuild = true;     
        }

        bool redraw = false;

        // Widths are each label's relative size times its x scale.
        float nameSize = m_nameLabel.relativeSize.x * m_nameLabel.cachedTransform.localScale.x;
        float totalSize = nameSize;
        if (m_showGuild && hasGuild)
        {
            m_vipSprite.enabled = false;
            m_guildLabel.enabled = true;
            float guildSize = m_guildLabel.relativeSize.x * m_guildLabel.cachedTransform.localScale.x;
            totalSize += guildSize;
            // Each item is offset by half the other's width, guild left of name: name 100 and
            // guild 60 give a total of 160, guild at x -50 and name at x 30.
            m_guildLabel.transform.localPosition = new Vector3((guildSize - totalSize) / 2f, 0, 0);
            m_nameLabel.transform.localPosition = new Vector3((totalSize - nameSize) / 2f, 0, 0);
            // Compared against the local player's guild name; with no player info the other-guild
            // colour is used.
            if (DHMain.playerFunction != null && System.String.Equals(m_guildName, DHMain.playerFunction.GuildName))
            {
                m_guildLabel.color = m_ourGuildColor;
            }
            else
            {
                m_guildLabel.color = m_otherGuildColor;
            }
            redraw = true;
        }
        else if ( !m_showGuild && m_showVipLv > 0)
        {
            m_vipSprite.enabled = true;
            m_guildLabel.enabled = false;
            // The VIP sprite's x scale serves as its width, with the same half-width offsets as
            // the guild case.
            totalSize += m_vipSprite.transform.localScale.x;
            m_vipSprite.transform.localPosition = new Vector3((m_vipSprite.transform.localScale.x - totalSize) / 2f, 0, 0);
            m_nameLabel.transform.localPosition = new Vector3((totalSize - nameSize) / 2f, 0, 0);
            redraw = true;
        }
        else
        {
            m_vipSprite.enabled = false;
            m_guildLabel.enabled = false;
            // The name alone sits at the origin.
            m_nameLabel.transform.localPosition = Vector3.zero;
            redraw = true;
        }

        if (redraw)
        {
            this.panel.widgetsAreStatic = false;
            this.panel.Refresh();
            this.panel.widgetsAreStatic = true;
        }
    }

    void Update()
    {
        // The timer pauses while the name is hidden and resumes from the time already built up.
        if (!ShowName)
            return;

        m_time += Time.deltaTime;
        if (m_time > m_changeInterval)
        {
            // The remainder is kept, e.g. 3.02 s leaves 0.02 s toward the next swap, so the period
            // doesn't drift.
            m_time -= m_changeInterval;
            ChangeShow();
        }
    }
}
