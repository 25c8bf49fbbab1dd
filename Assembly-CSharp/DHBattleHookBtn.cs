/*
 * Drives an auto-battle toggle built on a UICheckbox. Start caches the child widgets, collider,
 * checkbox and joystick, and subscribes to messages; OnEnable and OnDisable add and remove the
 * other listeners. Update unchecks the box and stops the AI when the player dies, then re-checks
 * it once the player is alive again. Joystick touches and skill-button clicks uncheck it by hand.
 * Cooldown and valid-time values are kept per character in PlayerPrefs under keys suffixed with
 * the character's cid.
 */
using UnityEngine;
using System;
using DHScripts;

[RequireComponent(typeof(UICheckbox))]
public class DHBattleHookBtn : MonoBehaviour
{
	/// <summary>
	/// In seconds (300). It is the denominator of PercentOfCooling and the value at which the
	/// CoolTime setter stamps the current time.
	/// </summary>
	private const float _MAX_AI_COOL_TIME = 5*60;	// 初始的冷却時間為5分鐘
	/// <summary>
	/// Key prefixes; each is concatenated with DHMain.playerFunction.cid, so those property reads
	/// need a non-null playerFunction.
	/// </summary>
	private const string _CURRENT_VALID_TIME = "_CURRENT_AI_VALID_TIME";
	private const string _CURRENT_COOL_TIME = "_CURRENT_COOL_TIME";
	private const string _CURRENT_VALID_TIME_VIP = "_CURRENT_VALID_TIME_VIP";

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; the static helpers return false while it is null.
    /// </summary>
    private static DHBattleHookBtn mSelf;

	private DHJoystick  joystick;
    private UICheckbox  cb;
    private UIWidget[]  wids;
	private Collider	m_Collider;

    public  UILabel     labelOfTime;
    public  UISprite    spriteOfFilled;

	private string str_timeOfCooling	= string.Empty;
    private string str_timeOfRunning    = string.Empty;
    private bool isStartAiRunning       = false;
    private bool isStartOnced           = false;
    /// <summary>
    /// In seconds. SetValidTimeByVip overwrites it with minutes times 60, and the ValidTime setter
    /// treats this exact value as a reset.
    /// </summary>
    private float _MAX_AI_TIME          = 5*60;
    private UnityEngine.Color mNormalColor = Color.white;
    private UnityEngine.Color mInvalidColor = Color.red;
    /// <summary>
    /// Lets the CoolTime getter rebuild its value from the stored timestamp once per enable;
    /// OnDisable clears it.
    /// </summary>
    private bool isGetSystemCoolTime    = false;

    public static DHBattleHookBtn Self { get { return mSelf; } }
	
	#region MonoBehaviour_Interface
	// Awake
	// OnDisable() --- OnDestroy()
	// Update()
	// OnLevelWasLoaded()
	
	void Awake ()
    {
        mSelf                           = this;
    }

	// Use this for initialization
	void Start ()
	{
		wids = this.GetComponentsInChildren<UIWidget>(true);
		if (collider != null)
		{
			m_Collider = collider;
		}
		if (this.cb == null)
		{
			this.cb                     = GetComponent<UICheckbox>();
		}
		if (this.cb != null)
		{
			this.cb.isChecked           = false;
		}
		if (this.joystick == null)
		{
			this.joystick = FindObjectOfType (typeof(DHJoystick)) as DHJoystick;
		}
		if (this.joystick != null)
		{
            // Any joystick touch event calls reset, which unchecks the box.
            this.joystick.delegateTouchEvent += delegateHandleJoystick;
		}
        isStartOnced                    = true;
        labelOfTime.transform.localPosition = new Vector3(-2, -46, 0);
        labelOfTime.color               = mNormalColor;
        labelOfTime.text                = string.Empty;
		labelOfTime.enabled			= false;
        spriteOfFilled.color            = new UnityEngine.Color(1, 1, 1, 0.5f);
        spriteOfFilled.fillAmount       = 0.0f;

        // Added in Start and removed only in OnDestroy, unlike the listeners in OnEnable, so
        // hook-loop changes still reach CheckEnable while the object is disabled.
        Messenger.AddListener<bool>("StartHookLoop", OnStartHookLoop);
        Messenger.MarkAsPermanent("StartHookLoop");
	}
    
    void OnEnable()
    {
		CheckEnable();
        Messenger.AddListener<GameObject>("DELEGATE_NAME_SKILL_BTN_CLICK",
                                          delegateHandleSkillBtn);
        Messenger.MarkAsPermanent("DELEGATE_NAME_SKILL_BTN_CLICK");

        Messenger.AddListener("DELEGATE_NAME_CUSTOM_COOL_DOWN_AI",
                                          customFinishCooldown);
        Messenger.MarkAsPermanent("DELEGATE_NAME_CUSTOM_COOL_DOWN_AI");
        
        Messenger.AddListener<bool>("DELEGATE_NAME_CUSTOM_ACTIVE_AI",
                                          CustonActive);
        Messenger.MarkAsPermanent("DELEGATE_NAME_CUSTOM_ACTIVE_AI");
    }
	
	private void CheckEnable()
	{
		if (wids == null)
		{
			wids = this.GetComponentsInChildren<UIWidget>(true);
			if (collider != null)
			{
				m_Collider = collider;
			}
		}
		if(wids != null)
		{
			for (int n = 0; n < wids.Length; n++)
			{
				// Widgets and collider are enabled only while the on-hook feature is open and no
				// hook loop is running.
				wids[n].enabled = DHTaskManager.checkIfOpenOnhook() && !DHHookLoop.IsStarted;
			}
			m_Collider.enabled = DHTaskManager.checkIfOpenOnhook() && !DHHookLoop.IsStarted;
		}
	}
	
    /// <summary>
    /// Reports true when the box is checked or an automatic restart is pending.
    /// </summary>
    public static bool CheckIfNeedAutoRestart()
    {
        if (mSelf == null)
        {
            return false;
        }
        
        if (mSelf.mIsNeedAutoStart && !mSelf.cb.isChecked)
        {
            return true;
        }

        if (mSelf.cb.isChecked)
        {
            return true;
        }
        return false;
    }

    private bool mIsNeedAutoStart = false;
	
    void Update() { 
        // A restart is pending after a death outside PK mode; it fires once the player exists, is
        // not dead and is not about to die.
        if (mIsNeedAutoStart && !cb.isChecked)
        {
            if (DHMain.playerFunction != null 
                && DHMain.playerFunction.state != DH_CHAR_STATE.kStateDead
                && !DHMain.playerFunction.PreDead)
            {
                mIsNeedAutoStart = false;
                CustonActive(true);
            }
        }

        if (cb.isChecked)
        {
            if (DHMain.playerFunction == null 
                || DHMain.playerFunction.state == DH_CHAR_STATE.kStateDead
                || DHMain.playerFunction.PreDead)
            {
                // The box is unchecked before stopping, and stopAiRunning unchecks it again only
                // if the running flag was set.
                cb.isChecked = false;
                BTPlayerOnhook.Self.StopAi();
                stopAiRunning();
                if (!DHMain.isPkMode)
                {
                    // Only outside PK mode does the button arm itself to restart after revival.
                    mIsNeedAutoStart = true;
                }
            }
        }
    }
    
    void OnDisable()
    {
        Messenger.RemoveListener<GameObject>("DELEGATE_NAME_SKILL_BTN_CLICK",
                                             delegateHandleSkillBtn);
        
        Messenger.RemoveListener("DELEGATE_NAME_CUSTOM_COOL_DOWN_AI",
                                          customFinishCooldown);
        
        Messenger.RemoveListener<bool>("DELEGATE_NAME_CUSTOM_ACTIVE_AI",
                                          CustonActive);
        
        
        // Skips the stop calls if Start never ran.
        if (isStartOnced)
        {
            BTPlayerOnhook.Self.StopAi ();
            stopAiRunning();
        }
        
        // Makes the next CoolTime read recompute from the timestamp.
        isGetSystemCoolTime = false;
        mIsNeedAutoStart = false;
    }
    
    private void OnStartHookLoop( bool IsStarted )
    {
        CheckEnable();
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<bool>("StartHookLoop", OnStartHookLoop);
        stopAiRunning();
        mSelf = null;
    }
    
    void OnLevelWasLoaded( int level )
    {
        // On loading any non-battle scene, the running state is stopped.
        if (cb != null && isStartOnced && DHMain.currentSceneType != DHSceneType.eBattle)
        {
            this.OnActivate(false);
            stopAiRunning();
        }
    }
	#endregion
	
    #region Custom_Delegate
    /// <summary>
    /// Changes the checkbox only when the target state differs. Because checkIfReady returns true,
    /// the cooldown notice branch is not reached.
    /// </summary>
    private void CustonActive(bool isActived)
    {
        float cooling = 0f;
        bool ready = checkIfReady(out cooling);
        if (ready)
        {
            if (cb != null && cb.isChecked != isActived)
            {
                cb.isChecked = isActived;
            }
        }
        else
        {
            DHSocialPopupWindowCtr.instance.delegateShowAiCoolNotice();
        }
    }

	/// <summary>
	/// Shows a prompt and starts or stops the AI only in the battle scene; elsewhere it only runs
	/// the readiness check.
	/// </summary>
	private void OnActivate(bool isActived)
    {
        if (BTPlayerOnhook.Self == null)
        {
			return;
		}
		if(isActived)
        {
			this.OnClick();
           
			if (DHMain.currentSceneType == DHSceneType.eBattle)
            {
                DHMain.m_promptManager
                      .AddPrompt(Localization.GetValue("AI_ONHOOK_TIPS_START"));
                startAiRunning();
                BTPlayerOnhook.Self.StartAi();
            }
		}
        else 
        {
            if (DHMain.currentSceneType == DHSceneType.eBattle)
            {
				if (DHMain.m_promptManager != null)
				{
                	DHMain.m_promptManager
                      		.AddPrompt(Localization.GetValue("AI_ONHOOK_TIPS_STOP"));
				}
                stopAiRunning();
				BTPlayerOnhook.Self.StopAi ();
            }
		}
	}
	
	private void OnClick ()
    {
        float cooling = 0f;
        bool ready = checkIfReady(out cooling);
        if (!ready)
        {
            DHSocialPopupWindowCtr.instance.delegateShowAiCoolNotice();
            return;
        }
    }

    /// <summary>
    /// Returns ready with zero cooling for every call.
    /// </summary>
    private bool checkIfReady(out float pOfCooling)
    {
        pOfCooling = 0f;
        return true;
    }

    private void startAiRunning()
    {
        // The flag makes repeat start calls do nothing, and stopAiRunning mirrors it.
        if (isStartAiRunning)
        {
            return;
        }
        isStartAiRunning = true;
        spriteOfFilled.fillAmount = 0.0f;
        labelOfTime.color = mNormalColor;
        if (cb != null)
        {
            cb.enabled = true;
        }
    }

    private void stopAiRunning()
    {
        if (!isStartAiRunning)
        {
            return;
        }
        isStartAiRunning = false;
        spriteOfFilled.fillAmount = 0.0f;
        labelOfTime.text = string.Empty;
        if (cb != null)
        {
            cb.isChecked = false;
            cb.enabled = true;
        }
    }
	#endregion
	
    #region ProgressBar_Methods
    float PercentOfCooling 
    { 
		get
		{
			// Also formats the countdown text as a side effect. For example, CoolTime 150 gives
			// "02:30" and a fraction of 150/300 = 0.5, clamped to 0..1.
			int totalSecSpan = (int)CoolTime;
			int minSpan = totalSecSpan / 60;
			int secSpan = totalSecSpan % 60;
			this.str_timeOfCooling = string.Format ("{0:00}:{1:00}", minSpan, secSpan);
			
			float pOfCooling = (totalSecSpan * (1.0f)) / _MAX_AI_COOL_TIME;
			pOfCooling = Mathf.Clamp01(pOfCooling);
			return pOfCooling;
    	}
	}

    string CurrentPlayerValidTimeKey
    {
        get { return _CURRENT_VALID_TIME + DHMain.playerFunction.cid; }
    }
    
    string CurrentPlayerCoolTimeKey
    {
        get { return _CURRENT_COOL_TIME + DHMain.playerFunction.cid; }
    }

	string CurrentPlayerValidTimeVipKey
	{
		get { return _CURRENT_VALID_TIME_VIP + DHMain.playerFunction.cid; }
	}
	
	string CurrentPlayerCoolTimeSystemKey
	{
		get { return "_CURRENT_COOL_TIMESys" + DHMain.playerFunction.cid; }
	}
			
    float ValidTime
    {
        get { return PlayerPrefs.GetFloat(CurrentPlayerValidTimeKey); }
        set {
			// Writing the full valid time clears the stored cooldown timestamp.
			if (value == _MAX_AI_TIME)
			{
				PlayerPrefs.SetString(CurrentPlayerCoolTimeSystemKey, String.Empty);
			}
			PlayerPrefs.SetFloat(CurrentPlayerValidTimeKey, value);
		}
    }
   
    float CoolTime
    {
        get {
			// The first read after enabling recomputes cooling from the timestamp and clamps
			// negative results to 0. If no valid time remains (PlayerPrefs.GetFloat yields 0 for a
			// missing key), it stores and returns that value. Otherwise it falls through to the
			// stored float.
			if(!isGetSystemCoolTime)
			{
				isGetSystemCoolTime = true;
				int coolTimeSys = CoolTimeSystem;
				if(coolTimeSys < 0)
				{
					coolTimeSys = 0;
					PlayerPrefs.SetFloat(CurrentPlayerCoolTimeKey, coolTimeSys);									
				}
				
				if(ValidTime <= 0)
				{
					PlayerPrefs.SetFloat(CurrentPlayerCoolTimeKey, coolTimeSys);									
					return coolTimeSys;
				}
			}
				
			return PlayerPrefs.GetFloat(CurrentPlayerCoolTimeKey);
		}
        set {
			// Writing the full cooldown records DateTime.Now as a string, which CoolTimeSystem
			// later parses.
			if(value == _MAX_AI_COOL_TIME)
			{
				PlayerPrefs.SetString(CurrentPlayerCoolTimeSystemKey, DateTime.Now.ToString());
			}
			PlayerPrefs.SetFloat(CurrentPlayerCoolTimeKey, value);
		}
    }
	
	int CoolTimeSystem
	{
		get {
			DateTime disCoolTime;
			if(  DateTime.TryParse(PlayerPrefs.GetString(CurrentPlayerCoolTimeSystemKey), out disCoolTime))
			{
				// The whole elapsed minutes plus the seconds component are subtracted. A stamp 2
				// min 30 s old gives 300 - 120 - 30 = 150; after 5 minutes the result goes
				// negative. An empty or unparsable stamp gives 0.
				int minus = (int)(DateTime.Now - disCoolTime).TotalMinutes;
				int second = (DateTime.Now - disCoolTime).Seconds;
				int cool = (int)_MAX_AI_COOL_TIME - minus * 60 - second;
				return cool;
			}
			return 0;
		}
	}
	
    void inReadyState()
    {
		labelOfTime.text = string.Empty;
        spriteOfFilled.fillAmount = 0.0f;
    }
    #endregion
    
    #region Restart_InEssence
    /// <summary>
    /// Unchecks only a checkbox that exists and is checked; otherwise it does nothing.
    /// </summary>
    public void reset()
    {
        if (cb == null)
        {
            return;
        }
        if (!cb.isChecked)
        {
            return;
        }
        cb.isChecked = false;
    }
    
    private void delegateHandleJoystick(Vector2 pos, DHJoystick.DHTouchEvent pEvent)
    {
        reset();
    }

    private void delegateHandleSkillBtn( GameObject go )
    {
        reset();
        // Unlike a joystick touch, a skill click also cancels any pending automatic restart.
        mIsNeedAutoStart = false;
    }

    private void customFinishCooldown()
    {
        // Restores full cooldown and valid time, then checks the box if it is not already checked.
        CoolTime = _MAX_AI_COOL_TIME;
        ValidTime = _MAX_AI_TIME;
        if (null != cb && false == cb.isChecked)
        {
            cb.isChecked = true;
        }
    }
    #endregion
    
    #region Statics
    public static bool isRunning()
    {
        // The object must be active and have a checkbox; otherwise this returns false.
        if (Self != null 
            && Self.gameObject.activeSelf
            && Self.cb != null)
        {
            return Self.cb.isChecked;
        }
        
        return false;
    }
    #endregion
	
	#region MethodsForTimer
    private string getCountdownString( int time )
    {
        // For example, 125 seconds gives "02:05".
        int minSpan = time/60;
        int secSpan = time%60;  
        return string.Format("{0:00}:{1:00}", minSpan, secSpan);
    }
	#endregion
	
    
    #region VipTask
	public void SetValidTimeByVip (int pMin)
	{
		_MAX_AI_TIME = pMin * 60;
		float preSetValidTime = PlayerPrefs.GetFloat(CurrentPlayerValidTimeVipKey);
		// Both timers are reset only when the VIP minutes differ from the stored ones. For
		// example, pMin 10 stores 600 and then resets both values, so repeating the same VIP level
		// keeps the saved progress.
		if(preSetValidTime != _MAX_AI_TIME)
		{
			PlayerPrefs.SetFloat(CurrentPlayerValidTimeVipKey, _MAX_AI_TIME);
			CoolTime = _MAX_AI_COOL_TIME;
			ValidTime = _MAX_AI_TIME;
		}		
	}
	#endregion
}
