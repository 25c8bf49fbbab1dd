/*
 * Runs the single shared dialog panel that steps through a list of Cmd.Talk lines, showing each
 * speaker's portrait, name and typewritten speech, playing the listed character animations and
 * steering the camera toward a focus character. Static openDialog and openTaskDialog load the
 * talks into a lazily created instance. Init then resets state and shows the first line; it runs
 * from Start on first creation, or one frame after StartLateInit on reuse. Update timers, the
 * joystick Attack button and touches drive showNextSpeech, and once m_current passes m_end the
 * dialog either reports the task step done or calls closeDialog. The static isActiveBefore flag
 * keeps the player's camera-lock count and go-button hiding paired across opening and closing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DHScripts;


public class DHDialogPanel : MonoBehaviour {
	/// <summary>
	/// Starts far in the past so the elapsed-time test in checkIfCanNextDialog passes for the first
	/// line even when that line plays an animation.
	/// </summary>
	private float m_ContinueTime = -100.0f;
	/// <summary>
	/// Seconds between automatic advances in battle while BattleWindowMain reports friend buttons.
	/// </summary>
	private const float _MAX_AUTO_TIME = 3.0f;
	private int m_start;
	/// <summary>
	/// Index of the last talk (m_count - 1, or -1 for an empty list); showNextSpeech ends the
	/// dialog once m_current passes it.
	/// </summary>
	private int m_end;
	private int m_count;
	/// <summary>
	/// Index of the talk the next showNextSpeech call will display, incremented at the end of each
	/// call that runs to completion.
	/// </summary>
	private int m_current;
	private float m_speechLength;
	private float m_scrrenWidth;
	public UIAtlas[] m_Atlas;
	public Vector2 m_speechOffset;
	public Vector2 m_nameOffset;
	public UILabel m_speech;
	public UILabel m_name;
	public UITexture m_portrait;
	public UIAnchor m_backGroundAnchor;
	public UISprite m_backGround;
	public UIAnchor m_photoAnchor;
	public UIAnchor m_speechAnchor;
	public GameObject m_nextTipRight;
	public GameObject m_nextTipLeft;
	private UIPanel m_Panel;

	[HideInInspector]
	public bool m_ifSendFinishMsg;
	private bool m_isPhotoRightSide;
	/// <summary>
	/// Seconds a line must wait before it may advance. MakeCharaDoAnimation raises it to the
	/// longest animation length, and lines with speech set it to 0.
	/// </summary>
	private float m_showNextTimeLimit = 1.0f;
	/// <summary>
	/// Frame time accumulated toward the next automatic advance; reset to 0 each time Update
	/// advances.
	/// </summary>
	private float m_AutoDialogTimeCount;
	private TypewriterEffect m_TypeEffect;
	/// <summary>
	/// Once any line plays an animation this stays set until Init, so from then on
	/// checkIfCanNextDialog also enforces m_showNextTimeLimit.
	/// </summary>
	private bool m_containAnimation;
	private bool m_animationFinished;
	/// <summary>
	/// False while the typewriter is still revealing the current line. Advancing is blocked until
	/// the typewriter finishes, a touch skips it, or the battle auto timer forces it.
	/// </summary>
	private bool m_canDisappear;
	public List<Cmd.Talk> m_talks = new List<Cmd.Talk>();
	/// <summary>
	/// Set for lines with no speech (empty or "A") or with non-looping animations, so that Update
	/// advances them by timer instead of waiting for input.
	/// </summary>
	private bool m_isNeedAutoNextAtTask;
	/// <summary>
	/// Characters that spoke during this dialog, released by BroadcastRoundCharEndTalk.
	/// </summary>
	private List<DHCharacter> m_RoundTalkCharList = new List<DHCharacter>();
	private static bool isShowFilmMask = false;
	private static bool isMovecamera = false;

	/// <summary>
	/// True between OnEnable and OnDisable; Update only accepts the joystick Attack button while it
	/// is set.
	/// </summary>
	public static bool isShow;
	private static bool m_isActiveBefore;

	#region interface
	public static DHDialogPanel Self{ get { return instance; } }

	private static bool isActiveBefore
	{
		set
		{
			// Acts only on a real change, so repeated true or false assignments cannot unbalance
			// m_camCtrlRefCnt: the increment happens on false to true and the decrement on true to
			// false.
			if ( m_isActiveBefore != value )
			{
				m_isActiveBefore = value;
				
				if( value )
				{
					if( DHMain.playerFunction != null )
					{
						DHMain.playerFunction.m_camCtrlRefCnt++;
						DHMain.playerFunction.hideGoBtnTemporarily();
					}
				}
				else
				{
					if( DHMain.playerFunction != null )
					{
						DHMain.playerFunction.m_camCtrlRefCnt--;
						DHMain.playerFunction.recoverGoBtn();
					}
				}
			}
		}
	}
	#endregion

	#region mono
	private static DHDialogPanel instance = null;
	/// <summary>
	/// The first call instantiates the prefab under MainPanel, and Unity's Start then runs Init.
	/// Later calls reuse the instance, replace its talks and run Init one frame later through
	/// StartLateInit.
	/// </summary>
	private static void openDialog( List<Cmd.Talk> talk )
	{
		UICamera.releaseCurrentTouch();
		Messenger.Broadcast( "HideTipControl" );
		// While enabled, this panel itself listens for this broadcast (see OnEnable), so a dialog
		// that is already open is closed before the new talks are loaded.
		Messenger.Broadcast( "DELEGATE_NAME_CLOSE_ALL_WINDOW" );
        Messenger.Broadcast("CANCEL_ENTER_PORTAL");//对话时取消进图判断
		
		if( DHMain.playerFunction.state == DH_CHAR_STATE.kStateWalk )
			DHMain.playerFunction.letRoleIdle();
		
		if( instance == null )
		{
			GameObject pGo = Instantiate( Resources.Load( "Prefabs/CommonUI/DialogPanel" ) ) as GameObject;
			if (pGo != null )
			{
				instance = pGo.GetComponent< DHDialogPanel >( );
				instance.m_Panel = pGo.GetComponent< UIPanel >();
				GameObject pGoParent = GameObject.Find( "MainPanel" );
				// Without a MainPanel parent, the new panel is destroyed and instance stays null,
				// so nothing is shown and the callers' instance checks skip their setup.
				if( pGoParent != null )
				{
					pGo.transform.parent = pGoParent.transform;
					pGo.transform.localPosition = new Vector3( 0, 0, -200 );
					pGo.transform.localScale = Vector3.one;
					if( instance != null )
					{
						instance.m_talks.Clear();
						instance.m_talks.AddRange( talk );
					}
				}
				else
				{
					Destroy( pGo );
					instance = null;
				}
			}
		}
		else
		{
			instance.m_talks.Clear();
			instance.m_talks.AddRange( talk );
			// Reactivating runs OnEnable again, which re-registers the close listener and sets
			// isShow.
			if( instance.gameObject.activeSelf == false )
				instance.gameObject.SetActive( true );
			instance.StartLateInit();
		}
	}
	
	/// <summary>
	/// Plays the NPC's own talk list and sends the finish message only for a main-task NPC. Setting
	/// the flag after openDialog is early enough because Init only runs after this method returns.
	/// </summary>
	static public void openDialog( DHCharacter npc )
	{
		if( npc == null )
			return;
		
		openDialog( npc.talk );
		if( instance != null )
			instance.m_ifSendFinishMsg = DHTaskManager.isMainTaskNPC( npc.cid );
	}
	
	/// <summary>
	/// 主接口
	/// </summary>
	/// <param name='pTalks'>
	/// 列表数据
	/// </param>
	/// <param name='isSendMsg'>
	/// 是否结束后发送任务完成消息
	/// </param>
	static public void openTaskDialog( List<Cmd.Talk> pTalks, bool isSendMsg )
	{
		// Null or empty lists are ignored. A first talk with cid -2 is shown instead as a tutorial
		// black-screen dialog using only that talk's msg, and the remaining talks are not shown.
		if( pTalks == null || pTalks.Count <= 0 )
			return;
		if ( pTalks[0].cid == -2 ) 
		{
			GameObject bgGon = (GameObject)GameObject.Instantiate( Resources.Load( "Prefabs/ui/tutorials/TutorialMaskPanel_SpecBlackDialog") );
			// The battle panel is preferred as parent when it exists; otherwise MainPanel is used.
			GameObject parent = DHBattleMainPanel.instance != null ? DHBattleMainPanel.instance.gameObject : GameObject.Find( "MainPanel" );
			if( parent != null ) 
			{
				bgGon.transform.parent = parent.transform;
				bgGon.transform.localScale = new Vector3( 1, 1, 1 );
				bgGon.transform.localPosition = new Vector3( 0, 0, -1000 );
			}
			DHTutorialSpecBlackDialog dialog = bgGon.GetComponent<DHTutorialSpecBlackDialog>();
			dialog.content = pTalks[0].msg;
			dialog.begin();
		}
		else
		{
			openDialog( pTalks );
			if( instance != null )
				instance.m_ifSendFinishMsg = isSendMsg;
		}
	}

	static public void closeDialog()
	{
		// Releases the camera lock even if the panel is already hidden. DelegateDialogFinished is
		// broadcast only when an active panel is being hidden, so a repeated close does not send
		// it twice.
		isActiveBefore = false;
		if( instance != null && instance.gameObject.activeSelf == true )
		{
			Messenger.Broadcast( "DelegateDialogFinished" );
			instance.gameObject.SetActive( false );
		}
	}
	
	void Start()
	{
		Init();
	}
	
	void Update()
	{
		// Anchors are re-enabled every frame so they reposition the widgets again after the side
		// changes made in showNextSpeech.
		m_backGroundAnchor.enabled = true;
		m_photoAnchor.enabled = true;
		m_speechAnchor.enabled = true;
		
		if( DHMain.currentSceneType == DHSceneType.eBattle )
		{
			// Every _MAX_AUTO_TIME (3) seconds the dialog advances on its own. Setting
			// m_canDisappear first lets it pass even if the typewriter has not finished.
			if( BattleWindowMain.Self != null && BattleWindowMain.Self.getFrindBtnNum() > 0 ) 
			{
				if( m_AutoDialogTimeCount >= _MAX_AUTO_TIME )
				{
					m_canDisappear = true;
					if( checkIfCanNextDialog() )
					{
						m_AutoDialogTimeCount = 0;
						showNextSpeech();
					}
				}
				else
				{
					m_AutoDialogTimeCount += Time.deltaTime;
				}
			}
			else
			{
				// Lines flagged for auto advance wait m_showNextTimeLimit seconds of frame time;
				// otherwise, within Update, only the joystick Attack button advances.
				if( m_isNeedAutoNextAtTask )
				{
					if( m_AutoDialogTimeCount >= m_showNextTimeLimit && checkIfCanNextDialog() )
					{
						m_AutoDialogTimeCount = 0;
						showNextSpeech();
					}
					else
					{
						m_AutoDialogTimeCount += Time.deltaTime;
					}
				}
				else
				{
					if( isShow && DHMain.m_haveJoystick && Input.GetButtonDown( "Attack" ) )
						showNextSpeech();
				}
			}
		}
		else
		{			
			// Outside battle the same two rules apply, without the friend-button timer.
			if( m_isNeedAutoNextAtTask )
			{
				if( m_AutoDialogTimeCount >= m_showNextTimeLimit && checkIfCanNextDialog() )
				{
					m_AutoDialogTimeCount = 0;
					showNextSpeech();
				}
				else
				{
					m_AutoDialogTimeCount += Time.deltaTime;
				}
			}
			else
			{
				if( isShow && DHMain.m_haveJoystick && Input.GetButtonDown( "Attack" ) )
					showNextSpeech();
			}
		}

		// A touch while the typewriter runs shows the whole line at once and allows the next
		// advance, but does not advance by itself.
		if( Input.touchCount > 0 && m_canDisappear == false )
		{
			if( m_TypeEffect != null )
				m_TypeEffect.GoEnd();
			
			m_canDisappear = true;
		}

	}
	
	void OnEnable()
	{
		isShow = true;
		Messenger.AddListener( "DELEGATE_NAME_CLOSE_ALL_WINDOW", OnCloseWhenAllWindowNeedClose );
	}
	
	/// <summary>
	/// Any deactivation path, not only closeDialog, releases the camera lock here and removes the
	/// listener added in OnEnable.
	/// </summary>
	void OnDisable()
	{
		Messenger.RemoveListener( "DELEGATE_NAME_CLOSE_ALL_WINDOW", OnCloseWhenAllWindowNeedClose);
		isActiveBefore = false;
		isShow = false;
	}
	
	private void OnCloseWhenAllWindowNeedClose()
	{
		DHDialogPanel.closeDialog();
	}
	#endregion
	
	public void Init()
	{
		// m_canDisappear starts true so the first showNextSpeech call passes checkIfCanNextDialog.
		m_canDisappear = true;
		m_containAnimation = false;
		m_isNeedAutoNextAtTask = false;
		m_showNextTimeLimit = 1.0f;
		m_ContinueTime = -100.0f;
		m_AutoDialogTimeCount = 0;
		// Screen width in a 640-high UI space, computed with integer math: 1920x1080 gives 1228800
		// / 1080 = 1137, so speech wraps at 837 until CountOffsetByIcon recomputes it.
		m_scrrenWidth = 640 * Screen.width / Screen.height;
		m_speechLength = m_scrrenWidth - 300;
		m_speech.lineWidth = (int)m_speechLength;
		m_start = 0;
		m_current = 0;
		MakeIconActive( true );
		
		// An empty list closes the panel at once; otherwise joystick movement is stopped and the
		// first line is shown.
		if( m_talks != null && m_talks.Count > 0 )
		{
			m_count = m_talks.Count;
			m_end = m_count - 1;
			DHMain.playerFunction.StopMoveByJoystick();//屏蔽角色移动
            if (DHMain.m_joyStick != null) DHMain.m_joyStick.Refresh(true);//搖桿
			showNextSpeech();
		}
		else
		{
			m_end = -1;
			m_count = 0;
			closeDialog();
		}
	}
	
	private UIPanel Panel { get { if( m_Panel == null ) m_Panel = GetComponent< UIPanel >(); return m_Panel; } }
	private void CountOffsetByIcon()
	{
		// Speech sits 5 units and the name 20 units beyond the portrait's x scale, which
		// MakePixelPerfect set just before. The wrap width leaves a tenth of the screen as margin:
		// width 1136 with a 200-wide portrait gives 1136 - 205 - 113.6 = 817.
		m_speechOffset = new Vector2( m_portrait.transform.localScale.x + 5.0f, m_speechOffset.y );
		m_nameOffset = new Vector2( m_portrait.transform.localScale.x + 20.0f, m_nameOffset.y );
		
		m_scrrenWidth = 640 * Screen.width / Screen.height;
		m_speechLength = m_scrrenWidth - m_speechOffset.x - m_scrrenWidth / 10.0f;
		m_speech.lineWidth = ( int )m_speechLength;
	}
	
	public void StartLateInit()
	{
		// 为了处理UI的重新排序bug
		MakeIconActive( false );
		// The text is cleared and the portrait hidden now, and Init runs one frame later from
		// lateInit.
		StartCoroutine( lateInit() );
	}
	
	private IEnumerator lateInit()
	{
		yield return null;
		Init();
	}
	
	private void MakeIconActive( bool isActive )
	{
		m_portrait.enabled = isActive;
		m_speech.text = string.Empty;
		m_name.text = string.Empty;
	}
	
	public void showNextSpeech()
	{
		if( instance == null || instance.gameObject == null )
			return;
		
		// A blocked advance only finishes the typewriter. An allowed one stamps m_ContinueTime,
		// which starts the animation wait checked on the next call.
		if( checkIfCanNextDialog() == true )
			m_ContinueTime = Time.realtimeSinceStartup;
		else
		{
			if( m_TypeEffect != null )
				m_TypeEffect.GoEnd();
			
			return;
		}
		
		// Past the last talk, the dialog ends. The camera goes back to the player unless the
		// task's next talk keeps the same focus x, and then either the step-done message is sent
		// or the panel closes. The method continues afterwards, finds no talk to show and clears
		// the labels.
		if( m_current > m_end )
		{
			isActiveBefore = false;

			Cmd.Talk pTTalk = DHTaskManager.GetCurrentTaskNextTalkWithFocus();
			// Index of the talk just shown, clamped to the last talk.
			int idx = m_current - 1 < m_talks.Count ? m_current - 1 : m_talks.Count - 1;

			if( pTTalk == null || ( m_talks[ idx ].foucus != null && m_talks[ idx ].foucus.x == 0 ) || ( m_talks[ idx ].foucus != null && pTTalk.foucus.x != m_talks[ idx ].foucus.x ) )
			{
				DHMain.playerFunction.StartDelayMoveCameraBack(true);
			}
			if( m_ifSendFinishMsg )
				DHTaskManager.delegateCurrentStepDone();
			else
				closeDialog();
		}
		
		// The next tips stay hidden until the typewriter finishes. With no left tip assigned, the
		// method returns here without advancing m_current.
		if( m_nextTipLeft != null )
			m_nextTipLeft.SetActive( false );
		else
			return;
		
		if( m_nextTipRight != null )
			m_nextTipRight.SetActive( false );
		
		if( m_backGroundAnchor != null )
			m_backGroundAnchor.enabled = true;
		
		if( m_photoAnchor != null )
			m_photoAnchor.enabled = true;
				
		if( m_speechAnchor != null )
			m_speechAnchor.enabled = true;
		
		if( m_talks != null && m_current < m_talks.Count && m_current <= m_end )
		{
			isActiveBefore = true;
			DHMain.playerFunction.StartDelayMoveCameraBack(false);

			if( m_talks[m_current].foucus != null )
				MakeCameraFoucus( DHUtils.ConvertXToInt( m_talks[m_current].foucus ), DHUtils.ConvertYToInt( m_talks[m_current].foucus ) );
			
			MakeCharaDoAnimation( m_talks[m_current].animaList );					
			
			AddNewCharIntoTalk( m_talks[m_current].cid );
			
			// A line whose msg is empty or exactly "A" is animation-only: the dialog UI is hidden
			// and the line advances by timer. Any other msg is shown as speech, waits for input
			// and clears the wait time.
			if( string.IsNullOrEmpty( m_talks[m_current].msg ) == false && m_talks[m_current].msg != "A" )
			{
				MakeUIDisappear( true );
				m_showNextTimeLimit = 0;
				m_isNeedAutoNextAtTask = false;
				
				string msg = m_talks[m_current].msg;
				// #my# is replaced by the player's name wrapped in an NGUI color tag.
				msg = msg.Replace("#my#", string.Format( "[eb5a12]{0}[-]", DHMain.playerFunction.characterName ) );
				m_speech.text = msg;
				
				// Non-player speakers get the portrait on the right: background and portrait are
				// mirrored with a -1 x scale, and text is right-aligned and offset leftward. Three
				// head photo ids are loaded under different icon names.
				if( m_talks[m_current].cid != DHMain.playerFunction.cid )
				{
					if( string.IsNullOrEmpty( m_talks[m_current].name ) == false )
						m_name.text = m_talks[m_current].name;
					else
						m_name.text = string.Empty;
					
					string photoName = m_talks[m_current].headPhoto.ToString();
					if (photoName == "12101")
					{
						photoName = "-15901";
					}
					if (photoName == "12201")
					{
						photoName = "-18301";        
					}
					if (photoName == "12301")
					{
						photoName = "-15301";
					}
					m_portrait.mainTexture = LoadIconTexture( photoName );
					
					m_portrait.MakePixelPerfect();
					CountOffsetByIcon();
					
					m_backGroundAnchor.gameObject.transform.localScale = new Vector3( -1, 1, 1 );
					m_photoAnchor.side = UIAnchor.Side.BottomRight;
					m_speechAnchor.side = UIAnchor.Side.BottomRight;
					m_photoAnchor.gameObject.transform.localScale = new Vector3( -1, 1, 1 );
					m_speech.pivot = UIWidget.Pivot.TopRight;
					m_speech.gameObject.transform.localPosition = new Vector3( -m_speechOffset.x, m_speechOffset.y, -1 );
					
					// Line wrapping is measured on the tag-stripped text, and wrapped speech is
					// switched to a left pivot. The original tagged text is then restored.
					string strTempSpeech = m_speech.text;
					m_speech.text = NGUITools.StripSymbols( m_speech.text, -1 );
					if( m_speech.processedText.Contains( "\n" ) )
					{
						m_speech.pivot = UIWidget.Pivot.TopLeft;
					}
					m_speech.text = strTempSpeech;
					
					m_name.pivot = UIWidget.Pivot.TopRight;
					m_name.gameObject.transform.localPosition = new Vector3( -m_nameOffset.x, m_nameOffset.y, -1 );
					m_name.color = new Color( 202 / 255.0f, 98 / 255.0f, 9 / 255.0f );
					
					m_isPhotoRightSide = true;
				}
				else
				{
					// The player speaks from the left with an unmirrored layout and uses the
					// player's pid as the icon name.
					m_name.text = DHMain.playerFunction.characterName;
					string iconName = DHMain.playerFunction.pid.ToString();
					
					m_portrait.mainTexture = LoadIconTexture( iconName );
					m_portrait.MakePixelPerfect();
					CountOffsetByIcon();
					
					m_backGroundAnchor.gameObject.transform.localScale = new Vector3( 1, 1, 1 );
					m_photoAnchor.side = UIAnchor.Side.BottomLeft;
					m_speechAnchor.side = UIAnchor.Side.BottomLeft;
					m_photoAnchor.gameObject.transform.localScale = new Vector3( 1, 1, 1 );
					m_speech.pivot = UIWidget.Pivot.TopLeft;
					m_speech.gameObject.transform.localPosition = new Vector3( m_speechOffset.x, m_speechOffset.y, -1 );
					
					m_name.pivot = UIWidget.Pivot.TopLeft;
					m_name.gameObject.transform.localPosition = new Vector3( m_nameOffset.x, m_nameOffset.y, -1 );
					m_name.color = new Color( 16 / 255.0f, 100 / 255.0f, 170 / 255.0f );
					
					m_isPhotoRightSide = false;
				}
				
				m_portrait.MakePixelPerfect();
 
				// m_canDisappear stays false until the typewriter reports finishing through
				// delegateTypeEffectFinished, so input before then only completes the text.
				if( typeEffect != null )
				{
					m_canDisappear = false;
					typeEffect.delegateFinished += delegateTypeEffectFinished;
					typeEffect.enabled = true;
					typeEffect.Update();
				}
			}
			else
			{
				// speech为空或者只有1个A
				MakeUIDisappear( false );
				m_canDisappear = true;
				m_isNeedAutoNextAtTask = true;
			}
		}
		else
		{
			m_speech.text = string.Empty;
			m_name.text = string.Empty;
		}
		
		++m_current;
	}
	
	private Texture LoadIconTexture( string name )
	{
		// Loads DialogIcon/<name> from Resources; a missing icon yields null.
		Texture pTexture = Resources.Load( "DialogIcon/" + name, typeof(Texture2D) ) as Texture ;
		return pTexture;
	}

	private bool checkIfCanNextDialog()
	{
		// Example: after a 2.5 s animation, an advance 1 s after m_ContinueTime is refused, and
		// one at 2.5 s is allowed.
		if( m_canDisappear )
			if( m_containAnimation == false || ( m_containAnimation && Time.realtimeSinceStartup - m_ContinueTime >= m_showNextTimeLimit ) )
				return true;
		return false;
	}

	private void delegateTypeEffectFinished()
	{
		m_canDisappear = true;
		// Shows the next tip on the side away from the portrait: a right-side portrait lights the
		// left tip.
		m_nextTipLeft.SetActive( m_isPhotoRightSide == true ? true : false );
		m_nextTipRight.SetActive( m_isPhotoRightSide == false ? true : false );
	}
	
	private UIAtlas FindAtlasWithSpriteName( string name )
	{
		// Returns the first atlas holding the sprite, or m_Atlas[0] when no atlas holds it.
		for( int i = 0; i < m_Atlas.Length; ++ i )
		{
			for( int j = 0; j < m_Atlas[i].spriteList.Count; ++ j )
			{
				if( m_Atlas[i].spriteList[j].name == name )
					return m_Atlas[i];
			}
		}
		return m_Atlas[0];
	}
	
	private void MakeUIDisappear( bool isActive )
	{
		m_speech.enabled = isActive;
		m_name.enabled = isActive;
		m_portrait.enabled = isActive;
		m_backGround.enabled = isActive;
	}
	
	private void AddNewCharIntoTalk( long cid )
	{
		DHCharacter pCharacter = FindCharaByCid( cid );
		if( pCharacter != null && m_RoundTalkCharList.Contains( pCharacter ) == false )
			m_RoundTalkCharList.Add( pCharacter );
	}
	
	public void BroadcastRoundCharEndTalk()
	{
		
		// Releases the shadow lock on each character gathered by AddNewCharIntoTalk, skipping
		// destroyed ones, then empties the list for the next dialog.
		for( int i = 0; i < m_RoundTalkCharList.Count; ++ i )
		{
			if( m_RoundTalkCharList[i] != null )
			{
				m_RoundTalkCharList[i].isShadowLockByBip01 = false;
			}
		}
		
		m_RoundTalkCharList.Clear();
	}

	private TypewriterEffect typeEffect
	{
		get
		{
			// Finds or adds the TypewriterEffect on the speech label; every access resets its
			// speed to 150 characters per second.
			if( m_TypeEffect == null )
			{
				m_TypeEffect = m_speech.gameObject.GetComponent< TypewriterEffect >();
				if( m_TypeEffect == null )
					m_TypeEffect = m_speech.gameObject.AddComponent< TypewriterEffect >();
			}
			m_TypeEffect.charsPerSecond = 150;
			return m_TypeEffect;
		}
	}
	
	public static void MakeCameraFoucus( int cid, float distance )
	{
		isMovecamera = true;
		
		DHMain.playerFunction.StartDelayMoveCameraBack(false);
		
		Vector3 vec = DHMain.playerFunction.transform.position;
		Transform pTrans = DHMain.playerFunction.transform;
		CheckNeedFoucusCharacter( cid, out vec, out pTrans );
		// The camera moves to the bone chosen by CheckNeedFoucusCharacter, and a positive distance
		// selects the true mode of moveCameraToTarget.
		if( distance > 0 )
			DHMain.playerFunction.moveCameraToTarget( pTrans, true, -1 );
		else
			DHMain.playerFunction.moveCameraToTarget( pTrans, false, -1 );
	}
	
	/// <summary>
	/// 查找需要镜头聚焦的对象
	/// </summary>
	/// <param name="cid">
	/// A <see cref="System.Int32"/>
	/// </param>
	/// <param name="pos">
	/// A <see cref="Vector3"/>
	/// </param>
	/// <param name="trans">
	/// A <see cref="Transform"/>
	/// </param>
	private static void CheckNeedFoucusCharacter( int cid, out Vector3 pos, out Transform trans )
	{
		// Defaults to the player. Another found character is focused on its main bone; a boss is
		// focused on its neck, then head, then main bone, whichever exists first.
		trans = DHMain.playerFunction.m_mainBone;
		pos = DHMain.playerFunction.transform.position;
		bool flag = false;
		
		if( cid != DHMain.playerFunction.cid && cid != 0 )
		{
			DHCharacter pTCharacter = FindCharaByCid( cid );
			if( pTCharacter != null && pTCharacter != DHMain.playerFunction )
			{
				if( pTCharacter.type == DH_CHAR_TYPE.kTypeBoss )
				{
					if( pTCharacter.m_neckBone != null )
						trans = pTCharacter.m_neckBone;
					else if( pTCharacter.m_headBone != null )
						trans = pTCharacter.m_headBone;
					else
						trans = pTCharacter.m_mainBone;
				}
				else
				{
					trans = pTCharacter.m_mainBone;
				}
				
				pos = pTCharacter.transform.position;
			}
			else
			{
				flag = true;
			}
		}
		else
		{
			flag = true;
		}
		
		if( flag )
		{
			trans = DHMain.playerFunction.m_mainBone;
			pos = DHMain.playerFunction.transform.position;
		}
	}

	private void MakeCharaDoAnimation( List<Cmd.Talk.Animation> animaList )
	{
		if( animaList != null && animaList.Count > 0 )
		{
			for( int i = 0; i < animaList.Count; ++ i )
			{
				DHCharacter pTCharacter = FindCharaByCid( animaList[i].cid );
				
				if( pTCharacter != null )
				{
					// 播放动作
					bool flag = true;
					string pAnimationName = animaList[i].id;
					if( string.IsNullOrEmpty( pAnimationName ) == false )
					{
						m_containAnimation = true;
						float fTime = 0;
						bool isLoop = false;
						// Type 1 loops and so does not request timed auto advance, type 2 also
						// switches the player's weapon mount, and other types play once.
						switch( animaList[i].type )
						{
						case 0:
							break;
						case 1:
							isLoop = true;
							flag = false;
							break;
						case 2:
							// 强制换成上武器的模式
							DHMain.playerFunction.switchWeaponMountPoint( true );
							break;
						case 3:
							break;
						case 4:
							break;
						default:
							break;
						}
						// fTime receives the animation length, and m_showNextTimeLimit keeps the
						// longest: a limit of 1 followed by lengths 2.5 and 1.2 leaves 2.5. A zero
						// length only restores 1 when the limit had dropped to 0.
						pTCharacter.PlayTaskAnimation( pAnimationName, isLoop, ref fTime );
						// 下一步操作恢复时间
						if( fTime > 0 && fTime > m_showNextTimeLimit )
							m_showNextTimeLimit = fTime;
						else if( fTime <= 0 && m_showNextTimeLimit <= 0 )
							m_showNextTimeLimit = 1;
						
						if( flag )
							m_isNeedAutoNextAtTask = flag;
					}
					
					// 设置影子
					pTCharacter.isShadowLockByBip01 = true;
				}
				else
				{
					// An unresolved character still holds the line for one second and
					// auto-advances it.
					m_containAnimation = true;
					m_isNeedAutoNextAtTask = true;
					m_showNextTimeLimit = 1;
				}
			}
		}
	}
	
	public static void ShowFilmMask( bool isActive )
	{
		// The static flag lets only the first show, and the first hide after it, reach DHFilmMask,
		// so its reference count gets one increment and one matching decrement.
		if( isActive )
		{
			if( isShowFilmMask == false )
			{
				DHUIRootSingleton.hideBattleUI( false );
				DHFilmMask.showMask();
				isShowFilmMask = true;
			}
		}
		else
		{
			if( isShowFilmMask == true )
			{
				DHUIRootSingleton.hideBattleUI(false);
				DHFilmMask.hideMask();
				isShowFilmMask = false;
			}
		}
	}
	
	public static bool IsShowFilmMask { get { return isShowFilmMask; } }

	/// <summary>
	/// 动作查找角色
	/// </summary>
	/// <param name="cid">
	/// A <see cref="System.Int64"/>
	/// </param>
	public static DHCharacter FindCharaByCid( long cid )
	{
		// cid 0 or the player's cid returns the player. In town only NPCs are searched. In battle,
		// cid at or below -100 and cid 999 map to the boss enemy, and other ids try NPCs, then
		// task objects, then enemies by id. Other scene types return null.
		if( cid != DHMain.playerFunction.cid && cid != 0 )
		{
			if( DHMain.currentSceneType == DHSceneType.eTown )
			{
				DHCharacter pNpc = DHNpcManager.getNPC( cid );
				if( pNpc != null )
				{
					return pNpc;
				}
			}
			
			else if( DHMain.currentSceneType == DHSceneType.eBattle )
			{
				DHCharacter pChar = null;
				
				if( cid <= -100 || cid == 999 )
				{
					pChar = BattleWindowMain.Self.FindEnemyByType( DH_CHAR_TYPE.kTypeBoss );
					if( pChar != null )
					{
						return pChar;
					}
					return null;
				}
				
				pChar = DHNpcManager.getNPC( cid );
				if( pChar != null )
				{
					return pChar;
				}
				else if( BattleWindowMain.Self != null )
				{
					GameObject pGo = BattleWindowMain.Self.GetTaskObjWithId( cid );
					if( pGo != null )
					{
						return pGo.GetComponent< DHCharacter >();
					}
					
					pChar = BattleWindowMain.Self.FindEnemyByID( cid );
					if( pChar != null )
					{
						return pChar;
					}
				}
			}
		}
		else
		{
			return DHMain.playerFunction;
		}

		return null;
	}

	void OnDestroy()
	{
		// Clears the static reference so the next openDialog instantiates a fresh panel.
		instance = null;
	}
}
