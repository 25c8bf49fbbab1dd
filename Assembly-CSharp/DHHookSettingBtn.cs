/*
 * Acts as the battle UI button that opens the automatic battle settings. It hides itself while
 * DHHookLoop runs, shows the remaining hours and minutes, and stops the loop when it is destroyed.
 * Only the newest instance is kept as Self.
 */
using UnityEngine;

public class DHHookSettingBtn : MonoBehaviour
{
	private static DHHookSettingBtn m_self = null;
	public static DHHookSettingBtn Self { get { return m_self; } }

	public UILabel	m_timeShow;
	public UISprite m_btnSprite;
	public GameObject m_checkCircle;

	private int		m_timeHour;
	private int		m_timeMinute;
	private bool	m_isChecked;

	private string	m_normalSpringName;
	private string	m_highlightSpringName;

	private Vector3		m_oriPos;
	private Vector3		m_currentPos;
	private Transform	m_catchedTrans;
	private GameObject	m_catchedGO;

	/// <summary>
	/// A newer button destroys the older one's object. The older one's OnDestroy then sees m_self
	/// no longer pointing to it, so the running loop is not stopped.
	/// </summary>
	void Awake()
	{
		m_normalSpringName = m_btnSprite.spriteName;
		m_highlightSpringName = m_normalSpringName + "_hl";
		m_catchedTrans = transform;

		if( null != m_self && null != m_self.gameObject )
			Destroy(m_self.gameObject);
		m_self = this;

		m_catchedGO = this.gameObject;
	}

	/// <summary>
	/// Players below level 2 never see the button.
	/// </summary>
	void Start ()
	{
		if (null == DHMain.playerFunction || DHMain.playerFunction.lv < 2 )
		{
			gameObject.SetActive(false);
		}
		Messenger.AddListener<bool>("StartHookLoop", onStartHookLoop);
		Messenger.MarkAsPermanent("StartHookLoop");
	}
	
	/// <summary>
	/// Hides the button outside PVE levels, in boss mode or below level 2. Otherwise it reapplies a
	/// running loop's UI and sets visibility from the loop state.
	/// </summary>
	public void ResumeButtonState()
	{
		if (null == DHMain.playerFunction || DHMain.playerFunction.lv < 2 
		    || null == DHMain.currentScene || !DHMain.currentScene.m_isPVELevel || DHMain.IsBossMode )
		{
			m_catchedGO.SetActive(false);
		}
		else
		{
			if( DHHookLoop.IsStarted )
				DHHookLoop.resumeHookLoop();
			onStartHookLoop(DHHookLoop.IsStarted);
		}

	}

	/// <summary>
	/// The label is only rewritten when the hour or minute changes, without zero padding, so 1 hour
	/// 2 minutes shows as "1:2".
	/// </summary>
	void Update ()
	{
		if( DHHookLoop.IsStarted )
		{
			int curHour = DHHookLoop.HourRemain;
			int curMinute = DHHookLoop.MinuteRemain;

			if (m_timeHour != curHour || m_timeMinute != curMinute)
			{
				m_timeHour = curHour;
				m_timeMinute = curMinute;

				m_timeShow.text = string.Format("{0}:{1}", curHour, curMinute);
			}
		}
	}

	/// <summary>
	/// Runs the same checks as StartHookLoop, in order, and opens the settings dialog only if all
	/// of them pass.
	/// </summary>
	void OnClick ()
	{
		if(! DHHookLoop.checkIfAvailable())
		{
			DHUtils.OpenQueryWindow(null, null, null, Localization.GetValue("ADVANCE_HOOK_INVALLID_TIP"), true);
		}
		else if( null == DHMain.currentScene || !DHMain.currentScene.m_isPVELevel )
		{
			DHUtils.OpenQueryWindow(null, null, null, Localization.GetValue("ADVANCE_HOOK_BATTLETYPE_TIP"), true);
		}
		else if( DHMain.roomMode != (int)DHInstanceUtils.InstanceMode.E_SINGLE_PLAY)
		{
			DHUtils.OpenQueryWindow(null, null, null, Localization.GetValue("ADVANCE_HOOK_ROOMMODE_TIP"), true);
		}
		else if(TeamWindowMain.m_staTeamerList.Count > 0)
		{
			DHUtils.OpenQueryWindow(null, null, null, Localization.GetValue("ADVANCE_HOOK_TEAMMODE_TIP"), true);
		}
		else
		{
			DHHookSettingMain.OpenHookSettingDialog();
		}
	}

	void OnEnable()
	{
		ResumeButtonState();
	}

	/// <summary>
	/// Destroying the current button also stops the loop.
	/// </summary>
	void OnDestroy()
	{
		Messenger.RemoveListener<bool>("StartHookLoop", onStartHookLoop);
		if( m_self == this )
		{
			DHHookLoop.StopHookLoop();
			m_self = null;
		}
	}

	/// <summary>
	/// The button is hidden while the loop runs and shown when it stops; SetActive is only called
	/// when the state actually changes.
	/// </summary>
	void onStartHookLoop(bool start)
	{
		if( m_catchedGO.activeSelf == start )
			m_catchedGO.SetActive(!start);
	}
}
