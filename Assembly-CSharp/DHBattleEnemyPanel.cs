/*
 * Shows one enemy's name and HP bar at a time. ShowDamage decides whether an incoming character
 * may take over the panel, by rank (boss, elite, normal) and timing. SetType then switches sprites
 * and labels for that rank; it reads m_char, so m_char must be set first. Bosses get a bar of 5 or
 * 10 coloured segments, while other enemies get a main bar plus a second bar that Update drains
 * from the previous to the current amount over one second. Outside PK and boss mode, Update also
 * hides the panel three seconds after the last accepted update.
 */
using UnityEngine;
using DHScripts;

public class DHBattleEnemyPanel : MonoBehaviour
{
    public UISprite m_bgSprite;
    public UIFilledSprite m_hpNormal;
    public UIFilledSprite m_hpSec;

    // name label
    public UILabel m_normalLabel;
    public UILabel m_eliteLabel;
    public UILabel m_bossLabel;

    // hp label
    public UILabel bloodPercentage;
    
    private DHCharacter m_char = null;

    private float m_duration = 0;
    private float m_startTime = 0;
	/// <summary>
	/// Becomes true 0.3 s after an accepted update, letting any character replace the shown one.
	/// </summary>
	private bool m_canChange = false;
    private DHEnemyPanelType m_type = DHEnemyPanelType.eNone;

	// animation time
    private float m_aniDuration = 1f;
    private float m_lastAmount = 1f;
    private float m_currAmount = 1f;
    
    /// <summary>
    /// Set in Start rather than Awake, so Self stays null until this object's Start has run.
    /// </summary>
    private static DHBattleEnemyPanel m_self = null;
    void Awake()
    {
        SetType( DHEnemyPanelType.eNone);
    }

    // Use this for initialization
    void Start()
    {
        m_normalLabel.color = new Color(252f / 255f, 231f / 255f, 186f / 255f);
        m_eliteLabel.color = new Color(235f / 255f, 165f / 255f, 32f / 255f);
        m_bossLabel.color = new Color(170f / 255f, 25f / 255f, 200f / 255f);
        
		m_self = this;
    }

    public static DHBattleEnemyPanel Self
    {
        get { return m_self; }
    }
    
    public DHCharacter Character
    {
        get { return m_char; }
    }
    
    /// <summary>
    /// Initial display uses current HP for both amounts; a null character reaches ShowDamage with
    /// max 1, so it clears the panel.
    /// </summary>
    public void ShowChar(DHCharacter character)
    {
        long LastHp = 0;
        long CurrHp = 0;
        long MaxHp = 1;
        
        if (character != null)
        {
            LastHp = character.hp;
            CurrHp = LastHp;
            MaxHp = character.HpMax;
        }
        
        ShowDamage(character, LastHp, CurrHp, MaxHp, true);
    }
    
    public void ShowChar(DHCharacter character, long lastHp, long currHp, long maxHp)
    {
        ShowDamage(character, lastHp, currHp, maxHp, false);
    }
    
    private void ShowDamage(DHCharacter character, long lastHp, long currHp, long maxHp, bool showChar)
    {
        // Nothing changes for a zero or negative maximum, and in PK mode non-null characters are
        // ignored.
        if (maxHp <= 0)
            return;
        if(DHMain.isPkMode && character != null)
        {
            return;
        }
        DHEnemyPanelType type = DHEnemyPanelType.eNone;
        DHEnemyPanelType showedType = m_type;
        // PreDead hides the panel only for a plain ShowChar; damage updates still show the dying
        // character.
        if(character == null || ( showChar && character.PreDead))
        {
            type = DHEnemyPanelType.eNone;
        }
        else if(character.type == DH_CHAR_TYPE.kTypeBoss)
        {
            type = DHEnemyPanelType.eBoss;
        }
        else if(character.type == DH_CHAR_TYPE.kTypeElite)
        {
            type = DHEnemyPanelType.eElite;
        }
        else
        {
            type = DHEnemyPanelType.eNormal;
        }
        
        if(DHMain.IsBossMode && character != null)
        {
            type = DHEnemyPanelType.eBoss;
        }
        
        if(type == DHEnemyPanelType.eNone)
        {
            m_char = null;
            m_duration = 0f;
            SetType( type);
            return;
        }
        // Accepted when the new rank is later in the enum's order than the shown one, after the
        // 0.3 s lock, or for a damage update of equal rank, even one from a different character.
        if(type > showedType || m_canChange || ((!showChar)&& type == showedType))
        {
            m_char = character;
            m_duration = 3f;
            m_startTime = Time.time;
			m_canChange = false;
            SetType( type);

            // The bar is split into segments. For example, count 5 with 3400 of 10000 HP gives
            // amount 1.7 and level 1, so sprite enemy_hp_1 fills about 0.7 over a full enemy_hp_0
            // beneath it. At full HP the amount 5 is clamped to level 4 with fill 1.
            if(m_type == DHEnemyPanelType.eBoss)
            {
                int count = 5;
                float amount = 1;
                int level = 0;
                
				if(m_char.lv >= 600)
				{
					count = 10;
				}
				amount = (float)currHp/(float)maxHp;

				if(DHMain.IsBossMode)
				{
					bloodPercentage.enabled = true;
					// The percentage is truncated, so 0.345 shows as 34%.
					bloodPercentage.text = string.Format("{0}%", (int)(amount * 100));

					if(currHp == 0)
					{//dead, hide the hp bar and panel
						SetType( DHEnemyPanelType.eNone);
						return;
					}
				}

				amount *= count;
				
				level = (int)Mathf.Clamp((int)amount, 0, count-1);
				
				m_currAmount = amount - level;
				m_lastAmount = m_currAmount;
				m_hpNormal.fillAmount = m_currAmount;
				m_hpSec.fillAmount = 1f;
				m_hpNormal.spriteName = "enemy_hp_" + level;
				
				if(level > 0)
				{
					m_hpSec.spriteName = "enemy_hp_" + (level-1);
					m_hpSec.enabled = true;
				}
				else
				{
					m_hpSec.enabled = false;
				}
            }
            else
            {
                // For example, 8000 to 4000 of 10000 starts the second bar at 0.8 over a main bar
                // at 0.4.
                m_lastAmount = (float)lastHp / (float)maxHp;
                m_currAmount = (float)currHp / (float)maxHp;
                m_hpNormal.fillAmount = m_currAmount;
                m_hpSec.fillAmount = m_lastAmount;
            }
        }
    }
    
    // hide other types
    private void SetType( DHEnemyPanelType type)
    {
        m_type = type;
        
        // Clearing also drops m_char, so Character reads null afterwards.
        if(m_type == DHEnemyPanelType.eNone)
        {
            m_char = null;
            m_bgSprite.enabled = false;
            m_bossLabel.enabled = false;
            m_eliteLabel.enabled = false;
            m_normalLabel.enabled = false;
            m_hpNormal.enabled = false;
            m_hpSec.enabled = false;
			bloodPercentage.enabled = false;
        }
        else
        {
            if(m_type == DHEnemyPanelType.eBoss)
            {
                // The boss branch leaves the bar sprite names to ShowDamage, which sets them after
                // this call.
                m_bgSprite.spriteName = "enemy_boss_bg";
                m_bgSprite.transform.localPosition = new Vector3(-1,0,0);
                m_hpNormal.transform.localScale = new Vector3(176,22,1);
                
                m_bossLabel.text = m_char.characterName;
                if(m_char.lv > 0)
                    m_bossLabel.text += "  Lv." + m_char.lv;
                
                m_bossLabel.enabled = true;
                m_eliteLabel.enabled = false;
                m_normalLabel.enabled = false;
             }
            else if(m_type == DHEnemyPanelType.eElite)
            {
                m_bgSprite.spriteName = "enemy_elite_bg";
                m_bgSprite.transform.localPosition = new Vector3(-1,0,0);
                m_hpNormal.transform.localScale = new Vector3(165,20,1);
                
                m_eliteLabel.text = m_char.characterName;
                if(m_char.lv > 0)
                    m_eliteLabel.text += "  Lv." + m_char.lv;
                
                m_bossLabel.enabled = false;
                m_eliteLabel.enabled = true;
                m_normalLabel.enabled = false;
                
                m_hpNormal.spriteName = "enemy_hp_0";
                m_hpSec.spriteName = "enemy_hp_3";
            }
            else
            {
                m_bgSprite.spriteName = "enemy_normal_bg";
                m_bgSprite.transform.localPosition = new Vector3(-1,0,0);
                m_hpNormal.transform.localScale = new Vector3(165,20,1);
                
                m_normalLabel.text = m_char.characterName;
                if(m_char.type == DH_CHAR_TYPE.kTypeNormal && m_char.lv > 0)
                    m_normalLabel.text += "  Lv." + m_char.lv;
                
                m_bossLabel.enabled = false;
                m_eliteLabel.enabled = false;
                m_normalLabel.enabled = true;
                
                m_hpNormal.spriteName = "enemy_hp_0";
                m_hpSec.spriteName = "enemy_hp_3";
            }
            
            // The second bar copies the main bar's position and scale so the two overlap exactly.
            m_hpSec.transform.localPosition = m_hpNormal.transform.localPosition;
            m_hpSec.transform.localScale = m_hpNormal.transform.localScale;
            
            m_hpSec.color = Color.white;
            m_bgSprite.MakePixelPerfect();
            m_bgSprite.enabled = true;
            m_hpNormal.enabled = true;
            m_hpSec.enabled = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
		// PK and boss mode skip this block, so there the panel neither times out nor fades.
		if(m_type != DHEnemyPanelType.eNone && !DHMain.isPkMode && !DHMain.IsBossMode)
		{
			float t = Time.time - m_startTime;
			
			if(t > 0.3f)
			{
				if(!m_canChange)
					m_canChange = true;
			}
			
			if(t < m_duration)
			{
				if(m_type != DHEnemyPanelType.eBoss)
				{
					Color c = Color.white;
					
					if(t < m_aniDuration)
					{
						// Alpha and second-bar fill fall linearly over m_aniDuration. At t 0.25
						// with amounts 0.8 and 0.4, alpha is 0.75 and the fill is 0.4 + 0.4 × 0.75
						// = 0.7.
						c.a = (m_aniDuration - t) / m_aniDuration;
						
						m_hpSec.fillAmount = m_currAmount + (m_lastAmount - m_currAmount) * c.a;
					}
					else
					{
						c.a = 0f;
						m_hpSec.fillAmount = m_currAmount;
						
						// A non-boss enemy at zero HP is hidden once its drain finishes, instead
						// of waiting out the three seconds.
						if(m_currAmount <= 0f)
						{
							SetType(DHEnemyPanelType.eNone);
						}
					}
					
					m_hpSec.color = c;
				}
			}
			else
			{
				// Three seconds after the last accepted update, the panel clears.
				SetType(DHEnemyPanelType.eNone);
			}
		}
    }

    void OnDestroy()
    {
        m_self = null;
    }
    
    public void InitType()
    {
        SetType(DHEnemyPanelType.eNone);
    }
}
