/*
 * Drives the death and revive window: setMode picks either a revive layout with a countdown and a
 * cost, or a layout that only offers a return to town. In mode 0, Update adds elapsed time to
 * m_duration against m_currentRebornCountDown and shows whole seconds left. When the countdown
 * ends it switches to the free-revive label and, if auto-restart is on, schedules Reborn after one
 * second on the shared timer manager. Reborn and BackToDown forward to the callbacks given to
 * SetButtonCB, and Reborn first checks the player's funds when revival isn't free.
 */
using UnityEngine;
public class WinOrLostWindow : MonoBehaviour
{
    public delegate void OnButtonClick();
    public UILabel m_currentRebornCostLabel = null;
    public UILabel m_currentRebornTimer = null;
    public UILabel m_currentRebornFreeLabel = null;
    public UILabel m_leftRebornTimes = null;
    public GameObject m_btnReborn = null;
    public GameObject m_btnBackTown = null;
    public UILabel m_btnRebornLabel = null;
    public UILabel m_btnBackTownLabel = null;
    public UILabel m_btnBackTownCenterLabel = null;
    public Collider m_bgCollider = null;
    public GameObject m_btnBackTownCenter = null;
    private float m_duration;
    private bool m_currentRebornTimeout;
    /// <summary>
    /// Static, so shared by every instance; SetRebornCD sets it true when the countdown is
    /// negative, which marks revival as paid only.
    /// </summary>
    public static bool mNeedCost = false;//HOT的临时变量
    /// <summary>
    /// A negative value means there is no free revival; see SetRebornCD and resetTimer.
    /// </summary>
    private float m_currentRebornCountDown = 100;
    private bool m_buttonEnable = true;
    private string m_rebornWho = "";
    public OnButtonClick mOnConfirm;
    public OnButtonClick mOnBack;
    /// <summary>
    /// Kept from setCurrentRebornCost so Reborn checks funds in the same currency; type 1 is
    /// crystals and any other value is gold.
    /// </summary>
    private int mPriceType;
    private int mPrice;
	public int mMode;

	// setMode: 0 revives with a countdown, 1 has no revival left, 2 cannot revive.
	public enum Mode
	{
		WAIT_TEAMMATE_REVIVE = 0,
		CONTINUE_NOT_REVIVE = 1,
		CONTINUE_WAIT_TEAMMATE = 2,
	}

	// setTitle: 1 the player, 2 the NPC, any other both.
	public enum TitleType
	{
		TITLE_PLAYER_REVIVE_CONFIRM = 1,
		TITLE_NPC_REVIVE_CONFIRM = 2,
		TITLE_PLAYER_REVIVE_CONTINUE = 3,
	}


    /// <summary>
    /// Sets the countdown in seconds; with a negative value, resetTimer starts the window already
    /// timed out and getIsFreeNow stays false.
    /// </summary>
    public void SetRebornCD(float cd)
    {
        m_currentRebornCountDown = cd;
        if (m_currentRebornCountDown < 0)
        {
            WinOrLostWindow.mNeedCost = true;
        }
        else
        {
            WinOrLostWindow.mNeedCost = false;
        }
    }

    /// <summary>
    /// Stops timers registered against this window, such as the auto-revive Reborn, so they can't
    /// fire on a hidden window.
    /// </summary>
    void OnDisable()
    {
        DHMain.m_timerManager.StopAllTimerByTarget(this);

    }

    void Start()
    {
        m_buttonEnable = true;
        resetTimer();
        m_btnRebornLabel.text = Localization.GetValue("REBORN_BTN_CONFIRM");
        m_btnBackTownLabel.text = Localization.GetValue("REBORN_BTN_BACKTOTOWN");
        m_btnBackTownCenterLabel.text = Localization.GetValue("REBORN_BTN_BACKTOTOWN");
        m_currentRebornFreeLabel.enabled = false;
        // Button messages go straight to Reborn and BackToDown, skipping the activeSelf checks
        // that BtnReborn and BtnBack add.
        DHUtils.SetUIButtonMessageCB(this.gameObject, m_btnReborn, "Reborn");
        DHUtils.SetUIButtonMessageCB(this.gameObject, m_btnBackTown, "BackToDown");
        DHUtils.SetUIButtonMessageCB(this.gameObject, m_btnBackTownCenter, "BackToDown");
    }

    public void BtnReborn()
    {
        if (m_btnReborn.activeSelf)
        {
            Reborn();
        }
    }

    /// <summary>
    /// Stops any pending auto-revive first, so a manual press and the timer can't both confirm.
    /// When revival is free it confirms at once. Otherwise a false return from OpenGoldNotEnoughTip
    /// counts as enough funds and confirms. Without a confirm callback the window just hides.
    /// </summary>
    void Reborn()
    {
        DHMain.m_timerManager.StopTimer(Reborn);
        if (mOnConfirm != null)
        {
            if (getIsFreeNow())
            {
                mOnConfirm();
            }
            else
            {
                if (!DHBagUtils.OpenGoldNotEnoughTip(mPrice, mPriceType))
				{
                    mOnConfirm();
				}
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
    public void BtnBack()
    {
        if (m_btnBackTown.activeSelf)
        {
            BackToDown();
        }
    }
    void BackToDown()
    {
        if (mOnBack != null)
        {
            mOnBack();
        }
    }
    void Update()
    {
		// The countdown runs only in mode 0; the other modes show fixed text.
		if (mMode != 0)
			return;
		
        m_duration += Time.deltaTime;
        if (!m_currentRebornTimeout)
        {
            // With a countdown of 10, after 10 s the timer and cost labels hide and the free label
            // shows; m_currentRebornTimeout stops this from running again.
            if (m_duration >= m_currentRebornCountDown)
            {
                m_currentRebornTimer.enabled = false;
                m_currentRebornCostLabel.enabled = false;
                m_currentRebornTimeout = true;
                m_currentRebornFreeLabel.enabled = true;
                m_currentRebornFreeLabel.text = Localization.GetValue("REBORN_FREE") + m_rebornWho;
                if (DHBattleHookBtn.CheckIfNeedAutoRestart() && mMode == 0)
                {
                    DHMain.m_timerManager.StartTimer(Reborn, 1);
                }
            }
            else
            {
                // Rounds up, so with 10 s and 9.2 s elapsed the label shows 1 until the full time
                // has passed.
                int countDone = Mathf.CeilToInt(m_currentRebornCountDown - m_duration);
                m_currentRebornTimer.text = countDone + Localization.GetValue("REBORN_COUNTDOWN");
            }
        }
    }

    /// <summary>
    /// The cost label sits higher while a countdown shows and lower when revival can only be paid
    /// for.
    /// </summary>
    Vector3 m_freeCostLabelPos = new Vector3(0,85,-6);
    Vector3 m_payCostLabelPos = new Vector3(0,42,-6);
    /// <summary>
    /// Restarts the countdown from zero. A negative countdown skips straight to the timed-out
    /// state, where getIsFreeNow is false, so the cost must be paid. The Update call at the end
    /// fills the countdown label at once.
    /// </summary>
    public void resetTimer()
    {
		if (mMode != 0)
			return;
		
        m_duration = 0;
        m_currentRebornCostLabel.enabled = true;
        m_currentRebornFreeLabel.enabled = false;
        if (m_currentRebornCountDown >= 0)
        {
            m_currentRebornTimer.enabled = true;
            m_currentRebornTimeout = false;
            m_currentRebornCostLabel.transform.localPosition = m_freeCostLabelPos;
        }
        else
        {
            m_currentRebornTimer.enabled = false;
            m_currentRebornTimeout = true;
            m_currentRebornCostLabel.transform.localPosition = m_payCostLabelPos;
        }
        Update();
    }

    public void SetButtonCB(OnButtonClick confirm, OnButtonClick back)
    {
        mOnConfirm = confirm;
        mOnBack = back;
    }

    /// <summary>
    /// Only the label changes when funds fall short ([ff0000] is an NGUI colour tag that turns it
    /// red); Reborn checks the funds again when pressed.
    /// </summary>
    public void setCurrentRebornCost(int cost,int type)
    {
		if (mMode != 0)
			return;
		
        mPriceType = type;
        mPrice = cost;
        if (type == 1)//钻石，灰不灰以绑定的为准
        {
            // Bound and unbound crystals count together: 30 bound plus 25 unbound cover a cost of
            // 50.
            if (DHPlayer.GetBoundCrystalAmount() + DHPlayer.GetCrystalAmount() >= cost)
            {
                m_currentRebornCostLabel.text = Localization.GetValue("REBORN_COST") + " MONEY " + cost;
            }
            else
            {
                m_currentRebornCostLabel.text = Localization.GetValue("REBORN_COST") + " MONEY [ff0000]" + cost;
            }
        }			
        else//金币，以普通的为准
        {
            if (DHPlayer.GetGoldAmount() >= cost)
            {
                m_currentRebornCostLabel.text = Localization.GetValue("REBORN_COST") + " GOLD" + cost;
            }
            else
            {
                m_currentRebornCostLabel.text = Localization.GetValue("REBORN_COST") + " GOLD[ff0000]" + cost;
            }
        }
    }

    /// <summary>
    /// Toggles the colliders rather than hiding the buttons, so they stay visible but stop taking
    /// clicks; null buttons are skipped.
    /// </summary>
    public void setButtonEnable(bool enable)
    {
        m_buttonEnable = enable;
		
		if (m_btnReborn != null)
        	m_btnReborn.collider.enabled = enable;
		
		if (m_btnBackTown != null)
        	m_btnBackTown.collider.enabled = enable;
		
		if (m_btnBackTownCenter != null)
			m_btnBackTownCenter.collider.enabled = enable;
    }

    public bool getButtonEnable()
    {
        return m_buttonEnable;
    }

    /// <summary>
    /// Free only after the countdown has run out and the countdown wasn't negative; with a negative
    /// countdown, paying is the only option.
    /// </summary>
    public bool getIsFreeNow()
    {
        return m_currentRebornTimeout && (m_currentRebornCountDown >= 0.0f);
    }

    /// <summary>
    /// In mode 0 it appends the name to the free text or puts it before the cost text, depending on
    /// the timeout state, so it must run after setCurrentRebornCost or the cost text will overwrite
    /// the name. In other modes it replaces both labels with the no-revive text.
    /// </summary>
    public void setTitle(int who)
    {		
		if (mMode == 0)
		{
	        if (who == 1)
	        {
	            m_rebornWho = Localization.GetValue("REBORN_TITLE_PLAYER");
	        }
	        else if (who == 2)
	        {
	            m_rebornWho = Localization.GetValue("REBORN_TITLE_NPC");
	        }
	        else
	        {
	            m_rebornWho = Localization.GetValue("REBORN_TITLE_BOTH");
	        }
	        if (getIsFreeNow())
	        {
	            m_currentRebornFreeLabel.text = m_currentRebornFreeLabel.text + this.m_rebornWho;
	        }
	        else
	        {
	            m_currentRebornCostLabel.text = this.m_rebornWho + this.m_currentRebornCostLabel.text;
	        }
		}
		else
		{
			m_currentRebornCostLabel.text = Localization.GetValue("REBORN_TITLE_NOREBORN");
			if (mMode == 1)
	            m_currentRebornTimer.text = Localization.GetValue("REBORN_NOMORE_REBORN");
			else
				m_currentRebornTimer.text = Localization.GetValue("REBORN_CANNOT_REBORN");
		}
        
    }
	
	/// <summary>
	/// Sets mMode first because resetTimer, setCurrentRebornCost and setTitle all read it; the cost
	/// label also goes back to the countdown position.
	/// </summary>
	public void setMode(int mode,int leftReborn)
	{
		mMode = mode;
		m_currentRebornCostLabel.transform.localPosition = m_freeCostLabelPos;
		if (mMode == 0)
		{
	        if (m_btnReborn != null)
				m_btnReborn.SetActive(true);
			
			if (m_btnBackTown != null)
				m_btnBackTown.SetActive(true);
			
			if (m_btnBackTownCenter != null)
				m_btnBackTownCenter.SetActive(false);
			
			if (m_currentRebornCostLabel != null)
	        	m_currentRebornCostLabel.enabled = true;
			
			if (m_currentRebornTimer != null)
	        	m_currentRebornTimer.enabled = true;
			
			if (m_currentRebornFreeLabel != null)
	        	m_currentRebornFreeLabel.enabled = true;
			
			// Remaining revives show only for values 0 to 9; larger or negative values hide the
			// label.
			if (leftReborn >= 0 && leftReborn < 10)
			{
				m_leftRebornTimes.enabled = true;
				m_leftRebornTimes.text = string.Format(Localization.GetValue("REBORN_LEFT_REBORN"),leftReborn);
			}
			else
			{
				m_leftRebornTimes.enabled = false;
			}
			
		}
		else
		{
			// Non-zero modes offer only the centred back-to-town button.
			if (m_btnReborn != null)
				m_btnReborn.SetActive(false);
			
			if (m_btnBackTown != null)
				m_btnBackTown.SetActive(false);
			
			if (m_btnBackTownCenter != null)
				m_btnBackTownCenter.SetActive(true);
			
			if (m_currentRebornCostLabel != null)
	        	m_currentRebornCostLabel.enabled = true;
			
			if (m_currentRebornTimer != null)
	        	m_currentRebornTimer.enabled = true;
			
			if (m_currentRebornFreeLabel != null)
	        	m_currentRebornFreeLabel.enabled = false;
			
			if (m_leftRebornTimes != null)
				m_leftRebornTimes.enabled = false;
		}
	}

}
