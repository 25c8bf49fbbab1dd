/*
 * Drives a task NPC through a server-supplied list of steps by ticking a behaviour tree once per
 * frame. The tree's action callbacks (TickDoIdleAction, TickDoMoveAction, TickDoCloseEnemyAction,
 * TickDoSkillAction) each test whether the current step belongs to them, then run DoIdle, DoMove,
 * DoCloseEnemy or DoSkill. Steps are consumed in order through m_CurrentStepIndex and
 * m_CurrentStepState (New, Processing, Done), and step handlers finish a step through GoNextStep,
 * which reports completion to DHTaskManager on the final step. SetAISteps loads a list and resets
 * this per-run state. Combat steps take the nearest enemy from BattleWindowMain, approach until a
 * ready action is in range, then attack; follow steps wait on scene, area or kill-count conditions
 * before advancing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Behave.Runtime;
using Cmd;
using Tree = Behave.Runtime.Tree;

/// <summary>
/// This script is used to deal with NPCs' AI
/// when playing Guid Task related NPCs.
/// NPCs will execute some actions such as
/// "move, attact" according to the SAT which Server
/// has prepared();
/// </summary>

public class BTTaskNPC : MonoBehaviour, IAgent
{
	/// <summary>
	/// Minimum real-time seconds between the random repositioning moves that DoSkillManualMove
	/// issues while a manual-move skill plays.
	/// </summary>
	private const float	m_SkillManualMoveInterval			= 0.15f;
	private const float m_BaseSkillConnectTime              = .2f;
	
	private Tree	m_Tree;
	private DHCharacter		m_Character;
	private DHCharacter	m_EnemyChar;
	/// <summary>
	/// The enemy that checkIfHasEnemy last dropped for being PreDead; DoSkill waits for it to be
	/// grounded before it marks the step Done.
	/// </summary>
	private DHCharacter	lastEnemyChar;
	/// <summary>
	/// Realtime stamp of the last manual move, compared against m_SkillManualMoveInterval.
	/// </summary>
	private float	currentSkillMMTime 		= 0f;
	private float	currentSkillBeginTime 	= 0f;
	
	/// <summary>
	/// Move target of the current step, written only through the PositionFromStep setter.
	/// </summary>
	private Vector3 m_PositionFromStep              = Vector3.zero;
	/// <summary>
	/// Extra reach added to an action's X range in checkIfSkillReady.
	/// </summary>
	private float		m_Hero_ColliderRadious		= 0.5f;
	private List<TaskNPC.TaskNPCStep>		m_Steps						=	new List<TaskNPC.TaskNPCStep>();
	/// <summary>
	/// May pass the end of m_Steps once the final step has been reported, after which CurrentStep
	/// returns null.
	/// </summary>
	private int						m_CurrentStepIndex			=	0;
	
	private DHTaskManager.DHTaskProcess					m_CurrentStepState			=	DHTaskManager.DHTaskProcess.New;
	public bool							isHelperNpc					=	false;
	private bool						isLastStep					=	false;
	private bool						isBeginAttackEnemy			=	false;
	/// <summary>
	/// Approach point written as a side effect of checkIfSkillReady and read by DoCloseEnemy.
	/// </summary>
	private Vector3						posOfAttack					=	Vector3.zero;
	
	/// <summary>
	/// The action launched most recently; DoSkill compares it with the currently ready action to
	/// decide whether to launch again.
	/// </summary>
	private DHAction							m_CurrentSkillAction		=	null;
	public int									cid		=	0;
	
	
	private DHCharacter							masterTarget				=	null;
	
	/// <summary>
	/// Added to DHTaskManager.MainTaskStepIndex when the final step is reported; SetAISteps resets
	/// it to 0.
	/// </summary>
	private int									m_DeadTalkStepLength		=	0;
    /// <summary>
    /// Backing field for CheckingEnemyKill; write it through the property so the CharacterDead
    /// listener stays matched to it.
    /// </summary>
    private	bool								m_CheckingEnemyKill			=	false;
	/// <summary>
	/// Pid watched by CharacterDeadProc; targetKillCount counts deaths that match it.
	/// </summary>
	private int									m_targetCid					=	-1;
	private int									targetKillCount				=	0;
	/// <summary>
	/// -999 marks "not yet read": follow steps copy the step's X and Y here on first use, and only
	/// SetAISteps and NPC_FOLLOW_TO_HELP restore the mark. GoNextStep does not, so a following
	/// follow-type step reuses the cached values.
	/// </summary>
	private int									m_NPCMasterValueX = -999;
	private int									m_NPCMasterValueY = -999;
	

	/// <summary>
	/// Each instance sets this in Start, and any instance clears it in OnDestroy.
	/// </summary>
	private static BTTaskNPC mSelf = null;
	public static BTTaskNPC Self {	get { return mSelf; } }

	/// <summary>
	/// Set once a camera-less walk step has pointed the camera at this NPC, so the final-step path
	/// knows to move it back to the player.
	/// </summary>
	bool m_isChangedCamera;
	/// <summary>
	/// Limits the team-mission prompt to one showing per loaded step list.
	/// </summary>
	bool mIsShowTeamMsg = false;

	/// <summary>
	/// Registers the static instance, builds the TASK_NPC tree and caches the character, then ticks
	/// the tree once per frame.
	/// </summary>
	IEnumerator Start()
	{
        mSelf = this;
		m_Tree = BLPlayerOnhook.InstantiateTree(BLPlayerOnhook.TreeType.TASK_NPC,this);
		m_Character = gameObject.GetComponent<DHCharacter>();
		
		// Yields before each tick, so the first tick happens on the next frame. The loop ends when
		// play stops, OnDestroy clears the tree, the character is missing, or the player is gone.
		while( Application.isPlaying && m_Tree != null && AIScript != null && DHMain.playerFunction != null)
		{
			yield return null;
			AIUpdate();	
		}
	}
	
	private void AIUpdate()
	{
		if( m_Tree == null)
		{
			return;
		}
		
		m_Tree.Tick();
	}
	
	private void OnDestroy()
	{
		if( m_Tree != null)
		{
			m_Tree = null;
		}
        mSelf = null;
	}
	
	/// <summary>
	/// Ignores a null list, which leaves the previous steps in place; otherwise it replaces the
	/// steps and restarts at index 0 in state New.
	/// </summary>
	public void SetAISteps( List<TaskNPC.TaskNPCStep> pSteps)
	{
		if( pSteps == null)
		{
			return;
		}

		// If the new list contains a come-to-master, disappear or team-follow step and the camera
		// has a target, a delayed camera move back starts.
		for (int i = 0; i < pSteps.Count; ++i) {
			if(pSteps[i].type == (int)TaskStepType.NPC_SPECIAL_COME_TO_MASTER || pSteps[i].type == (int)TaskStepType.NPC_SPECIAL_DISAPPEAR || pSteps[i].type == (int)TaskStepType.NPC_TEAM_FOLLOW){
				if(DHMain.playerFunction.CamTarget != null){
					if(DHMain.playerFunction.CamTarget != DHMain.playerFunction.transform || DHMain.playerFunction.CamTarget != DHMain.playerFunction.m_mainBone){
						DHMain.playerFunction.StartDelayMoveCameraBack(true);
					}
				}
			}
		}
		mIsShowTeamMsg = false;
        isLastStep = false;
		IsBeginAttackEnemy = false;
		m_CurrentStepIndex = 0;
		m_DeadTalkStepLength = 0;
		m_CurrentStepState = DHTaskManager.DHTaskProcess.New;
		m_Steps = pSteps;
		// The setter reloads the move point from step 0; the zero assigned here is not stored.
		PositionFromStep = Vector3.zero;
		
		m_NPCMasterValueX = -999;
		m_NPCMasterValueY = -999;
		// Going through the property also unregisters the CharacterDead listener.
		if( CheckingEnemyKill == true)
		{
			CheckingEnemyKill = false;
		}
	}
	
	/// <summary>
	/// Completion path of a move step: set the character idle, mark the step Done, and advance.
	/// </summary>
	private void delegateCharMoveFinCB()
	{
        AIScript.letRoleIdle();
		m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
		GoNextStep();
	}
	
	/// <summary>
	/// Example with 3 steps: calls at index 0 and 1 move to the next index, reset to New and reload
	/// the move point. A call at index 2 sets isLastStep and may report completion. With an empty
	/// list neither branch runs.
	/// </summary>
	private void GoNextStep()
	{
		if( m_Steps != null)
		{
			if( m_CurrentStepIndex < m_Steps.Count - 1)
			{
				m_CurrentStepIndex++;
				m_CurrentStepState = DHTaskManager.DHTaskProcess.New;
				PositionFromStep = Vector3.zero;
			}
			
			else if( m_CurrentStepIndex == m_Steps.Count - 1)
			{
				isLastStep = true;
				m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;

                // Reporting happens unless this is a helper NPC that has begun attacking and still
                // finds an enemy. checkIfHasEnemy runs only when attacking and may pick up a new
                // enemy. While isLastStep is set, DoSkill returns early.
                if ((IsBeginAttackEnemy && !checkIfHasEnemy()) || !isHelperNpc || !IsBeginAttackEnemy)
                {
                    if (AIScript != null)
                    {
                        AIScript.cancelNextAttack();
                    }

                    // Moving past the end makes CurrentStep null, so every step predicate stops
                    // matching.
                    m_CurrentStepIndex++;
					if(m_isChangedCamera){
						m_isChangedCamera = false;
						DHMain.playerFunction.moveCameraToTarget(DHMain.playerFunction.transform, false, -1, 0f);
					}
					// The main task index is adjusted before the completion callback runs.
					ChangeMainTaskStepWithLength(m_DeadTalkStepLength);
                    DHTaskManager.delegateCurrentStepDone();
                }
                else if (!isHelperNpc)
                {
                    m_CurrentStepIndex++;
                    ChangeMainTaskStepWithLength(m_DeadTalkStepLength);
                    DHTaskManager.delegateCurrentStepDone();
                }
            }
		}
	}
	
	
	private void ChangeMainTaskStepWithLength( int l)
	{
		DHTaskManager.MainTaskStepIndex += l;
	}
	
    /// <summary>
    /// IAgent callbacks for tree nodes that have no dedicated handler; they always return Success.
    /// </summary>
    public BehaveResult Tick(Tree sender, bool init)
    {
        return BehaveResult.Success;
    }

    public BehaveResult Tick(Tree sender)
    {
        return BehaveResult.Success;
    }

    public void Reset(Tree sender) { }

    /// <summary>
    /// Always picks the first id passed.
    /// </summary>
    public int SelectTopPriority(Tree sender, params int[] IDs)
    {
        return IDs[0];
    }
	
	
	private	Transform	AIT
	{
		get	{	return AIScript != null ? AIScript.transform : null; }
	}
	
	public DHCharacter AIScript
	{
		get { return m_Character; }
	}
	
	private Transform EnemyT
	{
		get { return EnemyScript != null ? EnemyScript.transform : null;}
	}
	
	private DHCharacter EnemyScript
	{
		get	{ return m_EnemyChar; }
		set	{ m_EnemyChar = value; }
	}
	
	/// <summary>
	/// Broadcasts DELEGATE_NAME_TASK_NPC_BEGIN_ATTACK only on a false-to-true change, so setting
	/// true again broadcasts nothing.
	/// </summary>
	private	bool IsBeginAttackEnemy{
		get{return isBeginAttackEnemy;}
		
		set{
			if(isBeginAttackEnemy == false && value == true)
			{
				Messenger.Broadcast("DELEGATE_NAME_TASK_NPC_BEGIN_ATTACK");
			}
			else if(isBeginAttackEnemy == true && value == false)
			{
			}
			isBeginAttackEnemy = value;
		}
	}
	
	private TaskNPC.TaskNPCStep	 CurrentStep
	{
		get	
		{ 
			// Null once the index is past the last step.
			if( m_CurrentStepIndex < m_Steps.Count)
			{
				return m_Steps[m_CurrentStepIndex];
			}
			
			return null;
		}
	}
	
	
	/// <summary>
	/// Facades go to Check if action is supposed to used
	/// </summary>
	
	private	bool checkIfLastStep()
	{
		
		// Reports true with no steps; otherwise returns the flag set by GoNextStep on the final
		// step.
		if( m_Steps.Count >0)
		{
			return isLastStep;
		}

		return true;
	}
	
	/// <summary>
	/// SAT-Type = Idle
	/// </summary>
	/// <returns></returns>
	private	bool checkIfCurrentStepIdle()
	{
		if( CurrentStep == null)
		{
			return	false;
		}
		
		// Every step type except these three counts as an idle step, including types DoIdle has no
		// branch for. Such steps keep TickDoIdleAction returning Running without any progress.
		if (CurrentStep.type == (int)TaskStepType.PURE_PLAYER_WALK ||
            CurrentStep.type == (int)TaskStepType.PURE_PLAYER_IDLE||
            CurrentStep.type == (int)TaskStepType.TASK_SETP_TYPE_WALK_WITH_OUT_CAMERA)
        {
            return false;
        }
		else
		{
			return	true;
		}
	}
	

    /// <summary>
    /// 0:PURE_NPC_IDLE    放置型npc，主要用于剧情  
    /// 1:PURE_PLAYER_WALK 不包含技能的移动描述，主要用于剧情  
    /// 2:PURE_PLAYER_IDLE 仅仅包含技能的描述   
    /// 3:NPC_INSTANCE     在引导任务里新创建一个npc  
    /// 4:NPC_DESTROY      在引导任务里把NPC删除  
    /// 5:TALK_TOPIC       对话     
    /// 6:TO_BE_FINISHED   任务结束     
    /// 7:PLAYER_SKILL_0   某个技能     
    /// 8:MAIN_TASK        主线任务    
    /// 9:RAIDS            凋落副本     
    /// 10: PURE_PLAYER_GO_TO 纯粹的主角的移动   
    /// 11: PURE_PLAYER_WALK_WITH_NO_CAMERA  
    /// 12: MAKE_FOUCS
    /// 20 - NPC_FOLLOW_TO_HELP      To Create Special NPC, Named Player_Helper      **  
    /// 21 - NPC_SPECIAL_COME_TO_MASTER 为自动战斗设计的，NPC自动随从到战斗地点  
    /// 22 - NPC_SPECIAL_DISAPPEAR   为自动战斗设计的, NPC自动随从到战斗地点然后消失   
    /// 23 - NPC_DISAPPEAR_AT_PLACE  为自动战斗设计的， NPC 在该地点消失  
    /// 31 - NPC_TEAM_FOLLOW    组队随从行为
	/// </summary>
	private	void DoIdle()
	{
		// Branches dispatch on the step type. Most finish at once (Done, then GoNextStep), while
		// PURE_NPC_IDLE and the follow kinds can stay Processing over several ticks.
		if( AIScript != null && CurrentStep.type == (int)TaskStepType.PURE_NPC_IDLE)
		{
			m_CurrentStepState = DHTaskManager.DHTaskProcess.Processing;
			
			// A character that is not idle is told to go idle on this tick, and the step advances
			// on a later tick once the state reads idle.
			if( AIScript.state != DHScripts.DH_CHAR_STATE.kStateIdle)
			{
				AIScript.letRoleIdle();
			}
			else
			{
				m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
				GoNextStep();
			}
        }
        else if (AIScript != null && CurrentStep.type == (int)TaskStepType.NPC_INSTANCE && CurrentStep.pos != null)
        {
            m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
            // Places the NPC beside the player using the step position, then advances.
            AIT.position = DHUtils.GetPositionBeside(CurrentStep.pos, DHMain.playerFunction.transform.position, false);
            GoNextStep();
        }
        else if (AIScript != null && CurrentStep.type == (int)TaskStepType.NPC_DESTROY)
        {
            m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
            // Advances before destroying, because DestroyImmediate removes this component and its
            // object at once.
            GoNextStep();
			BattleWindowMain.Self.tryRemoveDestroyItem( gameObject);
			DestroyImmediate( this.gameObject);
        }
        else if (AIScript != null && CurrentStep.type == (int)TaskStepType.PURE_PLAYER_GO_TO && CurrentStep.pos != null)
        {
            m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
            AIT.position = DHUtils.GetPositionBeside(CurrentStep.pos, DHMain.playerFunction.transform.position, false);

            // The coroutine plays the task animation one frame after the teleport; the step has
            // already advanced by then.
            StartCoroutine(DelayPlayerAnimationTask1());

            GoNextStep();
        }
        else if (CurrentStep.type == (int)TaskStepType.MAKE_FOUCS)
        {
            DHDialogPanel.MakeCameraFoucus(DHUtils.ConvertYToInt(CurrentStep.pos), DHUtils.ConvertYToInt(CurrentStep.pos));
            GoNextStep();
        }
        else if (AIScript != null && CurrentStep.type == (int)TaskStepType.NPC_FOLLOW_TO_HELP && CurrentStep.pos != null)
        {
			m_NPCMasterValueX = -999;
			m_NPCMasterValueY = -999;
			if( CheckingEnemyKill == true)
			{
				CheckingEnemyKill = false;
			}
			
            // The exact type comparison excludes subclasses of DHNpc; for any other type the step
            // neither changes nor advances.
            if (AIScript.GetType() == typeof(DHNpc))
            {
                DHNpc pNpc = (DHNpc)AIScript;

                // Setup runs only while the NPC has no master, so seeing this step again does not
                // reapply it.
                if (pNpc.Master == null)
                {	//  FindMaster
                    pNpc.Master = DHMain.playerFunction;
                    pNpc.m_teamId = DHMain.playerFunction.m_teamId;								//  友方单位
                    pNpc.BeHitLocal = true;
                    pNpc.AddToImmunityList(DHScripts.BufferType.eKnockDown);         //  不被击倒
                    pNpc.AddToImmunityList(DHScripts.BufferType.eFlyHit);            //  不被打飞
                    pNpc.Speed = DHMain.playerFunction.Speed * 0.7f;                       //  速度为玩家的 0.7
					
					// Step Y becomes hit-back distance and X becomes max HP, falling back to 10
					// and 100 when not positive. Example: X 250 and Y 0 give HP 250 and hit-back
					// 10.
					float pHitBackDistance = DHUtils.ConvertYToInt(CurrentStep.pos) > 0 ? DHUtils.ConvertYToInt(CurrentStep.pos) : 10; //  被击退距离
					int pMaxHp = DHUtils.ConvertXToInt(CurrentStep.pos) > 0 ? DHUtils.ConvertXToInt(CurrentStep.pos) : 100;
					
					pNpc.HpMax = pMaxHp;
					pNpc.hp = pNpc.HpMax;
					
					
					DHMain.playerFunction.m_localHitDamageNpcProtect = new Vector2(pHitBackDistance, pHitBackDistance);
					pNpc.MarkAsPermanentAtBattle();
					//  NewFollowNpc
                    DHMain.playerFunction.m_followNPC = pNpc;
                }
                m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
                GoNextStep();
            }
            else
            {
            }
        }
        else if (AIScript != null && 
					(CurrentStep.type == (int)TaskStepType.NPC_SPECIAL_COME_TO_MASTER ||
					CurrentStep.type == (int)TaskStepType.NPC_TEAM_FOLLOW) && 
					CurrentStep.pos != null)
        {
            // Stays Processing and is re-evaluated every tick until its condition holds.
            m_CurrentStepState = DHTaskManager.DHTaskProcess.Processing;
			
			MakeSureInValidPosAtScene();

            if(m_NPCMasterValueX == -999)
            {
				m_NPCMasterValueX = DHUtils.ConvertXToInt(CurrentStep.pos);
            }

            if(m_NPCMasterValueY == -999)
            {
				m_NPCMasterValueY = DHUtils.ConvertYToInt(CurrentStep.pos); 
            }

			// Cached X must equal the current scene id, and the follow NPC and the player must
			// both be alive.
			if(DHMain.m_currentSceneInfo.sceneId == m_NPCMasterValueX 
					&& DHUtils.CheckFollowNPCAndPlayerAlive())
			{
				// Cached Y picks the wait rule. 0 waits for the last wave to end with no enemies
				// or bosses left. Values below 70 compare against the player's opened block. All
				// other values are a pid that must die once.
				int pCurrentAreaValue = m_NPCMasterValueY;
	
				/*	在自动战斗中， value = 0 标示当前 Map 清掉以后的显示时机   */
				if(pCurrentAreaValue == 0)
				{
					if(BattleWindowMain.Self != null && BattleWindowMain.Self.m_endOfLastWave && 
                        BattleWindowMain.Self.GetEnemyTotal() + BattleWindowMain.Self.GetBossTotal() <= 0)
					{
						// COME_TO_MASTER always advances here; TEAM_FOLLOW advances only with a
						// non-empty team list and otherwise shows the team-mission prompt once.
						if(CurrentStep.type == (int)TaskStepType.NPC_SPECIAL_COME_TO_MASTER || 
							TeamWindowMain.m_staTeamerList.Count > 0)
						{
							
							m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
            				GoNextStep();
						}
						else if(CurrentStep.type == (int)TaskStepType.NPC_TEAM_FOLLOW && 
							TeamWindowMain.m_staTeamerList.Count <= 0 && !mIsShowTeamMsg){
							mIsShowTeamMsg = true;
							DHUtils.OpenQueryWindow(gameObject, "OnCloseQueryWindow", string.Empty, Localization.GetValue("Task_Tutorial_Special_Team_Mission"));
						}
					}
				}
				else if(pCurrentAreaValue < 70)
				{
					if(BattleWindowMain.Self != null)
					{
                        // Example with Y = 3: OpendSceneBlock 3 gives 4 > 3 and advances at once.
                        // OpendSceneBlock 2 gives 3 == 3 and waits until enemy and boss totals
                        // reach 0. OpendSceneBlock 1 keeps waiting.
                        if (DHMain.playerFunction.OpendSceneBlock + 1 > pCurrentAreaValue ||
                             (DHMain.playerFunction.OpendSceneBlock + 1 == pCurrentAreaValue && BattleWindowMain.Self.GetEnemyTotal() + BattleWindowMain.Self.GetBossTotal() <= 0))
                        {
							if(CurrentStep.type == (int)TaskStepType.NPC_SPECIAL_COME_TO_MASTER || 
							TeamWindowMain.m_staTeamerList.Count > 0)
							{
								
								m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
								GoNextStep();
							}
							else if(CurrentStep.type == (int)TaskStepType.NPC_TEAM_FOLLOW && 
							TeamWindowMain.m_staTeamerList.Count <=0 && !mIsShowTeamMsg){
								mIsShowTeamMsg = true;
								DHUtils.OpenQueryWindow(gameObject, "OnCloseQueryWindow", string.Empty, Localization.GetValue("Task_Tutorial_Special_Team_Mission"));
							}
                        }
					}
				}
				else // 根据NPC 追随的对象，如果NPC追随Boss , 则应该进行ID判断， 则需要检测 ID == Boss ID 时的生命值
				{
					// The first tick arms the kill watch, which subscribes through the property,
					// and zeroes the count. Later ticks advance once CharacterDeadProc has counted
					// a matching death.
					if(CheckingEnemyKill == false && BattleWindowMain.Self != null)
					{
						Debug.Log("find target id = " + pCurrentAreaValue);
						m_targetCid = pCurrentAreaValue;
						targetKillCount = 0;
						CheckingEnemyKill = true;
					}
					else if (CheckingEnemyKill == true && targetKillCount >= 1)
					{
						if(CurrentStep.type == (int)TaskStepType.NPC_SPECIAL_COME_TO_MASTER || 
							TeamWindowMain.m_staTeamerList.Count > 0)
						{
							
							m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
							if( CheckingEnemyKill == true)
							{
								// Disarming unsubscribes the listener before the step advances.
								CheckingEnemyKill = false;
							}
            				GoNextStep();
						}
						else if(CurrentStep.type == (int)TaskStepType.NPC_TEAM_FOLLOW && 
							TeamWindowMain.m_staTeamerList.Count <=0 && !mIsShowTeamMsg){
							mIsShowTeamMsg = true;
							DHUtils.OpenQueryWindow(gameObject, "OnCloseQueryWindow", string.Empty, Localization.GetValue("Task_Tutorial_Special_Team_Mission"));
						}
					}
				}	
			}

		}
		else if (AIScript != null && CurrentStep.type == (int)TaskStepType.NPC_SPECIAL_DISAPPEAR && CurrentStep.pos != null)
		{
	
			// Uses the same cached scene check as come-to-master, with no area or kill condition.
			m_CurrentStepState = DHTaskManager.DHTaskProcess.Processing;
            
			if(m_NPCMasterValueX == -999)
            {
				m_NPCMasterValueX  =  DHUtils.ConvertXToInt(CurrentStep.pos);
            }

            if(m_NPCMasterValueY == -999)
            {
				m_NPCMasterValueY = DHUtils.ConvertYToInt(CurrentStep.pos); 
            }
			
			MakeSureInValidPosAtScene();
			
            if (DHMain.m_currentSceneInfo.sceneId == m_NPCMasterValueX 
					&& DHUtils.CheckFollowNPCAndPlayerAlive())
            {
                m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
                GoNextStep();
            }
        }
        else if (AIScript != null && CurrentStep.type == (int)TaskStepType.NPC_DISAPPEAR_AT_PLACE && CurrentStep.pos != null)
        {
            // Detaches the NPC from its master and clears the player's follower slot, only for an
            // exact DHNpc.
            if (AIScript.GetType() == typeof(DHNpc))
            {
                DHNpc pNpc = (DHNpc)AIScript;
                pNpc.Master = null;
                DHMain.playerFunction.m_followNPC = null;
                m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
                GoNextStep();
            }
            else
            {
            }
        }
        else 
        {
             
        }
    }

	private void MakeSureInValidPosAtScene()
	{
		// Acts only when the NPC is outside scene bounds, the player exists and the NPC is not
		// PreDead. It then moves the NPC beside the player and re-adds it to the radar map.
		if(!DHUtils.IsValidPlaceInSceneBound(transform.position) 
			&& DHMain.playerFunction != null
			&& !AIScript.PreDead)
		{
			Debug.Log("make sure npc in bound");
			TaskPosition pTSPos = new TaskPosition();
			pTSPos.x = 1000;
			pTSPos.y = 1000;
			transform.position = DHUtils.GetPositionBeside(pTSPos, DHMain.playerFunction.transform.position, false);
			AIScript.addToRadarMap();
		}
	}
    IEnumerator DelayPlayerAnimationTask1()
    {
        // Waits one frame before playing the task1 animation.
        yield return null;
        AIScript.PlayTaskAnimation("task1", true);
    }
	
	/// <summary>
    /// SAT-Type = Only Adjust Position
	/// </summary>
	/// <returns></returns>
	private	bool checkIfCurrentStepMovement()
	{
		if( CurrentStep == null)
		{
			return	false;
		}

        // Side effect of the check: the first time a camera-less walk step is tested, the camera
        // is pointed at this NPC. The final-step path in GoNextStep moves it back.
        if(CurrentStep.type == (int)TaskStepType.TASK_SETP_TYPE_WALK_WITH_OUT_CAMERA && !m_isChangedCamera)
        {
            m_isChangedCamera = true;
			DHMain.playerFunction.StartDelayMoveCameraBack( false);
            DHMain.playerFunction.moveCameraToTarget(AIT, false);
        }
		
		// A walk step with a position counts as movement in every state except Done.
		if( CurrentStep.type == (int)TaskStepType.PURE_PLAYER_WALK
			|| CurrentStep.type == (int)TaskStepType.TASK_SETP_TYPE_WALK_WITH_OUT_CAMERA)
		{
			if( CurrentStep.pos != null)
			{
				if( m_CurrentStepState == DHTaskManager.DHTaskProcess.New)
				{
					return	true;
				}
				else	if(m_CurrentStepState == DHTaskManager.DHTaskProcess.Done)
				{
					return	false;
				}
				
				return	true;
			}
		}
		
		return	false;
	}
	
	private	void DoMove()
	{
		// New starts the move and switches to Processing; Processing re-issues the move each tick
		// until arrival.
		if( AIScript != null && m_CurrentStepState == DHTaskManager.DHTaskProcess.New)
		{
			m_CurrentStepState = DHTaskManager.DHTaskProcess.Processing;
			
			AIScript.moveToPosition(PositionFromStep, false);
		}
		else	if( AIScript != null && m_CurrentStepState == DHTaskManager.DHTaskProcess.Processing)
		{
			if( checkIfMoveOver( PositionFromStep, AIT.position))
			{
                // Snaps x and z exactly to the target and keeps the current height before
                // finishing.
                AIT.position = new Vector3(PositionFromStep.x,AIT.position.y,PositionFromStep.z);
                delegateCharMoveFinCB();
			}
			else
			{
				AIScript.moveToPosition(PositionFromStep, false);
			}

		}
	}
	
	private	Vector3	PositionFromStep
	{
		get	{ return	m_PositionFromStep; }
		// Any assignment reloads m_PositionFromStep from CurrentStep through
		// TryGetMovePointFromStep and ignores the assigned value, so callers assign after changing
		// the index.
		set
		{
			DHUtils.TryGetMovePointFromStep( CurrentStep, out m_PositionFromStep);
		}
	}
	
	private	bool	checkIfMoveOver( Vector3 toPos, Vector3 fromPos)
	{
		// Compares x and z only; arrival means squared distance ≤ 0.1, about 0.32 units. Example:
		// offset (0.3, 5, 0.1) gives 0.09 + 0.01 = 0.10, so the move is over.
		toPos = new Vector3( toPos.x, 0, toPos.z);
		fromPos = new Vector3( fromPos.x, 0, fromPos.z);
		if( (toPos - fromPos).sqrMagnitude <= 0.1f)
		{
			return	true;
		}
		
		return	false;
	}
	
	
	private bool	checkIfNeedCloseEnemy()
	{
		// Approach is needed when an enemy exists and the action to use is out of range. That
		// action is the first ready advanced action, else base action 0. The range check also
		// refreshes posOfAttack.
		if( checkIfHasEnemy() == false)
		{
			return	false;
		}
		
		if( GetActionBy() != null)
		{
			return	!checkIfSkillReady( GetActionBy());
		}
		else
		{
			return	!checkIfSkillReady( AIScript.BaseActionAtIndex(0));
		}
	}
	
	private	void DoCloseEnemy ()
	{
		if(AIT == null)
		{
			return;
		}
		
		// Unity's Vector3 == allows a tiny tolerance, so move orders stop once the NPC is
		// essentially at posOfAttack.
		if( AIT.position != posOfAttack)
		{
			AIScript.moveToPosition( posOfAttack, false);
		}
	}
	
	/// <summary>
	///	SAT-Type = Only Skill;
	/// </summary>
	/// <returns></returns>
	private bool checkIfCurrentStepSkill()
	{
		// An ongoing fight keeps the skill branch active whatever the step is. Otherwise a
		// PURE_PLAYER_IDLE step that is not Done starts it and fires the begin-attack broadcast.
		if( checkIfHasEnemy() && isBeginAttackEnemy)
		{
			return	true;
		}
		
		if( CurrentStep == null)
		{
			return	false;
		}
		
		if( CurrentStep.type == (int)TaskStepType.PURE_PLAYER_IDLE && 
			m_CurrentStepState != DHTaskManager.DHTaskProcess.Done)
		{
			IsBeginAttackEnemy = true;
			return	true;
		}
		
		return	false;
	}
	
	
	private	void	DoSkill()
	{
		//	当前任务完成，设置任务跳转
		if( isLastStep)
		{
			return;
		}
	
		// With a live enemy and no ready advanced action, a basic attack is issued each tick.
		// Clearing m_CurrentSkillAction means a skill that becomes ready later is launched fresh.
		if( checkIfHasEnemy() && GetActionBy() == null && !EnemyScript.PreDead)
		{
			AIScript.wantToAttackTarget( GetAttackPos(), false);
			m_CurrentSkillAction = null;
			return;
		}
		else if (m_CurrentSkillAction == null || (GetActionBy() != null 
												&& GetActionBy().Id != m_CurrentSkillAction.Id 
													&& AIScript.state != DHScripts.DH_CHAR_STATE.kStateAttack))
		{
			if(checkIfHasEnemy() && !EnemyScript.PreDead)
			{
				m_CurrentStepState = DHTaskManager.DHTaskProcess.New;
			}
		}

		// The step ends only when no enemy is found and the last enemy is gone, or is dead and
		// grounded.
		if( checkIfHasEnemy() == false)
		{
			if( lastEnemyChar == null || ( lastEnemyChar.PreDead && lastEnemyChar.state == DHScripts.DH_CHAR_STATE.kStateGrounded) )
			{
				m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
			}
		}



		if( AIScript != null && m_CurrentStepState == DHTaskManager.DHTaskProcess.New)
		{
			
			m_CurrentStepState = DHTaskManager.DHTaskProcess.Processing;
			
			DHAction pDhAction = GetActionBy();
			
			if( pDhAction != null && checkIfHasEnemy() )
			{
                m_CurrentSkillAction = pDhAction;
				AIScript.wantToAttackTarget( GetAttackPos(), pDhAction, false);
				
				// Launch time is recorded in real time.
				currentSkillBeginTime = Time.realtimeSinceStartup;
			}
		}
		
		else if( m_CurrentStepState == DHTaskManager.DHTaskProcess.Processing)
		{
			if( AIScript.state == DHScripts.DH_CHAR_STATE.kStateAttack)
			{
				// Only during an attack state does the NPC drift around the target.
				DoSkillManualMove();
			}
			else
			{
				
			}

		}
		else if( m_CurrentStepState == DHTaskManager.DHTaskProcess.Done)
		{
			// Advance first, then clear the attack flag, which does not broadcast.
			GoNextStep ();
			IsBeginAttackEnemy = false;
		}
	}
	
	private	Vector3     GetAttackPos()
	{
		// With no enemy, aims 2 units ahead in the facing direction; example: at x = 4 and
		// reversed, the target x is 2.
		return	EnemyT != null ? EnemyT.position : AIT.position + Vector3.right * 2 * (AIScript.IsReverse ? -1 : 1);
	}
	
	/// <summary>
	/// SAT-Check = Only Skill - 依赖
	/// </summary>
	/// <returns></returns>
	 private	bool checkIfHasEnemy()
	{
		// Runs on every call: a PreDead enemy moves into lastEnemyChar and the nearest live enemy
		// is picked up. Any caller can therefore change EnemyScript.
		if(m_EnemyChar != null && m_EnemyChar.PreDead)
		{
			lastEnemyChar = m_EnemyChar;
			m_EnemyChar = null;
		}
		
		if(EnemyT == null && BattleWindowMain.Self != null)
		{
			BattleWindowMain.CharacterItem pCharItem = BattleWindowMain.Self.FindNearestEnemy();
			if(pCharItem != null 
				&& pCharItem.m_characterObj != null 
					&& !pCharItem.m_characterScr.PreDead)
			{
				m_EnemyChar = pCharItem.m_characterScr;
			}
		}
		if(EnemyT != null)
		{
			return	true;
		}
		
		return false;
	}
	
	private	DHAction  GetActionBy()
	{
		// First ready advanced action, or null when none is ready.
		DHAction [] act =	AIScript.GetReadyAdvancedActionArray();
		if( act != null && act.Length > 0)
		{
			return	act [0];
		}
		
		return	null;
	}

	private bool checkIfSkillReady(DHAction pAction)
	{
        if(pAction == null)
        {
            return true;
        }
		// True when the enemy is inside the action's box on the enemy's side. X reach is
		// AttackRange.x + 0.5, and Z width is AttackRange.y centred on the NPC. Example: NPC x 5,
		// enemy x 3, range (2, 1) gives left bound 2.5, so an enemy within z ±0.5 is in range.
		bool pEnemyPositionCheck = EnemyT.position.x < AIT.position.x ? true : false;
		
		if( pAction != null)
		{
			Vector2 pAttackRangeVec = pAction.AttackRange;
			
			if(pEnemyPositionCheck)
			{
				float pXLeft = AIT.position.x - pAttackRangeVec.x - m_Hero_ColliderRadious;
				float pXUp = AIT.position.z + pAttackRangeVec.y * 0.5f;
				float pXDown = AIT.position.z - pAttackRangeVec.y * 0.5f;
				if( EnemyT.position.x >= pXLeft
					&& EnemyT.position.z >= pXDown
						&& EnemyT.position.z <= pXUp)
				{
					return	true;
				}
			}
			else
			{
				float pXRight = AIT.position.x + pAttackRangeVec.x + m_Hero_ColliderRadious;
				float pXUp = AIT.position.z + pAttackRangeVec.y * 0.5f;
				float pXDown = AIT.position.z - pAttackRangeVec.y * 0.5f;
				if( EnemyT.position.x <= pXRight
					&& EnemyT.position.z >= pXDown
						&& EnemyT.position.z <= pXUp)
				{
					return	true;
				}
			}
			
			// Out of range: the approach point is 2.4 units from the enemy on the NPC's side. If
			// the scene says that spot is not valid, it switches to the other side.
			if(pEnemyPositionCheck)
            {
				posOfAttack = PosFromEnemyXZ + Vector3.right * 3f * 0.8f;
                if(!DHScene.IsValidPlace(posOfAttack))
                {
				    posOfAttack = PosFromEnemyXZ - Vector3.right * 3f * 0.8f;
                }

			}
			else
            {
				posOfAttack = PosFromEnemyXZ - Vector3.right * 3f * 0.8f;
                if(!DHScene.IsValidPlace(posOfAttack))
                {
				    posOfAttack = PosFromEnemyXZ + Vector3.right * 3f * 0.8f;
                }
            }

		}		
		else
		{
			return	false;
		}
		return	false;
	}
	
	private Vector3 PosFromEnemyXZ
	{
		get{
			// Enemy x and z at the NPC's height; needs both transforms present.
			return new Vector3(EnemyT.position.x, AIT.position.y, EnemyT.position.z);
		}
	}
	
	private void DoSkillManualMove()
	{
		if(m_CurrentSkillAction != null 
			&& m_CurrentSkillAction.ManualMove == true
			&& (Time.realtimeSinceStartup - currentSkillMMTime > m_SkillManualMoveInterval))
		{
			currentSkillMMTime = Time.realtimeSinceStartup;
			
			// Picks a random point within radius 2 of the attack position, flattened to the NPC's
			// height.
			Vector3 randomV3 = Random.insideUnitSphere * 2;
			
			Vector3 pToOffsetPos = GetAttackPos() + randomV3;
			Vector3 pToPos = new Vector3(pToOffsetPos.x, AIT.position.y, pToOffsetPos.z);
			AIScript.moveToPosition(pToPos, false);
		}
	}
	
	private bool	CheckingEnemyKill
	{
		get { return m_CheckingEnemyKill; }
		set
		{
			// Adds the listener only on false-to-true and removes it only on true-to-false;
			// same-value writes do nothing, so at most one subscription exists.
			if(m_CheckingEnemyKill != value)
			{
				m_CheckingEnemyKill = value;
				if(value == true)
				{
        			Messenger.AddListener<DHCharacter>("CharacterDead", CharacterDeadProc);
				}
				else
				{
        			Messenger.RemoveListener<DHCharacter>("CharacterDead", CharacterDeadProc);
				}
			}
		}
	}

	void CharacterDeadProc(DHCharacter chara)
	{
		// Counts deaths of characters whose pid equals m_targetCid.
		if(chara.GetPid() == m_targetCid)
		{
			targetKillCount++;
		}
	}

	
	/// <summary>
	/// Named as the callback in the OpenQueryWindow calls for the team-mission prompt.
	/// </summary>
	private	void	OnCloseQueryWindow()
	{
		DHUtils.CloseQueryWindow();
	}

	/// <summary>
	/// Decorators and	Actions
	/// </summary>
	
    public BehaveResult TickDeIdleDecorator(Tree sender)
    {
        // Decorators always pass; the action ticks below decide applicability.
        return BehaveResult.Success;
    }

	public BehaveResult TickDoIdleAction(Tree sender)
	{
		// Running for every idle-kind step, even when DoIdle finished it on this tick; Failure
		// otherwise.
		if(checkIfCurrentStepIdle()) 
		{ 
			DoIdle();
			return BehaveResult.Running; 
		}
		
		return BehaveResult.Failure;
	}
	
	public BehaveResult TickDeMoveDecorator(Tree sender)
	{
		return	BehaveResult.Success;
	}
	
	public	BehaveResult TickDoMoveAction(Tree sender)
	{
		// Running while a walk step is in progress; Failure for any other step.
		if(checkIfCurrentStepMovement()) 
		{ 
			DoMove();
			return BehaveResult.Running; 
		}
		
		return BehaveResult.Failure;
	}
	
	public BehaveResult TickDoCloseEnemyAction(Tree sender)
	{
		// Running while approaching. Success when in range or when no enemy is found. Failure when
		// the skill branch is not active.
		if(checkIfCurrentStepSkill())
		{
			if(checkIfNeedCloseEnemy())
			{
				DoCloseEnemy();
				return	BehaveResult.Running;
			}
			
			return BehaveResult.Success;
		}
	
		return BehaveResult.Failure;
	}
	
	public BehaveResult TickDoSkillAction(Tree sender)
	{
		// Returns Success after every DoSkill call, including while a skill is still playing.
		if(checkIfCurrentStepSkill())
		{
			DoSkill();
			return BehaveResult.Success;
		}
		
		return BehaveResult.Failure;
	}
}
