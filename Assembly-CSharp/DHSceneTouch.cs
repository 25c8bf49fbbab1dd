/*
 * Turns touches, mouse presses and game-controller input into player movement, combat actions and
 * window button presses. UI press and drag events feed the on-screen joystick and, in move mode,
 * touchCheck. touchCheck keeps m_startMove set while a finger or the mouse is down, and on release
 * raycasts once to walk to a floor point or start talk navigation to an NPC. While the press is
 * held, Update repeats the floor raycast every m_touchInterval seconds. Update also polls the
 * controller through CheckContrllor, and OnLevelWasLoaded resets per-scene state for the single
 * instance exposed through Self.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;
using DHScripts;

/// <summary>
/// Several controller buttons share a code with another role: Confirm and Attack are both button 2,
/// Cancel and Skill1 are both button 3, and Confirm2 and Skill2 are both button 1. CheckContrllor
/// returns early while a window is open, so a confirm press there does not also attack.
/// </summary>
public class DHSceneTouch : MonoBehaviour
{
	private const string ButtonKeyCodeAttack = "joystick button 2";
	private const string ButtonKeyCodeSkill1 = "joystick button 3";
	private const string ButtonKeyCodeSkill2 = "joystick button 1";
	private const string ButtonKeyCodeSkill3 = "joystick button 0";
	private const string ButtonKeyCodeSkill4 = "joystick button 7";
	private const string ButtonKeyCodeHook = "joystick button 5";
	private const string ButtonKeyCodeRecover = "joystick button 6";
	private const string ButtonKeyCodeNavi = "joystick button 4";
	private const string ButtonKeyCodeBack = "joystick button 11";
	private const string ButtonKeyCodeConfirm = "joystick button 2";
	private const string ButtonKeyCodeCancel = "joystick button 3";
	private const string ButtonKeyCodeConfirm2 = "joystick button 1";
	/// <summary>
	/// The four direction codes are null, so GetButton skips them and ProcessDirKeyCode reacts only
	/// to the Horizontal and Vertical axes.
	/// </summary>
	private const string ButtonKeyCodeUp = null;
	private const string ButtonKeyCodeDown = null;
	private const string ButtonKeyCodeLeft = null;
	private const string ButtonKeyCodeRight = null;

	/// <summary>
	/// These are world-unit dead zones on x and z. A target within 0.6 on x and within 2.0 on z of
	/// the player does not start a move.
	/// </summary>
	public float m_touchToMoveThdX = 0.6f;
	public float m_touchToMoveThdY = 2.0f;
	/// <summary>
	/// This is the number of seconds between repeated floor raycasts in Update while a touch is
	/// held.
	/// </summary>
	public float m_touchInterval = 0.1f;

	private static DHSceneTouch mSelf = null;

	private bool m_startMove = false;
	private float m_touchIntervelCountdown = 0f;
	private float m_DefaultZ = 100.0f;
	public float DefaultZ
	{
		get
		{
			return this.m_DefaultZ;
		}
	}

	void OnLevelWasLoaded(int level)
	{
		// The camera, joystick and pending talk button all belong to the old scene, so they are
		// reset or re-read here before the first input of the new scene is handled.
		DHMain.m_timerManager.StopAllTimerByTarget(this);

		m_startMove = false;
		m_touchIntervelCountdown = 0;

		joyEnable = false;
		if (joystick != null)
		{
			joystick.Init();
			joystick.Refresh(false);
		}

		// 如果没有设置箭头预设，需要关掉移动点
		if (m_movePointer == null)
		{
			SetMovePointerVisual(false);
		}

		mainCamera = DHMain.mainCamera;

		taklBtn = null;

		// The touch surface is pushed back to DefaultZ on the z axis and keeps its x and y.
		this.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, DefaultZ);

		DHMain.m_battleBtnEnable = true;
	}

	public DHJoystick joystick = null;
	/// <summary>
	/// In joystick mode with a joystick present, touches only drive the joystick. touchCheck runs
	/// only in move mode, and any other mode does nothing here.
	/// </summary>
	public void processTouch()
	{
		if (DHMain.ControlMode == DH_CONTROL_MODE.DH_CONTROL_JOYSTICK_MODE &&
			joystick != null)
		{
			return;
		} else if (DHMain.ControlMode == DH_CONTROL_MODE.DH_CONTROL_MOVE_MODE)
		{
			touchCheck();
		}
	}

	private bool m_stopper = false;

	private GameObject m_movePointer = null;

	void touchCheck()
	{
		if (mainCamera == null)
		{
			return;
		}

		// The finger-0 loop below runs after the mouse check, so a finger-0 touch overrides the
		// mouse result for this frame.
		if (Input.GetMouseButton(0))
		{
			m_startMove = true;
			// Resetting the countdown to zero makes Update raycast on its next frame instead of
			// waiting a full interval.
			m_touchIntervelCountdown = 0f;
		}
		else
		{
			m_startMove = false;
		}

		for (int i = 0; i < Input.touchCount; ++i)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.fingerId == 0)
			{
				bool bDown = (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved);
				if (bDown)
				{
					m_startMove = true;
					m_touchIntervelCountdown = 0f;
				}
				else
				{
					m_startMove = false;
				}
			}
		}

		// This block runs only once the press has ended, so a tap or release acts as a single move
		// or talk command.
		if (!m_startMove)
		{
			Ray ray = mainCamera.ScreenPointToRay(UICamera.lastTouchPosition);
			RaycastHit[] hits = Physics.RaycastAll(ray, 1000);
			if (hits != null)
			{
				int idx = 0;
				float minDist = 1000f;
				for (int i = 0; i < hits.Length; ++i)
				{
					if (hits[i].distance < minDist)
					{
						// Only hits tagged "npc" or "floor" can be selected here, so idx stays 0 when none
						// qualify; the tag checks below then act on the first raycast hit,
						// whatever it is.
						if (hits[i].transform.tag == "fence" || hits[i].transform.tag.Contains("HitBox") ||
							(hits[i].transform.tag != "npc" && hits[i].transform.tag != "floor"))
						{
							continue;
						}
						idx = i;
						minDist = hits[i].distance;
					}
				}

				if (idx < hits.Length)
				{
					Transform trans = hits[idx].transform;
					if (trans.tag == "floor")
					{
						DHMain.playerFunction.IsTaskNavi = false;

						Vector3 posWorld = hits[idx].point;
						if (DHMain.currentScene != null)
						{
							// The target is clamped to the scene rectangle. For example, a hit at
							// z = 12 with m_sceneLimitMaxZ = 10 moves the target to z = 10.
							if (posWorld.z < DHMain.currentScene.m_sceneLimitMinZ)
							{
								posWorld.z = DHMain.currentScene.m_sceneLimitMinZ;
							}
							else if (posWorld.z > DHMain.currentScene.m_sceneLimitMaxZ)
							{
								posWorld.z = DHMain.currentScene.m_sceneLimitMaxZ;
							}

							if (posWorld.x < DHMain.currentScene.m_sceneLimitMinX)
							{
								posWorld.x = DHMain.currentScene.m_sceneLimitMinX;
							}
							else if(posWorld.x > DHMain.currentScene.m_sceneLimitMaxX)
							{
								posWorld.x = DHMain.currentScene.m_sceneLimitMaxX;
							}
						}

						DHPlayer player = DHMain.playerFunction;
						if(player != null && DHMain.m_battleBtnEnable)
						{
							// A move starts only when the target lies outside the dead zone. With
							// the player at x = 0, a target at x = 0.5 and z within 2 is ignored,
							// while a target at x = 0.7 starts a move.
							if (player.T_transform.position.x - posWorld.x > m_touchToMoveThdX ||
								player.T_transform.position.z - posWorld.z > m_touchToMoveThdY ||
								player.T_transform.position.x - posWorld.x < -m_touchToMoveThdX ||
								player.T_transform.position.z - posWorld.z < -m_touchToMoveThdY)
							{
								if (DHMain.currentSceneType == DHSceneType.eBattle)
								{
									player.moveToPosition(posWorld, true);
								}
								else
								{
									player.moveToPosition(posWorld, false);
								}

								if (m_movePointer != null)
								{
									m_movePointer.transform.position = new Vector3(posWorld.x, 0f, posWorld.z);
									m_movePointer.SetActive(true);
								}
							}
						}
					}
					else if (trans.tag == "npc")
					{
						m_startMove = false;

						DHNpc npc = trans.gameObject.GetComponent<DHNpc>();
						// A -1 cid is passed when the tagged object has no DHNpc component.
						long cid = (npc != null ? npc.cid : -1);
						DHMain.playerFunction.startTalkNavi(cid, trans.position);
					}
				}
			}
		}
	}

	void stopperDeactive()
	{
	}

	// 控制器按键相关功能
	void CheckContrllor()
	{
		if (!DHMain.m_haveJoystick)
		{
			return;
		}

		// Controller input is ignored entirely while a waiting or popup window is open, or while
		// the bag is shown in any window other than HALL, none or battle.
		if (DHUtils.mStaHalfWaitingWindow != null || DHUtils.mStaPopupWindow != null ||
			HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.HALL && HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.E_BAG_NONE &&
			HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.E_BAG_BATTLE)
			return;

		// These windows are checked in priority order: query window, then reborn window, then
		// dialog panel. Each one takes the frame's input and returns, so movement and attacks stay
		// blocked while it is shown.
		if (DHUtils.mStaQueryWindowControl != null)
		{
			if (GetButtonUp(ButtonKeyCodeConfirm))
			{
				DHUtils.mStaQueryWindowControl.triggerBtn1();
			}
			else if (GetButtonUp(ButtonKeyCodeCancel))
			{
				DHUtils.mStaQueryWindowControl.triggerBtnCancle();
			}
			else if (GetButtonUp(ButtonKeyCodeConfirm2))
			{
				DHUtils.mStaQueryWindowControl.triggerBtn2();
			}
			return;
		}

		if(BattleWindowMain.Self != null && BattleWindowMain.Self.m_rebornWindow != null)
		{
			if (GetButtonUp(ButtonKeyCodeConfirm))
			{
				BattleWindowMain.Self.m_rebornWindow.BtnReborn();
			}
			else if (GetButtonUp(ButtonKeyCodeCancel))
			{
				BattleWindowMain.Self.m_rebornWindow.BtnBack();
			}
			return;
		}

		if (DHDialogPanel.isShow)
			return;

		ProcessDirKeyCode();

		ProcessAttackKeyCode();
	}

	void ProcessDirKeyCode()
	{
		if (joystick == null)
			return;

		// The stick is emulated by feeding the joystick a fake touch position. Right is
		// defaultPos.x + 100 and left is x = 0; up is defaultPos.y + 100 and down is y = 0.
		Vector2 defaultPos = joystick.DefaultPosition();
		Vector2 dirPos = defaultPos;
		if (Input.GetAxis("Horizontal") > 0.1f ||
		    !string.IsNullOrEmpty(ButtonKeyCodeRight) && GetButton(ButtonKeyCodeRight))
			dirPos.x = defaultPos.x + 100;
		else if (Input.GetAxis("Horizontal") < -0.1f ||
		         !string.IsNullOrEmpty(ButtonKeyCodeLeft) && GetButton(ButtonKeyCodeLeft))
			dirPos.x = 0;

		if (Input.GetAxis("Vertical") < -0.1f ||
			!string.IsNullOrEmpty(ButtonKeyCodeDown) && GetButton(ButtonKeyCodeDown))
			dirPos.y = 0;
		else if (Input.GetAxis("Vertical") > 0.1f ||
		         !string.IsNullOrEmpty(ButtonKeyCodeUp) && GetButton(ButtonKeyCodeUp))
			dirPos.y = defaultPos.y + 100;

		// The fake touch is kept on the left half of the screen and within its height. For
		// example, with defaultPos (150,150), right on an 800-wide screen gives (250,150), while
		// on a 400-wide screen it is clamped to (200,150).
		dirPos.x = Mathf.Min(dirPos.x, Screen.width / 2);
		dirPos.y = Mathf.Min(dirPos.y, Screen.height);
		// Axes at rest give back the default position. That releases any fake touch still held, so
		// a penUp is sent only once per press.
		if (dirPos == defaultPos)
		{
			if (m_keyEnable)
			{
				joystick.TouchMessageHandler(dirPos, DHJoystick.DHTouchEvent.penUp);
				m_keyEnable = false;
			}
		}
		else
		{
			// 线下手动挂机
			if (DHBattleHookBtn.isRunning())
				Messenger.Broadcast<bool>("DELEGATE_NAME_CUSTOM_ACTIVE_AI", false);

			// m_keyEnable and m_keyOldPos are static, so this press state is shared by every
			// instance. It makes a new direction send penDown first and then penMove only when the
			// position changes.
			if (!m_keyEnable)
			{
				m_keyEnable = true;
				m_keyOldPos = dirPos;
				joystick.TouchMessageHandler(dirPos, DHJoystick.DHTouchEvent.penDown);
			}
			else
			{
				if (dirPos != m_keyOldPos)
				{
					m_keyOldPos = dirPos;
					joystick.TouchMessageHandler(dirPos, DHJoystick.DHTouchEvent.penMove);
				}
			}
		}
	}

	bool GetButtonDown(string buttonName)
	{
		return GetButton(buttonName, 1);
	}

	bool GetButtonUp(string buttonName)
	{
		return GetButton(buttonName, 2);
	}

	/// <summary>
	/// state 0 reads the button as held, 1 as just pressed and 2 as just released. A null or empty
	/// name, or any other state, returns false.
	/// </summary>
	bool GetButton(string buttonName, int state = 0)
	{
		if (!string.IsNullOrEmpty(buttonName))
		{
			if (state == 0)
				return Input.GetButton(buttonName);
			else if (state == 1)
				return Input.GetButtonDown(buttonName);
			else if (state == 2)
				return Input.GetButtonUp(buttonName);
		}
		return false;
	}

	void ProcessAttackKeyCode()
	{
		// Navi works in every scene type. Pressing it stops an active task navigation, or
		// otherwise starts navigation to the main task.
		if (GetButtonUp(ButtonKeyCodeNavi))
		{
			if (DHMain.playerFunction.IsTaskNavi)
			{
				DHMain.playerFunction.StopMoveByJoystick();
				DHMain.playerFunction.IsTaskNavi = false;
			}
			else
			{
				DHMain.playerFunction.startTaskNavi(DHTaskManager.DHTaskKind.eMainTask);
			}
		}

		if (DHMain.currentSceneType != DHSceneType.eBattle)
		{
			return;
		}

		// The sign of the joystick's x direction overrides the player's current facing. A zero x
		// keeps IsReverse as it is.
		bool isReverse = DHMain.playerFunction.IsReverse;
		if(joystick != null)
		{
			Vector2 direction = joystick.Direction;
			if(direction.x < 0)
			{
				isReverse = true;
			}
			else if(direction.x > 0)
			{
				isReverse = false;
			}
		}

		// Because this is an else-if chain, at most one of skill, attack or hook fires per frame,
		// and a newly pressed skill wins over a held attack. RunAttack is called on every frame
		// the attack button is held, and cancelNextAttack is called on release.
		if (GetButtonDown(ButtonKeyCodeSkill1))
		{
			DHMain.playerFunction.RunSkill(0, isReverse);
		}
		else if (GetButtonDown(ButtonKeyCodeSkill2))
		{
			DHMain.playerFunction.RunSkill(1, isReverse);
		}
		else if (GetButtonDown(ButtonKeyCodeSkill3))
		{
			DHMain.playerFunction.RunSkill(2, isReverse);
		}
		else if (GetButtonDown(ButtonKeyCodeSkill4))
		{
			DHMain.playerFunction.RunSkill(3, isReverse);
		}
		else if (GetButton(ButtonKeyCodeAttack))
		{
			DHMain.playerFunction.RunAttack(isReverse);
		}
		else if (GetButtonUp(ButtonKeyCodeAttack))
		{
			DHMain.playerFunction.cancelNextAttack();
		}
		else if (GetButtonUp(ButtonKeyCodeHook))
		{
			if (DHBattleHookBtn.isRunning())
				Messenger.Broadcast<bool>("DELEGATE_NAME_CUSTOM_ACTIVE_AI", false);
			else
				Messenger.Broadcast<bool>("DELEGATE_NAME_CUSTOM_ACTIVE_AI", true);
		}

		// Back and Recover are checked outside the chain, so they can fire in the same frame as a
		// skill or attack.
		if (GetButtonUp(ButtonKeyCodeBack) && DHBackToTown.Self != null)
		{
			DHBackToTown.Self.OnClick();
		}

		if (GetButtonUp(ButtonKeyCodeRecover) && DHBattleUIPotionBtn.Self != null)
		{
			DHBattleUIPotionBtn.Self.OnPress(true);
		}
	}

	void Update()
	{
		CheckContrllor();

		if (mainCamera == null)
		{
			return;
		}

		if (DHMain.ControlMode == DH_CONTROL_MODE.DH_CONTROL_JOYSTICK_MODE)
		{
			return;
		}
		
		// The countdown throttles re-targeting while dragging. With m_touchInterval at 0.1, a held
		// touch re-issues a move at most about ten times a second.
		m_touchIntervelCountdown -= Time.deltaTime;
		if (m_startMove && m_touchIntervelCountdown <= 0)
		{
			Vector3 posWorld = Vector3.zero;
			Ray ray = mainCamera.ScreenPointToRay(UICamera.lastTouchPosition);
			RaycastHit[] hits = Physics.RaycastAll(ray, 1000);
			int idx = 0;
			// The first floor hit in the array's order is taken, without comparing distances. idx
			// equals hits.Length when no floor is hit.
			for (idx = 0; idx < hits.Length; ++idx)
			{
				if (hits[idx].transform.tag == "floor")
				{
					break;
				}
			}

			if (idx < hits.Length)
			{
				posWorld = hits[idx].point;
				DHPlayer player = DHMain.playerFunction;
				if (player != null && DHMain.m_battleBtnEnable)
				{
					if (player.T_transform.position.x - posWorld.x > m_touchToMoveThdX ||
						player.T_transform.position.z - posWorld.z > m_touchToMoveThdY ||
						player.T_transform.position.x - posWorld.x < -m_touchToMoveThdX ||
						player.T_transform.position.z - posWorld.z < -m_touchToMoveThdY)
					{
						if (DHMain.currentSceneType == DHSceneType.eBattle)
						{
							player.moveToPosition(posWorld, true);
						}
						else
						{
							player.moveToPosition(posWorld, false);
						}

						// During drag-steering the move pointer is hidden; it is shown only on a
						// release handled by touchCheck.
						SetMovePointerVisual(false);
					}
				}
			}

			m_touchIntervelCountdown = m_touchInterval;
		}
	}

	/// <summary>
	/// Returns true when this press or release was consumed by a talk button, so OnPress then skips
	/// the joystick. Only joystick mode is handled; other modes return false.
	/// </summary>
	bool checkTalkButton(bool pressed)
	{
		if (DHMain.ControlMode != DH_CONTROL_MODE.DH_CONTROL_JOYSTICK_MODE)
		{
			return false;
		}

		if (mainCamera == null)
		{
			return false;
		}

		bool processTalkBtn = false;
		Ray ray = mainCamera.ScreenPointToRay(UICamera.lastTouchPosition);

		GameObject onObject = null;
		RaycastHit[] hits = Physics.RaycastAll(ray, 1000);
		if (hits != null)
		{
			for (int i = 0; i < hits.Length; ++i)
			{
				// When several hits are tagged talkBtn, the last one in the array is kept.
				if (hits[i].transform.tag == "talkBtn")
				{
					onObject = hits[i].transform.gameObject;
				}
			}
		}

		if (pressed)
		{
			taklBtn = onObject;
			if (taklBtn != null)
			{
				Debug.Log("checkTalkButton pressed!");
				DHBattleMainPanel.ChatBtnPressed();

				processTalkBtn = true;
			}
		}
		else if (taklBtn != null)
		{
			// Releasing over the same talk button that was pressed counts as a click,
			// ChatBtnClicked(true). Releasing anywhere else cancels it with ChatBtnClicked(false)
			// and returns false, so that release still reaches the joystick.
			if (taklBtn == onObject)
			{
				taklBtn = null;
				Debug.Log("checkTalkButton released!");
				DHBattleMainPanel.ChatBtnClicked(true);

				processTalkBtn = true;
			}
			else
			{
				taklBtn = null;

				DHBattleMainPanel.ChatBtnClicked(false);
			}
		}

		return processTalkBtn;
	}

	void OnDrag()
	{
		if (!this.enabled)
		{
			return;
		}

		Vector2 pos = Vector2.zero;
		if (UICamera.currentTouch != null)
		{
			pos = UICamera.currentTouch.pos;
		}

		if (joystick != null)
		{
			joystick.TouchMessageHandler(pos, DHJoystick.DHTouchEvent.penMove);
		}

		processTouch();
	}

	void OnPress(bool pressed)
	{
		if (!this.enabled)
		{
			return;
		}

		if (!checkTalkButton(pressed))
		{
			Vector2 pos = Vector2.zero;
			if (UICamera.currentTouch != null)
			{
				pos = UICamera.currentTouch.pos;
			}

			if (pressed)
			{
				if (joystick != null)
				{
					joystick.TouchMessageHandler(pos, DHJoystick.DHTouchEvent.penDown);
				}
			}
			else if (joystick != null)
			{
				joystick.TouchMessageHandler(pos, DHJoystick.DHTouchEvent.penUp);
			}

			processTouch();
		}
	}

	private bool joyEnable = false;
	private static bool m_keyEnable = false;
	private static Vector2 m_keyOldPos = Vector2.zero;

	public Camera uiCamera = null;
	public UIRoot mRoot = null;

	public void SetMovePointerVisual(bool val)
	{
		if (m_movePointer != null)
		{
			m_movePointer.SetActive(val);
		}
	}

	void Awake()
	{
		if (m_movePointer == null)
		{
			SetMovePointerVisual(false);
		}

		// The surface is scaled to cover the UI camera's screen in UI units. For example, a
		// 1920x1080 pixel rect with activeHeight 720 gives a scale of 0.667 and a size of
		// 1280x720. uiCamera and mRoot must be assigned before Awake, because they are read here
		// without a null check.
		float width = uiCamera.pixelRect.width;
		float height = uiCamera.pixelRect.height;
		float pixelSizeAdjustment = (float)mRoot.pixelSizeAdjustment;
		if (pixelSizeAdjustment != 1.0f && height > 1)
		{
			float scale = mRoot.activeHeight / height;
			width *= scale;
			height *= scale;
		}
		gameObject.transform.localScale = new Vector3(width, height, 1);

		// Self returns this instance until OnDestroy clears it.
		mSelf = this;
	}

	void OnDestroy()
	{
		if (m_movePointer != null)
		{
			Destroy(m_movePointer);
		}
		// Timers are stopped here so none fire against this destroyed instance.
		DHMain.m_timerManager.StopAllTimerByTarget(this);
		mSelf = null;
	}

	public static DHSceneTouch Self
	{
		get
		{
			return mSelf;
		}
	}

	private Camera mainCamera = null;
	private GameObject taklBtn = null;
}
