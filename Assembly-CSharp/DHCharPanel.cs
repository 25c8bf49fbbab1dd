/*
 * Drives a Unity character HUD panel with bars for health, experience and action points, a level
 * label and a combat power readout, and switches it into a two-sided duel layout with names,
 * levels, portraits, fading damage bars, a round countdown and win-streak labels. Setters such as
 * SetHpValue, SetExpValue and SetAcValue write fill amounts and labels directly, while Update
 * animates the experience bar and the duel damage trail and polls combat power and the battle
 * timer every frame. SetPkMode or SetPVPModel must run before duel values are shown, because they
 * set m_isPkMode and m_playerOnTheLeft, which decide which bar and label receive each value. Start
 * stores the instance in a static field that EnterScene and IsShowOtherPlayer read, and OnDestroy
 * clears it. The action point purchase runs as a chain of dialog callbacks that share the price
 * and amount stored when the price reply arrives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DHScripts;

/// <summary>
/// Scene-bound panel behaviour; most methods read the global player through DHMain.playerFunction,
/// so that object is expected to exist by Awake.
/// </summary>
public class DHCharPanel : MonoBehaviour
{
	public UISprite	m_hpSlider;
	public UISprite	m_expSlider;
	/// <summary>
	/// Experience bar animation speed in fill units per second, so a full bar takes half a second
	/// to sweep.
	/// </summary>
	private float m_fillSpeed = 2.0f;

	public UILabel	m_lvLabel;
	public UILabel	m_hpLabel;
	public UILabel	m_expLabel;

	public UISprite	m_acSlider;
	public UISprite	m_apBg;

	public UILabel	m_acLabel;

    public UICheckbox  m_showPlayersBtn;
    public UIImageButton                      m_sosBtn;

    public UIImageButton m_charImage;
    public UISprite m_charImageBg;              //如果是战士，另一个背景图片mark

    /// <summary>
    /// Remaining fill the experience bar still has to animate through; it may exceed 1 when several
    /// levels were gained, and Update consumes it until it reaches zero.
    /// </summary>
    private float	m_fillAmountDelta;
	/// <summary>
	/// Once set, a bar that lands exactly on 1 stays full instead of wrapping to 0; nothing in this
	/// panel resets it.
	/// </summary>
	private bool	m_isMaxLevel;

	/// <summary>
	/// Selects the duel layout; also the gate for SetName and for the fading damage trail in
	/// Update.
	/// </summary>
	private bool		m_isPkMode;


    public GameObject       mainInfoGo;                             //描述主信息的游戏对象                              
    public GameObject       CombatButton;                              //战斗力的按钮,主要是为了定位战斗力的数值
    public GameObject       mCpObject;                              //战斗力显示的游戏对象

    public UILabel          pkSelfCombatPower;                      //竞技场模式中己方的战斗力信息
    public UILabel          pkOtherCombatPower;                     //竞技场模式中对方的战斗力信息

	public GameObject	myInfoGo;
	public UISprite		m_pkHpSprite;
    public UISprite     m_pkHp2Sprite;
	public UILabel		m_pkNameLabel;

	public GameObject	m_otherInfoGo;
	public UISprite		m_pkOtherHpSprite;
    public UISprite     m_pkOtherHp2Sprite;
	public UILabel		m_pkOtherNameLabel;
	public UISprite		m_pkOtherImage;
    public UISprite      m_pkOtherImage_unknown; //一个显示对方是谁的图片的遮罩
    public UILabel      m_pkOtherLevel;
	public UISprite		m_pkVsSprite;
    public UISprite m_pkVsSprite_Vs;                   //VS闪长

    public UILabel      m_pkTimerLabel;                         //显示pvp游戏时的剩余时间
    public UILabel      m_pkComboWinLabel;                  //连胜场次的位置标记
    public UILabel      m_pkComboWinLableLeft;              //单机pvp的时候，左侧玩家的连胜场次
    public UILabel      m_pkComboWinLableRight;             //单机pvp的时候，有侧玩家的连胜场次

	public UILabel		m_battleTimerLabel;


	/// <summary>
	/// Time.time at which a duel health drop began fading for the left bar (1) and the right bar
	/// (2); 0 means no fade is running.
	/// </summary>
	private float m_startTime1; 
	private float m_startTime2; 

	/// <summary>
	/// When false, the local player is drawn on the right, and SetHpValue swaps its side flag so
	/// values still land on the correct bar.
	/// </summary>
	private bool m_playerOnTheLeft = true;

	private bool	m_battleTimerActive;
	private float	m_battleTimerTime;

	public float hpExpBarPosX = 200f;
	public float hpExpBarLength = 170f;

    /// <summary>
    /// Price, price type and action point amount stored by ShowAcPointBuyDialog for the later
    /// confirmation callbacks.
    /// </summary>
    private int            m_currPrice;
    private int            m_currPriceType;
    private int            m_acAddPoint;
    
    /// <summary>
    /// Set in Start and cleared in OnDestroy, so it is null before the first Start and after
    /// destruction.
    /// </summary>
    static private DHCharPanel m_self = null;
	static public DHCharPanel Self{
		get{
			return m_self;
		}
	}

	/// <summary>
	/// Duel bar fractions in 0..1: "last" is the value before the hit shown by the trailing bar,
	/// "curr" the value after; suffix 1 is the left bar, 2 the right.
	/// </summary>
	private float m_lastAmount1 = 1f;
	private float m_currAmount1 = 1f;
	private float m_lastAmount2 = 1f;
	private float m_currAmount2 = 1f;
	
	
	/// <summary>
	/// When set to false, duel health calls are ignored entirely while the normal bar still
	/// updates.
	/// </summary>
	bool m_hpUpdate = true;
	public bool HpUpdate{
		set{
			m_hpUpdate = value;
		}
	}
	
	/// <summary>
	/// Non-animated form: last equals current, so no fade trail is started.
	/// </summary>
	public void SetHpValue(long currHp, long maxHp)
	{
		SetHpValue(currHp, currHp, maxHp, false);
	}

	/// <summary>
	/// isOther means "the right-hand bar". With the player on the right the flag is flipped, so a
	/// call about the opponent (true) writes the left bar.
	/// </summary>
	public void SetHpValue(long lastHp, long currHp, long maxHp, bool isOther)
	{
		if(m_isPkMode && !m_playerOnTheLeft)
		{
			isOther = !isOther;
		}
		
		SetHpValueKernel(lastHp, currHp, maxHp, isOther);
	}
	
    /// <summary>
    /// Converts to 0..1 fractions in double precision before narrowing to float, so large long
    /// values keep their ratio. A zero or negative maxHp leaves every bar untouched.
    /// </summary>
    private void SetHpValueKernel(long lastHp, long currHp, long maxHp, bool isOther)
	{
		if(maxHp <= 0)return;
		
		if(currHp < 0)currHp = 0;
		float amount = Mathf.Clamp01((float)((double)currHp / (double)maxHp));
		float lastAmount = Mathf.Clamp01((float)((double)lastHp / (double)maxHp));

		// In duel mode the solid sprite jumps straight to the new value while the second sprite
		// keeps the old value; Update then shrinks and fades that trailing sprite over one second.
		if (m_isPkMode && m_hpUpdate){
			if (m_pkHpSprite && m_pkHp2Sprite && m_pkOtherHpSprite && m_pkOtherHp2Sprite){
				if (isOther){
					m_lastAmount2 = lastAmount;
					m_currAmount2 = amount;
					m_pkOtherHp2Sprite.fillAmount = m_lastAmount2;
					m_pkOtherHpSprite.fillAmount = m_currAmount2;
					// The fade only starts on a loss; a heal leaves the trail at the new higher
					// value with no timer.
					if (m_currAmount2 < m_lastAmount2) m_startTime2 = Time.time;
				}
				else{
					m_lastAmount1 = lastAmount;
					m_currAmount1 = amount;
					m_pkHp2Sprite.fillAmount = m_lastAmount1;
					m_pkHpSprite.fillAmount = m_currAmount1;
					if (m_currAmount1 < m_lastAmount1) m_startTime1 = Time.time;
				}
			}
		}
		else if (m_hpSlider != null) {
			m_hpSlider.fillAmount = amount;
            if (m_hpLabel!=null){
                // Floors the percentage, but a living character never shows 0%: for example 1 of
                // 1000 HP gives 0.1, floors to 0, and is raised to 1%.
                float percentage = Mathf.Floor(amount*100f);
                if(percentage == 0 && currHp > 0)percentage = 1;
                m_hpLabel.text = string.Format("{0}%", percentage);
            }
        }
	}
	
	/// <summary>
	/// Sets the bar instantly and cancels any running sweep by zeroing m_fillAmountDelta; a
	/// non-positive nextExp leaves everything unchanged.
	/// </summary>
	public void SetExpValue(int currExp, int nextExp)
	{
		if (nextExp <= 0)
		{
			return;
		}
		
		if (currExp < 0)
		{
			currExp = 0;
		}
		
		float amount = Mathf.Clamp01((float)currExp / (float)nextExp);
		if (m_expSlider != null)
		{
			m_expSlider.fillAmount = amount;
			m_fillAmountDelta = 0;
		}
		
		if (m_expLabel != null)
		{
			m_expLabel.text = currExp.ToString() + "/" + nextExp.ToString();
		}
	}
	
	/// <summary>
	/// Last combat power drawn; 0 means nothing shown yet, which makes the first value appear
	/// without the change effect.
	/// </summary>
	int lastCombatPower = 0;
	/// <summary>
	/// Called every frame from Update. It hides the readout in duel or PVP modes and only redraws
	/// when the power is positive and differs from the last value drawn.
	/// </summary>
	public void SetCombatPower()
	{	
		if (mCpObject == null) return;

		if(DHMain.isPkMode || DHMain.isPVP)
		{
			mCpObject.SetActive(false);
			return;
		}
		else
		{
			mCpObject.SetActive(true);
		}
		
		if (DHMain.playerFunction.combatPower > 0 && lastCombatPower != DHMain.playerFunction.combatPower)
		{
			DHCombatPowerEffect effectScript = mCpObject.GetComponent<DHCombatPowerEffect>();	
			// A real change from an earlier nonzero value plays the number effect; the first value
			// is just printed.
			if (lastCombatPower != DHMain.playerFunction.combatPower && lastCombatPower != 0)
			{
				effectScript.ClearEffectData();
				effectScript.ShowNumberAndEffect((int)DHMain.playerFunction.combatPower, 0);
			}
			else
			{
				effectScript.ClearEffectData();
				effectScript.JustShowNumber((int)DHMain.playerFunction.combatPower);
			}
			
			lastCombatPower = (int)DHMain.playerFunction.combatPower;
			
			// Places the button 20 units to the right of the last digit so it follows the width of
			// the number.
			CombatButton.transform.localPosition = new Vector3(effectScript.GetLastNumberPostion().x + 20, effectScript.GetLastNumberPostion().y,effectScript.GetLastNumberPostion().z);
		}
	}
	
	/// <summary>
	/// Animated form: lvDelta counts levels gained since the bar was last set. The target is amount
	/// plus lvDelta measured from the current fill; for example fill 0.7, new amount 0.2 and one
	/// level up give 1.2 - 0.7 = 0.5 to sweep, wrapping through full.
	/// </summary>
	public void SetExpValue(int currExp, int nextExp, int lvDelta)
	{
		if (nextExp <= 0 || lvDelta < 0)
		{
			return;
		}
		
		if (currExp < 0)
		{
			currExp = 0;
		}
		
		// Experience at or past the requirement is taken as the level cap, which keeps the bar
		// full in Update.
		if (currExp >= nextExp) 
            m_isMaxLevel = true;
		
		float amount = Mathf.Clamp01((float)currExp / (float)nextExp);
		if (m_expSlider != null)
		{
			m_fillAmountDelta = (float)(amount + (float)lvDelta) - m_expSlider.fillAmount;
			// With no level gained but a lower fraction, the negative gap becomes a sweep through
			// the wrap: fill 0.8 to 0.3 becomes 0.5.
			if (m_fillAmountDelta < 0)
			{
				m_fillAmountDelta += 1;
			}
			// A level gained with an unchanged fraction would give a gap of 0 and no animation, so
			// a tiny positive gap forces Update to run.
			if (lvDelta > 0 && m_fillAmountDelta < 0.0001f) 
            {
                m_fillAmountDelta = 0.0001f;
            }
		}
		
		if (m_expLabel != null)
		{
			m_expLabel.text = currExp.ToString() + "/" + nextExp.ToString();
		}
	}
	
	/// <summary>
	/// Zero or negative max is ignored; negative current clamps to 0. The label only updates when
	/// the bar exists.
	/// </summary>
	public void SetAcValue(int currAc, int maxAc)
	{
		if (maxAc <= 0)
		{
			return;
		}
		
		currAc = Mathf.Max(currAc, 0);
		
		if (m_acSlider != null)
		{
			m_acSlider.fillAmount = Mathf.Clamp01((float)currAc / (float)maxAc);
			
			if (m_acLabel != null)
			{
				m_acLabel.text = currAc.ToString() + "/" + maxAc.ToString();
			}
		}

	}

	public void SetPLv(int val)
	{
		SetPLv(val, false);
	}

    /// <summary>
    /// A negative level blanks the chosen label instead of printing it.
    /// </summary>
    private void SetPLv(int val, bool isOther)
	{
		if (val >= 0)
		{	if (isOther)
				m_pkOtherLevel.text = val.ToString();
			else
				m_lvLabel.text = val.ToString();
		}
		else
		{	if (isOther)
				m_pkOtherLevel.text = string.Empty;
			else
				m_lvLabel.text = string.Empty;
		}


	}

	
	/// <summary>
	/// Only acts in duel mode; null or empty names blank the label. Outside duel mode the call does
	/// nothing.
	/// </summary>
	public void SetName(string name, bool isOther)
	{
		if (!string.IsNullOrEmpty(name) && m_isPkMode)
		{
			if (isOther)
				m_pkOtherNameLabel.text = name;
			else
				m_pkNameLabel.text = name;
		}
		else if (m_isPkMode)
		{
			if (isOther)
				m_pkOtherNameLabel.text = string.Empty;
			else
				m_pkNameLabel.text = string.Empty;
		}
	}
	
	
    /// <summary>
    /// Unlisted character types leave the sprite as it was. If isOther is true but m_pkOtherImage
    /// is unassigned, the else branch updates the player's own button image instead.
    /// </summary>
    private void RefreshCharImage(int pid, bool isOther)
	{
		CharType pid2 = (CharType)pid; 
		if (isOther && m_pkOtherImage != null) {
			switch (pid2) {
			case CharType.Warrior:
				m_pkOtherImage.spriteName = "char_warrior";
				break;
			case CharType.Wizard:
				m_pkOtherImage.spriteName = "char_wizard";
				break;
			case CharType.Assassin:
				m_pkOtherImage.spriteName = "char_assassin";
				break;
			}
		}
		else if (m_charImage != null) {
			switch(pid2) {
			case CharType.Warrior:
				m_charImage.normalSprite 	= "char_warrior";
				m_charImage.hoverSprite 	= "char_warrior";
				m_charImage.pressedSprite 	= "char_warrior";
				break;
			case CharType.Wizard:
				m_charImage.normalSprite 	= "char_wizard";
				m_charImage.hoverSprite 	= "char_wizard";
				m_charImage.pressedSprite 	= "char_wizard";
				break;
			case CharType.Assassin:
				m_charImage.normalSprite 	= "char_assassin";
				m_charImage.hoverSprite 	= "char_assassin";
				m_charImage.pressedSprite 	= "char_assassin";
				break;
			}
			
			// The button's sprite fields are set directly, so Refresh is needed for them to show.
			m_charImage.Refresh();
		}
	}

	/// <summary>
	/// Entering duel mode needs a non-null other; the player's info goes to the side opposite
	/// m_playerOnTheLeft's flag. A null other restores the solo layout.
	/// </summary>
	public void SetPkMode(DHCharacter other, bool playerOnTheLeft = true)
	{
        if (DHMain.playerFunction == null) return; //在未初始玩家信息的前提下不允许刷新

		// Unity object truth test: a null or destroyed character counts as false.
		if (other)
		{
			m_isPkMode = true;
			m_playerOnTheLeft = playerOnTheLeft;
			
			if (myInfoGo != null)
			{
				myInfoGo.SetActive(m_isPkMode);
			}
			
			if (m_otherInfoGo != null)
			{
				m_otherInfoGo.SetActive(m_isPkMode);
			}
			// With the player on the left, its name goes to the left label (isOther false) and the
			// opponent's to the right.
			SetName(DHMain.playerFunction.characterName, !m_playerOnTheLeft);
            SetName(other.characterName, m_playerOnTheLeft);
			SetPLv(DHMain.playerFunction.lv, !m_playerOnTheLeft);
            SetPLv(other.lv, m_playerOnTheLeft);
			// Both bars start full; last equals current, so no fade begins.
			SetHpValue(100, 100, 100, true);
			SetHpValue(100, 100, 100, false);
			RefreshCharImage(DHMain.playerFunction.pid, !m_playerOnTheLeft);
            RefreshCharImage(other.pid, m_playerOnTheLeft);
            m_pkOtherImage_unknown.enabled = false; //有一个遮挡对方的遮罩
		}
		else
		{
			m_isPkMode = false;
			
			if (myInfoGo != null)
			{
				myInfoGo.SetActive(m_isPkMode);
			}
			
			if (m_otherInfoGo != null)
			{
				m_otherInfoGo.SetActive(m_isPkMode);
			}
			
			// m_isPkMode is already false here, so this SetName call changes nothing.
			SetName(DHMain.playerFunction.characterName, true);
			SetPLv(DHMain.playerFunction.lv);
			RefreshCharImage(DHMain.playerFunction.pid, false);
            SetHpValue(100, 100);
		}
		
		if (m_pkVsSprite != null)
		{
			m_pkVsSprite.enabled = m_isPkMode;

            m_pkVsSprite_Vs.gameObject.SetActive(m_isPkMode);
            m_pkVsSprite_Vs.enabled = m_isPkMode;
		}

        if(m_pkTimerLabel!=null)
        {
            // The countdown and streak labels show only in duel mode during PVP.
            m_pkTimerLabel.enabled = m_isPkMode && DHMain.isPVP;
            m_pkComboWinLabel.enabled = m_isPkMode && DHMain.isPVP;

            //单机PVP的特殊标记
            if (DHMain.pvpStandSide == 0) m_pkComboWinLableLeft.enabled = m_isPkMode && DHMain.isPVP;
            else m_pkComboWinLableRight.enabled = m_isPkMode && DHMain.isPVP;

            m_pkTimerLabel.text = string.Empty;
        }

		m_pkOtherHp2Sprite.enabled = m_isPkMode;
		m_pkOtherHpSprite.enabled = m_isPkMode;
		
		if (mainInfoGo != null)
		{
			mainInfoGo.SetActive(!m_isPkMode);
		}

        // Streak texts are cleared on every mode change; PVPTimer fills them again.
        m_pkComboWinLabel.text = string.Empty;
        m_pkComboWinLableLeft.text = string.Empty;
        m_pkComboWinLableRight.text = string.Empty;


        // These are re-enabled on every call because SetPVPModel may have hidden them.
        m_charImageBg.enabled = true;
        m_charImage.target.enabled = true;
        m_lvLabel.enabled = true;
    }



    //专为PVP准备的记录模式，需要进行标准化的封装
    //other对象不存在时，创建一个描述默认的PVP对象
    public void SetPVPModel(DHCharacter other, bool playerOnTheLeft)
    {
        // With no opponent the player itself is passed, so SetPkMode still takes the duel branch
        // before the panels are hidden below.
        SetPkMode(other == null ? DHMain.playerFunction : other, playerOnTheLeft);
        if (other == null)
        {
            if (m_otherInfoGo != null)
            {
                m_otherInfoGo.SetActive(false);	
                myInfoGo.SetActive(false);
                m_charImage.target.enabled = false;
                m_pkVsSprite.enabled = false;
                m_pkVsSprite_Vs.enabled = false;
                m_pkVsSprite_Vs.gameObject.SetActive(false);
                m_charImageBg.enabled = false;
                m_lvLabel.enabled = false;
            }
        }
        else
        {
            m_pkOtherImage_unknown.enabled = false;
            m_pkOtherHp2Sprite.enabled = true;
            m_pkOtherHpSprite.enabled = true;
            m_charImage.target.enabled = true;
            myInfoGo.SetActive(true);
            m_pkVsSprite.enabled = true;
            m_pkVsSprite_Vs.gameObject.SetActive(true);
            m_pkVsSprite_Vs.enabled = true;
            m_charImageBg.enabled = true;
            m_lvLabel.enabled = true;
        }
    }
	
	
	
	/// <summary>
	/// Freezes the label at its last text; BattleTimerActive(false) clears it instead.
	/// </summary>
	public void BattleTimerStop()
	{
		m_battleTimerActive = false;
	}
	
	/// <summary>
	/// Shows elapsed time as mm:ss; the cast applies before the division, so 125.7 seconds gives 2
	/// minutes and 5 seconds, "02:05".
	/// </summary>
	private void BattleTimerRefresh()
	{
		if (!m_battleTimerActive) return;
		
		float curr = Time.time - m_battleTimerTime;
		int minutes = (int)curr/60;
		int second = (int)curr - 60*minutes;
		
		m_battleTimerLabel.text = string.Format("{0:00}:{1:00}", minutes, second);
	}
	
	/// <summary>
	/// Activating restarts the clock from now and sends the dungeon start message each time it is
	/// turned on.
	/// </summary>
	public void BattleTimerActive(bool active)
	{
		m_battleTimerActive = active;
		if (m_battleTimerActive)
		{
			m_battleTimerTime = Time.time;
			DHMain.App.SendNetworkMsg(MsgNode.E_CMD.SingleDungeonBegin, 0);
		}
		else
		{
			m_battleTimerLabel.text = string.Empty;
		}
	}

	/// <summary>
	/// Runs before Start, so the static Self is still unset here; SetPkMode(null) puts the panel
	/// into solo layout.
	/// </summary>
	void Awake()
	{
		if (m_expLabel != null)
		{
			m_expLabel.gameObject.SetActive(true);
			SetExpValue(DHMain.playerFunction.m_currExp, DHMain.playerFunction.m_nextExp);
		}
		
		if (m_hpLabel != null)
		{
			m_hpLabel.gameObject.SetActive(true);
			SetHpValue(100, 100);
		}
		
		if (m_battleTimerLabel != null)
		{
			m_battleTimerLabel.text = string.Empty;
		}
		
		SetPLv(DHMain.playerFunction.lv);
		SetPkMode(null);
		
		if (m_acLabel != null)
		{
			m_acLabel.gameObject.SetActive(true);
			SetAcValue(DHMain.playerFunction.CurrAcPoint, DHMain.playerFunction.MaxAcPoint);
		}
		
		if (m_apBg != null) {
			m_apBg.gameObject.SetActive(true);
		}
		
		if(m_showPlayersBtn!=null){
			// Both buttons share the same local position; the SOS button is hidden at the end of
			// Awake.
			m_showPlayersBtn.transform.localPosition = new Vector3(-63.0f ,-60.0f ,0);
		}
		
		if(m_sosBtn!=null){
			m_sosBtn.transform.localPosition = new Vector3(-63.0f ,-60.0f ,0);
		}
		
		DHMain.m_acLeftTime -= Time.time - DHMain.m_acTimer;
		
		if(m_sosBtn !=null) m_sosBtn.gameObject.SetActive(false);
	}
	
	// Use this for initialization
	private void Start () 
	{
		if (DHMain.playerFunction != null)
		{
			RefreshCharImage(DHMain.playerFunction.pid, false);
		}
		
		m_self = this;
	}
	
	private bool m_showOtherPlayer = true;
	
	
	// Update is called once per frame
	private void Update () 
	{
		// change exp
		if (m_fillAmountDelta > 0 && m_expSlider != null)
		{
			float delta = Time.deltaTime * m_fillSpeed;
			if (m_fillAmountDelta < delta)
			{
				delta = m_fillAmountDelta;
			}
			float f = m_expSlider.fillAmount + delta;
			if (f > 1)
			{
				f--;
			}
			else if (f == 1 && !m_isMaxLevel)
			{
				f = 0;
			}
			m_expSlider.fillAmount = f;
			m_fillAmountDelta -= delta;
		}
		
		// change hp
		if (m_isPkMode)
		{
			// Over one second the trailing bar fades out while shrinking from the old value to the
			// new: old 0.8, new 0.5, at 0.25 s alpha is 0.75 and fill is 0.5 + 0.3 * 0.75 = 0.725.
			if (m_startTime1 > 0f)
			{
				float value = Time.time - m_startTime1 ;
				if (value < 1)
				{
					float alpha = 1f - value;
					m_pkHp2Sprite.alpha = alpha;
					m_pkHp2Sprite.fillAmount = m_currAmount1 + (m_lastAmount1 - m_currAmount1)*alpha;
				}
				else
				{
					m_pkHp2Sprite.alpha = 0;
					m_pkHp2Sprite.fillAmount = m_currAmount1;
					// Clearing the start time ends the fade until the next loss.
					m_startTime1 = 0f;
				}
			}
			
			if (m_startTime2 > 0f)
			{
				float value  = Time.time - m_startTime2 ;
				if (value < 1)
				{
					float alpha = 1f - value;
					m_pkOtherHp2Sprite.alpha = alpha;
					m_pkOtherHp2Sprite.fillAmount = m_currAmount2 + (m_lastAmount2 - m_currAmount2)*alpha;
				}
				else
				{
					m_pkOtherHp2Sprite.alpha = 0;
					m_pkOtherHp2Sprite.fillAmount = m_currAmount2;
					m_startTime2 = 0f;
				}
			}
		}
		
		//composition combat power box
		SetCombatPower();
		
		// battle timer
		if(m_battleTimerActive)
		{
			BattleTimerRefresh();
		}
	}
    /// <summary>
    /// Ignored during the magic battle state. Outside duel mode a tap opens the bag window, and in
    /// duel mode it toggles the shared DHBattleTest flag.
    /// </summary>
    private void OnClick()
    {
        if (DHMagicSystem.state == DHMagicSystemDefine.DH_MOZUN_STATE.BATTLE_MAGIC_STATE) return;
        
        if (!m_isPkMode)
        {
            DHBattleMainPanel battleMainPanel = base.transform.root.GetComponentInChildren<DHBattleMainPanel>();
            battleMainPanel.ShowCharacterBagWindow();
        }
        else
        {
            DHBattleTest.m_skill = !DHBattleTest.m_skill;
        }
    }

	/// <summary>
	/// Safe to call before Start: with no instance it does nothing. The battle timer runs only in
	/// battle scenes that are neither boss levels nor duels.
	/// </summary>
	static public void EnterScene()
	{
		if (m_self != null)
		{
			m_self.ShowPlayersBtnShow(DHMain.currentSceneType == DHSceneType.eTown);
			m_self.BattleTimerActive(DHMain.currentSceneType == DHSceneType.eBattle && !DHMain.currentScene.m_isBossLevel && !DHMain.isPkMode);
		}
	}

	public void ShowPlayersBtnShow(bool show)
	{
		if(m_showPlayersBtn!=null)
		{
			m_showPlayersBtn.gameObject.SetActive(show);
		}
	}
    
    public void ShowBtnSOS(bool isActive)
    {
        if(m_sosBtn != null)
        {
            m_sosBtn.gameObject.SetActive(isActive);
        }
	}
	
    /// <summary>
    /// Stores the quoted price, type and amount for the callbacks, labels type 0 as gold and any
    /// other type as crystal, and opens a confirm dialog whose confirm action is
    /// BuyActionPointCheckOverflow.
    /// </summary>
    public void ShowAcPointBuyDialog(Cmd.GetActionPointPriceRsp instance)
    {
        if (instance != null)
        {
            string price = null;
            m_currPrice = (int)instance.price.price;
            m_currPriceType = instance.price.priceType;
            m_acAddPoint = instance.addPoint;

            if (instance.price.priceType == 0)
            {
                price = string.Format("{0}{1}", instance.price.price, Localization.GetValue("GOLD"));
            }
            else
            {
                price = string.Format("{0}{1}", instance.price.price, Localization.GetValue("CRYSTAL"));
            }

            DHUtils.OpenQueryCheckBoxWindow(BuyActionPointCheckOverflow, null, null, 
                                            Localization.GetValue("ACTION_POINT_BUY_TIP"),
                                            string.Format(Localization.GetValue("ACTION_POINT_COST"), instance.addPoint, instance.buyCount, instance.currentCount, price),
                                            true,
                                            false,
                                            true,
                                            Localization.GetValue("BUY_1"),
                                            string.Empty,
                                            string.Format(Localization.GetValue("ACTION_POINT_COST_HINT"), DHMain.m_luckyExpRate/100.0f, DHMain.m_luckyItemRate/100.0f));
        }
    }

    /// <summary>
    /// If the purchase would push points past the maximum, a second warning dialog must be
    /// confirmed before the money check; otherwise the check runs at once.
    /// </summary>
    private void BuyActionPointCheckOverflow()
    {
        if (DHMain.playerFunction.CurrAcPoint + m_acAddPoint > DHMain.playerFunction.MaxAcPoint)
        {
            DHUtils.OpenQueryCheckBoxWindow(BuyActionPointCheckMoney, null, null, 
                                            Localization.GetValue("ACTION_POINT_BUY_TIP"),
                                            Localization.GetValue("ACTION_POINT_SUPPLY_OVERFLOW"),
                                            false,
                                            false,
                                            true,
                                            Localization.GetValue("BUY_1"),
                                            string.Empty, null);
        }
        else
        {
            BuyActionPointCheckMoney();
        }
    }

    private void BuyActionPointCheckMoney()
    {
        // The request is sent only when the tip helper returns false, which it is used to signal
        // that funds suffice.
        if (!DHBagUtils.OpenGoldNotEnoughTip(m_currPrice, m_currPriceType))
        {
            DHMain.playerFunction.ActionPointBuyReq();
        }
    }
	
	// 体力条
	private void AcButtonOnClick()
	{
        DHMain.playerFunction.StopMoveByJoystick();
        DHMain.playerFunction.IsTaskNavi = false;
		// A full bar opens an information dialog; otherwise it asks the server to spend points.
		if (DHMain.playerFunction.CurrAcPoint >= DHMain.playerFunction.MaxAcPoint)
		{
			DHUtils.OpenCommonDialog(Localization.GetValue("ACTION_POINT_BUY_TIP"), Localization.GetValue("ACTION_POINT_IS_FULL"));
		}
		else
		{
            DHMain.playerFunction.ActionPointCostReq();
		}
	}

    // 充值
	public void FirstPayBtnOnClick()
	{
        DHMain.playerFunction.StopMoveByJoystick();
        DHMain.playerFunction.IsTaskNavi = false;
        FirstPayBtnReq();
	}

    private void FirstPayBtnReq()
    {
        DHUtils.OpenHalfWaitingWindow(null);
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.FirstPayReq, 0);
    }

    // 促销
	private void SalesBtnOnClick()
	{
        DHMain.playerFunction.StopMoveByJoystick();
        DHMain.playerFunction.IsTaskNavi = false;
        DHSalesPromotionWindow.ButtonClickReq();
	}
	
	/// <summary>
	/// Remembers the toggle state for IsShowOtherPlayer and applies it to the hall users at once.
	/// </summary>
	private void ShowPlayersBtnOnActivate(bool check)
	{
		m_showOtherPlayer = check;
		HallUserController.showAllHallUsers(check);
	}
	
    /// <summary>
    /// A popup appears when there is no chat controller or when CallSOS returns false.
    /// </summary>
    private void DoSOS()
    {
        if(DHChatWindowController.instance != null)
        {
            if(DHChatWindowController.instance.CallSOS())
            {
                return;
            }
        }
        
        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("Battle_SOS_FAILED"));
	}

	
	
	/// <summary>
	/// Defaults to true when no panel instance exists.
	/// </summary>
	static public bool IsShowOtherPlayer()
	{
		if(m_self!=null)
		{
			return m_self.m_showOtherPlayer;
		}
		
		return true;
	}

    public Transform GetPVPPlayerPositionMark()
    {
        // Moves the streak label to the left or right anchor by stand side before handing out its
        // transform.
        m_pkComboWinLabel.transform.localPosition = DHMain.pvpStandSide == 0 ? new Vector3(144.9f, -20.8f, 0) : new Vector3(771.1f, -20.8f, 0);
        return m_pkComboWinLabel.transform;
    }

    /// <summary>
    /// With no current win streak the combined streak label is cleared and reset to its side
    /// anchor. The coroutine is started by name so StopPVPTimer can stop it by the same name.
    /// </summary>
    public void StartPVPTimer()
    {
        if(DHHeroBattleWindowCtrl.Self.currentWinRoundCounter <= 0)
        {
            m_pkComboWinLabel.text = string.Empty;
            m_pkComboWinLabel.transform.localPosition = DHMain.pvpStandSide == 0 ? new Vector3(144.9f, -20.8f, 0) : new Vector3(771.1f, -20.8f, 0);
        }
        m_pkVsSprite_Vs.enabled = false;
        m_pkVsSprite_Vs.gameObject.SetActive(false);
        StartCoroutine("PVPTimer");
    }

    public void StopPVPTimer()
    {
        // Stopping by name skips the cleanup at the end of PVPTimer, so only the countdown label
        // is cleared here.
        StopCoroutine("PVPTimer");
        m_pkTimerLabel.text = string.Empty;
    }

    /// <summary>
    /// Ticks once per second from the configured length; the loop also ends early when the label or
    /// this component is disabled.
    /// </summary>
    IEnumerator PVPTimer()
    {
        int timeLeft = DHHeroBattleWindowCtrl.timerLength;
        while(m_pkTimerLabel != null && m_pkTimerLabel.enabled && this.enabled && timeLeft > 0)
        {
            yield return new WaitForSeconds(1);
            //分秒数的格式化处理
            string counterStr = string.Empty;
            int hour = Mathf.FloorToInt(timeLeft / 3600);
            int min = Mathf.FloorToInt((timeLeft - hour * 3600) / 60);
            // The label shows the raw remaining seconds, padded to at least two digits; hourStr
            // and minStr are not displayed.
            int sec = timeLeft;

            string minStr = min.ToString();
            string hourStr = hour.ToString();
            string secStr = sec.ToString();

            if (minStr.Length == 1)
            {
                minStr = "0" + minStr;
            }
            if (hourStr.Length == 1)
            {
                hourStr = "0" + hourStr;
            }
            if (secStr.Length == 1)
            {
                secStr = "0" + secStr;
            }

            counterStr = secStr;
            m_pkTimerLabel.text = counterStr;
            --timeLeft;

            //单机连胜提示
            if (DHMain.pvpStandSide == 0)
                m_pkComboWinLableLeft.text = DHHeroBattleWindowCtrl.Self.currentWinRoundCounter > 0 ? string.Format(Localization.GetValue("HERO_BATTLE_RANK_WIN_COMBO_TIP"), DHHeroBattleWindowCtrl.Self.currentWinRoundCounter) : string.Empty;
            else
                m_pkComboWinLableRight.text = DHHeroBattleWindowCtrl.Self.currentWinRoundCounter > 0 ? string.Format(Localization.GetValue("HERO_BATTLE_RANK_WIN_COMBO_TIP"), DHHeroBattleWindowCtrl.Self.currentWinRoundCounter) : string.Empty;
        }

        // Runs only when the loop ends by itself, clearing all countdown and streak text and
        // showing the VS sprite again.
        m_pkComboWinLableLeft.text = string.Empty;
        m_pkComboWinLableRight.text = string.Empty;
        m_pkComboWinLabel.text = string.Empty;
        m_pkTimerLabel.text = string.Empty;
        m_pkVsSprite_Vs.gameObject.SetActive(true);
        m_pkVsSprite_Vs.enabled = true;
    }

    void OnDestroy()
    {
        m_self = null;
    }

    /// <summary>
    /// Stops the countdown and hides both VS sprites; the combo labels keep whatever text they last
    /// had.
    /// </summary>
    public void ResetPVPStateProtected()
    {
        StopPVPTimer();
        m_pkVsSprite.enabled = false;
        m_pkVsSprite_Vs.enabled = false;
        m_pkVsSprite_Vs.gameObject.SetActive(false);
    }
}
