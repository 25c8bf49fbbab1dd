/*
 * Runs an NPC character. It loads talk lines from an encrypted XML config that all NPCs share,
 * shows or removes a mission marker above its head when task messages arrive, and each frame
 * checks the squared distance to the player. That check drives the touch-enter and touch-exit
 * broadcasts and finishes task navigation. Assigning Master turns the NPC into a follower: a
 * coroutine every 0.7 seconds either attacks the nearest enemy or walks to a random point near the
 * master, kept inside the scene bounds. Whether there is a master also decides what death does:
 * open the dead-talk dialog and reborn window, or destroy the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DHScripts;


public class DHNpc : DHCharacter
{
	/// <summary>
	/// This holds a squared length because it is compared with sqrMagnitude. When a controller
	/// exists, Init replaces it with (radius + center.z + 1) squared; for example, radius 0.5 and
	/// center.z 0 give 1.5² = 2.25.
	/// </summary>
	float DISTANCE_TOUCH_PLAYER = 2.25f;													// 接触Player距离
	Cmd.PNPC curNpcInfo;																	// 从Server来的npc自己的信息

	List<FuncBtnType> mFunctions = new List<FuncBtnType>();								// npc的功能列表

	Cmd.PNPC.SellItem m_sellItems;     

	public Cmd.MissionInfo curNpcMission;													// npc上携带的任务信息
	public DHTaskManager.DHTaskProcess curTaskProcess;										// npc上携带的任务状态
	GameObject curNewTipObject;																// npc头上的任务标志物体

	public DHScripts.FuncBtnType mNpcType;

	private static TBXML m_NPCTalkConfig = null;
	
	/// <summary>
	/// This is the previous frame's touch result. CheckingTouchPlayer compares it with the new one
	/// to tell entering, staying and leaving apart.
	/// </summary>
	bool m_IsTouchPlayer;
	public DHCharacter Master															// authorized master
	{
		get {return m_master;}
		// A new master removes any marker, starts following, and broadcasts a touch exit so the
		// NPC stops counting as touched. It also creates the hit effect once, using the low
		// variant at quality level 2 or below. A null master destroys that effect.
		set
		{
			m_master = value;
			if (curNewTipObject != null) {
				removeNewMissionTip();
			}
			if (m_master != null)
			{
				// This is the margin kept from the scene bounds in followMaster; 0.5 is used when
				// the master has no controller.
				m_masterRad = 0.5f;
				if (m_master.Controller != null)
				{
					m_masterRad = m_master.Controller.radius;
				}
				// followCheck loops only while Master is non-null, so clearing Master ends it at
				// its next loop check.
				StartCoroutine(followCheck());
				
				Messenger.Broadcast("DelegateExitTouchNpc", (DHCharacter)this);

				if (m_damegeEffect == null)
				{
					if (DHMain.qualityLevel > 2)
					{
						m_damegeEffect = ((GameObject)GameObject.Instantiate(Resources.Load( "effect/universally/hit/hit_tongyong/hit_tongyong_effect" )) );
					}
					else
					{
						m_damegeEffect = ((GameObject)GameObject.Instantiate(Resources.Load( "effect/universally/hit/hit_tongyong/hit_tongyong_effect_low" )) );
					}
					
					if (m_damegeEffect != null)
					{
						// The prefab's rotation is stored before the effect is reparented and
						// hidden.
						m_damegaEffctAngle = m_damegeEffect.transform.localEulerAngles;
						m_damegeEffect.transform.parent = DHMain.m_mainObject.transform;
						m_damegeEffect.SetActive(false);
					}
				}
			}
			else
			{
				if (m_damegeEffect != null)
				{
					Object.Destroy(m_damegeEffect);
				}
			}
		}
	}
	public List<Cmd.Talk> DeadTalk
	{
		get { return m_DeadTalk; }
		set { m_DeadTalk = value; }
	}
	public void AddFunctions(List<int> funcIdAttr)
	{
		if(funcIdAttr == null || funcIdAttr.Count == 0)
		{
			return;	
		}
		foreach(int attr in funcIdAttr)
		{
			// Only ids 1 to 37 are registered with the battle panel buttons. Every id, zero and
			// negatives included, still goes into mFunctions for hasFunction.
			if(attr > 0 && attr < 38)
			{
				DHBattleMainPanel.instance.SetNpcToFuncBtn(this ,attr);
			}
			mFunctions.Add((DHScripts.FuncBtnType)attr);
		}
	}

	public DHNpc( )
	{
		// Every NPC starts in the player camp.
		camp = DHScripts.DH_CHAR_CAMP.kCampPlayer;
		type = DH_CHAR_TYPE.kTypeNPC;	
	}
	
	public override void OnEnable()
	{
		base.OnEnable();
		
		// Each listener added here is removed in OnDisable, so only enabled NPCs react to task and
		// talk messages.
		Messenger.AddListener<DHTaskManager.DHTaskKind>("DelegateUpadteTask", updateTask);
		Messenger.MarkAsPermanent("DelegateUpadteTask");

		Messenger.AddListener<int, DHTaskManager.DHTaskProcess>("DelegateFinishTask", finishTask);
		Messenger.MarkAsPermanent("DelegateFinishTask");

		Messenger.AddListener<Vector3>("DELEGATE_NAME_TASK_TALK_BEGIN", TurnFaceToEnemyTalk);
		Messenger.MarkAsPermanent("DELEGATE_NAME_TASK_TALK_BEGIN");


		// Seeding the last position makes Update's first stall check compare against the spawn
		// spot instead of the origin.
		m_lastPosition = T_transform.position;
	}
	void updateTask(DHTaskManager.DHTaskKind pKind)
	{
		// A null task, a task for another cid, or a task for another scene leaves this NPC's state
		// unchanged.
		Cmd.MissionInfo info = DHTaskManager.getTask(pKind);
		if(info != null)
		{
			if(info.cid == cid && info.targetScene == DHMain.m_currentSceneInfo.sceneId)
			{
				curTaskProcess = DHTaskManager.DHTaskProcess.New;
				curNpcMission = info;
				showNewMissionTip();
			}
		}
	}
	void finishTask(int pTid, DHTaskManager.DHTaskProcess pState)
	{
		// Other task ids are ignored. Done drops the carried mission; any other state becomes
		// Processing and keeps it. In both cases the marker is removed.
		if(curNpcMission != null && curNpcMission.id == pTid)
		{
			if(pState == DHTaskManager.DHTaskProcess.Done)
			{
				curTaskProcess = DHTaskManager.DHTaskProcess.Done;
				curNpcMission = null;
			}
			else
			{
				curTaskProcess = DHTaskManager.DHTaskProcess.Processing;
			}
			removeNewMissionTip();
		}
	}
	void showNewMissionTip()
	{
		// Followers and task-special NPCs never get a marker. An old marker is destroyed first so
		// that only one exists.
		if(Master)
		{
			return;
		}
		if(IsTaskSpec)
		{
			return;
		}
		if(curNewTipObject != null)
		{
			GameObject.Destroy(curNewTipObject);
		}
		curNewTipObject = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Character/NewMissionTip"));
		curNewTipObject.transform.parent = DHMain.m_mainObject.transform;
		UISprite icon = curNewTipObject.transform.GetComponentInChildren<UISprite>();
		if(icon != null)
		{
			if(DHTaskManager.isMainTaskNPC(cid))
			{
				icon.spriteName = "mission_notice_big";
			}
			else
			{
				icon.spriteName = "mission_notice_big_branch";
			}
		}
		curNewTipObject.transform.localScale = new Vector3(0.003125f,0.003125f,0.003125f);
		Vector3 offset = new Vector3(0f, 2.3f, 0f);
		// The marker starts 2.3 units up; Update then keeps it at 2.6.
		curNewTipObject.transform.position = T_transform.position + offset;
		
		// Marker radar points use the negated cid; for example, cid 12 gives -12. The NPC's own
		// radar entry is removed while the marker shows and is re-added by removeNewMissionTip.
		Messenger.Broadcast("AddRadarPoint2", cid * -1, DHRadarMap.DHRadarPoint.PointType.NewMission);
		Messenger.Broadcast("UpdateRadarPoint", cid * -1, T_transform.position);
		
		removeFromRadarMap();
	}
	void removeNewMissionTip()
	{
		// When no marker exists, nothing happens, so the radar entry is only restored after a
		// marker was actually shown.
		if(curNewTipObject != null)
		{
			Messenger.Broadcast("RemoveRadarPoint", cid * -1);
			
			GameObject.Destroy(curNewTipObject);
			addToRadarMap();
		}
	}
	public override void OnDisable()
	{
		base.OnDisable();
		Messenger.RemoveListener<DHTaskManager.DHTaskKind>("DelegateUpadteTask", updateTask);
		Messenger.RemoveListener<int, DHTaskManager.DHTaskProcess>("DelegateFinishTask", finishTask);

		Messenger.RemoveListener<Vector3>("DELEGATE_NAME_TASK_TALK_BEGIN", TurnFaceToEnemyTalk);
		
		removeNewMissionTip();
	}
	public override void ColliderBoxInit()
	{
		base.ColliderBoxInit();
		if(m_beHitBox != null)
		{
			// The be-hit collider made by the base set-up gets its own tag for NPCs.
			m_beHitBox.tag = "npcBeHitBox";
		}
	}

	// An NPC's set-up when it is made, and at its first frame, after its maker's settings, NPCTalk's talk unless the server gave one.
	void Awake()
	{
		Init();
	}

	void Start()
	{
		PostInit();
	}

	public override void Init()
	{
		base.Init();

		m_teamId = 0;
		
		// At spawn the NPC faces 180 degrees around Y.
		T_transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		if (controller != null)
		{
			DISTANCE_TOUCH_PLAYER = controller.radius + controller.center.z + 1;
			DISTANCE_TOUCH_PLAYER *= DISTANCE_TOUCH_PLAYER;
		}

		// The config is static and parsed once for all NPCs, preferring DHMacro.dataPath over
		// Application.dataPath. If decryption returns null, the field stays null, the next Init
		// tries again, and PostInit skips XML talk.
		if (m_NPCTalkConfig == null)
		{
			string buildinXmlFile = DHMacro.dataPath + "/XML/NPCTalk.rc2";
			
			if (!System.IO.File.Exists(buildinXmlFile))
			{
				buildinXmlFile = Application.dataPath + "/XML/NPCTalk.rc2";
			}
			
			string text = DHXML.DecryptRC2(buildinXmlFile);
			if (text != null)
            {
                m_NPCTalkConfig = new TBXML(text);
            }
		}
	}

	public override void PostInit()
	{
		base.PostInit();
		if (m_NPCTalkConfig != null && m_talk == null)
		{
			// The loop walks sibling talk elements until the first one whose cid matches, builds
			// one Talk per speech child, then stops. An element with another name ends either
			// scan.
			for (TBXML.TBXMLElement ele = m_NPCTalkConfig.childElement("talk", m_NPCTalkConfig.GetRootXMLElement()); ele != null && m_NPCTalkConfig.elementName(ele) == "talk"; ele = ele.nextSibling)
			{
				if (cid.ToString().Equals(DHXML.GetValueWithString(m_NPCTalkConfig, ele, "cid")))
				{
					m_talk = new List<Cmd.Talk>();

					for (TBXML.TBXMLElement ele_talk = m_NPCTalkConfig.childElement("speech", ele); ele_talk != null && m_NPCTalkConfig.elementName(ele_talk) == "speech"; ele_talk = ele_talk.nextSibling)
					{
						Cmd.Talk talk = new Cmd.Talk();

						long talkCid = 0;

						string talkCidStr = DHXML.GetValueWithString(m_NPCTalkConfig, ele_talk, "talkcid");

						// When talkcid is missing or not numeric, the NPC itself speaks.
						if (!long.TryParse(talkCidStr, out talkCid))
						{
							talkCid = cid;
						}

						talk.cid = talkCid;

						string headPhotoStr = DHXML.GetValueWithString(m_NPCTalkConfig, ele_talk, "headphoto");

						int headPhoto = 0;

						if (!int.TryParse(headPhotoStr, out headPhoto))
						{
							// The default portrait is speaker cid times 100 plus 1; for example,
							// cid 25 gives 2501.
							headPhoto = (int)talkCid * 100 + 1;
						}

						talk.headPhoto = headPhoto;

						// A talkcid of 0 means the player speaks. A missing portrait was already
						// derived from 0 and is 1 before the cid becomes the player's.
						if (talkCid == 0)
						{
							talk.cid = DHMain.playerFunction.cid;
						}

						string talkContent = DHXML.GetValueWithString(m_NPCTalkConfig, ele_talk, "content");

						talk.msg = talkContent;

						string name = DHXML.GetValueWithString(m_NPCTalkConfig, ele_talk, "name");

						// A null name falls back to this NPC's own name.
						if (name != null)
						{
							talk.name = name;
						}
						else
						{
							talk.name = characterName;
						}

						m_talk.Add(talk);
					}
					
					break;
				}

			}
		}
	}
	
	public override void Updates ()
	{
		base.Updates ();
	}
	
	private void Update()
	{
		Updates();
		
		CheckingTouchPlayer();

		// The marker follows the NPC every frame.
		if (curNewTipObject != null)
		{
			Vector3 offset = new Vector3(0f, 2.6f, 0f);
			curNewTipObject.transform.position = T_transform.position + offset;
		}
		{
			// The threshold is 0.25·dt², so the check fires when the NPC moved under 0.5 units per
			// second while walking; for example, dt 0.02 gives 0.0001, meaning under 0.01 units.
			// Only the last position is flattened, so the current height still counts.
			if (checkIfMoveOver(T_transform.position, m_lastPosition, 0.25f * Time.deltaTime * Time.deltaTime) && state == DH_CHAR_STATE.kStateWalk)
			{
				StopMoveByJoystick();
			}
		}
		m_lastPosition = T_transform.position;
	}

	private void CheckingTouchPlayer()
	{
		// For followers, task-special NPCs, or when no player exists, m_IsTouchPlayer keeps its
		// last value.
		if (DHMain.playerFunction != null && Master == null && !IsTaskSpec)
		{
			bool prevIsTouchPlayer = m_IsTouchPlayer;
			m_IsTouchPlayer = CheckIfTouchPlayerEnter();
			
			if (!prevIsTouchPlayer && m_IsTouchPlayer)
			{
				// On entering range, a player task-navigating to this cid stops and runs the main
				// or branch step. The touch message is broadcast either way.
				if (DHMain.playerFunction.IsTaskNavi && DHMain.playerFunction.m_taskTargetCid == cid)
				{
					Messenger.Broadcast("DelegateTouchNpc", (DHCharacter)this);
					DHMain.playerFunction.IsTaskNavi = false;
					DHMain.playerFunction.moveToPositionFinish();
					{
						if (DHTaskManager.isMainTaskNPC(cid))
						{
							DHTaskManager.executeMainCurrentStep();
						}
						else
						{
							DHTaskManager.executeBranchCurrentStep();
						}
					}
				}
				else
				{
					Messenger.Broadcast("DelegateTouchNpc", (DHCharacter)this);
				}
			}
			else if (prevIsTouchPlayer && m_IsTouchPlayer)
			{
				// While the player stays in range, a task navigation started later is completed
				// too, without a second touch broadcast.
				if (DHMain.playerFunction.IsTaskNavi && DHMain.playerFunction.m_taskTargetCid == cid)
				{
					DHMain.playerFunction.IsTaskNavi = false;
					DHMain.playerFunction.moveToPositionFinish();
					{
						if (DHTaskManager.isMainTaskNPC(cid))
						{
							DHTaskManager.executeMainCurrentStep();
						}
						else
						{
							DHTaskManager.executeBranchCurrentStep();
						}
					}
				}
			}
			else if (prevIsTouchPlayer && !m_IsTouchPlayer)
			{
				Messenger.Broadcast("DelegateExitTouchNpc", (DHCharacter)this);
			}	
		}
	}
	
	private bool CheckIfTouchPlayerEnter()
	{
		
		if (DHMain.playerFunction == null)
		{
			return false;
		}
		// This is a squared 3D distance, so height differences also count.
		var dis = (DHMain.playerFunction.T_transform.position - T_transform.position).sqrMagnitude;
		
		if (dis <= DISTANCE_TOUCH_PLAYER)
		{
			return true;
		}
		
		return false;
	}
	
	public bool IsTouchPlayer
	{
		get { return m_IsTouchPlayer; }
	}

	public override void OnChat()
	{
		// The order matters. An NPC with a server item list in a battle scene opens the store even
		// if it carries tasks. Otherwise plain NPCs open a dialog and task NPCs run their current
		// step.
		if (curNpcInfo != null && curNpcInfo.itemArr != null && DHMain.currentSceneType == DHSceneType.eBattle)
		{
			Messenger.Broadcast<Cmd.PNPC>("OpenStoreWindow", curNpcInfo);
		}
		else if (!DHTaskManager.isMainTaskNPC(cid) && !DHTaskManager.isBranchTaskNPC(cid))
		{
			DHDialogPanel.openDialog(this);
		}
		else if (DHTaskManager.isMainTaskNPC(cid))
		{
			DHTaskManager.executeMainCurrentStep();
		}
		else
		{
			DHTaskManager.executeBranchCurrentStep();
		}
	}
	
	public Cmd.PNPC CurNpcInfo
	{
		get{ return curNpcInfo; }
		set
		{ 
			curNpcInfo = value;
			// The task check waits one frame, by which time createNpc has assigned cid after this
			// setter.
			StartCoroutine(delaySetting());
			isShowName = true;
		}
	}
	IEnumerator delaySetting()
	{
		yield return null;
		updateTask(DHTaskManager.DHTaskKind.eMainTask);
	}

    #region Check Valid
	public bool hasFunction(DHScripts.FuncBtnType type)
	{
		foreach(FuncBtnType attr in mFunctions)
		{
			if(attr == type)
			{
				return true;
			}
		}
		return false;
	}
	#endregion
	#region follow Check
	
	IEnumerator followCheck()
	{
		while(Master != null)
		{
			// Because the wait comes first, the first action happens 0.7 seconds after Master is
			// set.
			yield return new WaitForSeconds(0.7f);
			if(checkIfCanAttack())
			{
				doAttack();	
			}
			else
			{
				followMaster();
			}
		}
	}
	
	#endregion
	
    #region attack way
	
	DHCharacter EnemyScri
	{
		get{ return ai_EnemyScri; }
		set{ ai_EnemyScri = value;}
	}
	
	bool checkIfCanAttack()
	{
		if(BattleWindowMain.Self == null)
		{
			return false;
		}
		// No attack is possible within 2 seconds of the last one, or without a battle window.
		if(Time.realtimeSinceStartup - ai_AttackTime < ai_AttackTimeInterval)
		{
			return false;

		}
		BattleWindowMain.CharacterItem enemy = BattleWindowMain.Self.FindNearestEnemy(null, false);
		
		if(enemy != null && enemy.m_characterScr != null)
		{
			ai_EnemyScri = enemy.m_characterScr;
		}
		else
		{
			ai_EnemyScri = null;
		}
		
		// The NPC must be alive and the enemy not task-special. The enemy must lie within √20 ≈
		// 4.47 units and the player within √6 ≈ 2.45 units. ai_EnemyScri keeps the found enemy
		// even when this returns false.
		if(ai_EnemyScri != null && ai_EnemyScri.IsTaskSpec == false && PreDead == false && hp > 0)
		{
			var dis = (T_transform.position - ai_EnemyScri.T_transform.position).sqrMagnitude;
			var disPlayer = (T_transform.position - DHMain.playerFunction.T_transform.position).sqrMagnitude;
			if (dis <= 20.0f && disPlayer <= 6.0f)
			{
				return true;
			}
		}
		return false;
	}
	DHAction m_attackAct;
	DHAction attackAction
	{
		get {
			if(m_attackAct == null) {
				// The id is built as text and created once; for example, cid 12 gives "33" + "12"
				// + "3011" = 33123011.
				m_attackAct = DHAction.Create(this, int.Parse("33"+cid+"3011"));
			}
			return m_attackAct;
		}
	}
	void doAttack()
	{
		// The timestamp is set before the enemy check, so a skipped attack also restarts the
		// 2-second interval.
		ai_AttackTime = Time.realtimeSinceStartup;
		if(EnemyScri == null)
		{
			return;
		}
		wantToAttackTarget(EnemyScri.T_transform.position, attackAction, false);
	}
	#endregion

    #region Follow
	float m_masterRad = 0.5f;
	Vector3 m_lastPosition = Vector3.zero;
	
	bool checkIfMoveOver(Vector3 toPos, Vector3 fromPos, float thd = 0.25f)
	{
		// Only fromPos is flattened to y = 0. thd is a squared distance, so the default 0.25 means
		// 0.5 units.
		fromPos = new Vector3(fromPos.x, 0f, fromPos.z);
		if((toPos - fromPos).sqrMagnitude <= thd)
		{
			return true;
		}
		return false;
	}
	
	void followMaster()
	{
		if(DHMain.currentSceneType == DHSceneType.eBattle  && Master != null)
		{
			
			float diffX = Master.T_transform.position.x - T_transform.position.x;
			
			{
				// Threshold 4 is squared, so the NPC moves only when more than 2 units from the
				// master. When it is closer, it just turns toward the master along x.
				if(!checkIfMoveOver(T_transform.position, Master.T_transform.position, 4f))
				{
					float offY = Random.Range(-1.5f, 1.5f);
					float offX = Random.Range(1f, 1.5f);
					m_followOffset = new Vector3(offX, 0, offY);
					
					// The offset of 1 to 1.5 units along x and ±1.5 along z is added or subtracted
					// depending on IsReverse.
					m_followPoint = Master.IsReverse ? Master.T_transform.position + m_followOffset : Master.T_transform.position - m_followOffset;
					m_followPoint.x = m_followPoint.x > DHMain.playerFunction.ValidSceneBound.xMin + m_masterRad ? m_followPoint.x : DHMain.playerFunction.ValidSceneBound.xMin + m_masterRad;
					m_followPoint.x = m_followPoint.x < DHMain.playerFunction.ValidSceneBound.xMax - m_masterRad ? m_followPoint.x : DHMain.playerFunction.ValidSceneBound.xMax - m_masterRad;
					// The bound's y range limits world z, shrunk on each side by m_masterRad.
					m_followPoint.z = m_followPoint.z > DHMain.playerFunction.ValidSceneBound.yMin + m_masterRad ? m_followPoint.z : DHMain.playerFunction.ValidSceneBound.yMin + m_masterRad;
					m_followPoint.z = m_followPoint.z < DHMain.playerFunction.ValidSceneBound.yMax - m_masterRad ? m_followPoint.z : DHMain.playerFunction.ValidSceneBound.yMax - m_masterRad;
					
					moveToPosition(m_followPoint, false, false);
				}
				else
				{
					TrunLeft(diffX < 0 ? true : false);
				}
			}
		}
		
	}
	
	#endregion
	public override void BeHitHandler( DHBullet bullet )
	{
		base.BeHitHandler( bullet );
		if( m_actuallyBeHitted )
		{
			// The source is remembered only for hits that landed, for the step-away in BeHitCheck.
			m_attacker = bullet.Source;
		}
	}
	protected override bool BeHitCheck()
	{
		// Once the shift reaches the planned distance, the push stops. After the hit animation,
		// the NPC idles, steps 1.5 units straight away from any remembered attacker, and returns
		// true.
		if (m_horizontalShift >= m_currDistance)
		{
			m_hitForce.x = 0;
			m_beHitTartgetPosition = T_transform.position;
			
			if(m_beHitAnimationFinish)
			{
				letRoleIdle();
				if( m_attacker != null )
				{
					var dir = ( T_transform.position - m_attacker.transform.position ).normalized;
					var targetPoint = T_transform.position + dir * 1.5f;
					moveToPosition( targetPoint, false, false );
					m_attacker = null;
				}
				return true;
			}	
		}
		
		return false;
	}
	public override void actionDeadFinish()
	{
		base.actionDeadFinish ();
		// With a master, the NPC opens the dead-talk dialog and the reborn window; without one, it
		// is destroyed.
		if(Master != null)
		{
			if(DeadTalk != null)
				DHDialogPanel.openTaskDialog(DeadTalk, false);
			if(BattleWindowMain.Self != null){
				BattleWindowMain.Self.OpenRebornWindowForNPC();
			}
		}
		else
		{
			GameObject.Destroy(gameObject);
		}
	}
	public override void doActionDead ()
	{
		// Masterless NPCs skip the death action entirely.
		if(Master == null)
		{
			return;
		}
		base.doActionDead ();
	}

	/// <summary>
	/// realtimeSinceStartup ignores Time.timeScale, so the 2-second interval is real time.
	/// </summary>
	private float ai_AttackTime = 0.0f;
	private float ai_AttackTimeInterval = 2.0f;
	private Vector3 m_followOffset;
	private Vector3 m_followPoint;
	private DHCharacter m_master;
	private DHCharacter ai_EnemyScri;
	private GameObject m_attacker;	

	private bool m_isNeedDestroyWhenNotInBattle;

	
	void OnLevelWasLoaded(int level)
	{
		// After a scene load, a persistent NPC is destroyed outside battle scenes and parked at x
		// = -100 inside them.
		if ((m_isNeedDestroyWhenNotInBattle) && (DHMain.currentSceneType != DHSceneType.eBattle))
		{
			DestroyImmediate(gameObject);
		}
		else if ((m_isNeedDestroyWhenNotInBattle) && (DHMain.currentSceneType == DHSceneType.eBattle))
		{
			T_transform.position = new Vector3(-100, 0, 0);
		}
	}

	public void MarkAsPermanentAtBattle()
	{
		DontDestroyOnLoad(this);
		m_isNeedDestroyWhenNotInBattle = true;
	}
	
	private List<Cmd.Talk> m_DeadTalk;

	void TurnFaceToEnemyTalk(Vector3 p)
	{
		if(Master != null)
		{
			// Only followers turn. They face left when the talk point lies at a smaller x.
			if(T_transform.position.x > p.x)
			{
				TrunLeftImmediate(true);
			}
			else
			{
				TrunLeftImmediate(false);
			}
		}
	}
}
