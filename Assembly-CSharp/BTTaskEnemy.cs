/*
 * Runs a scripted enemy NPC on a behaviour tree. Start builds an Enemy_HitAndRun tree with this
 * component as its agent and ticks it on a timer. The public Tick* action methods return
 * BehaveResult values to that tree. They first work through a list of task steps, then through an
 * attack cycle: engage check, approach, and skill. The step index and step state are shared by
 * SetAISteps, DoExecuteSteps, DoMove and GoNextStep. The attack flags can be raised by a Messenger
 * event or by step type 2. The target is whichever of the main player or the task helper is nearer
 * along x.
 */
using System.Collections;
using UnityEngine;
using DHScripts;
using Behave.Runtime;
using static Cmd.TaskNPC;
using System.Collections.Generic;
using System;
using Tree = Behave.Runtime.Tree;
public class BTTaskEnemy : MonoBehaviour, IAgent
{
	const float PATROL_TIME_INTERVAL = 3.0f;
	const float m_SkillManualMoveInterval = 0.15f;
	Tree m_Tree;
	DHCharacter m_Character;
	DHCharacter m_EnemyChar;
	DHCharacter m_CachePlayerHelper = null;
	bool m_isBeginPatrol = false;
	float m_Patrol_Time_Pre = 0.0f;
	Vector3 m_PatrolPosBegin = Vector3.zero;
	/// <summary>
	/// Added to an action's x range in checkIfSkillReady to widen the hit box.
	/// </summary>
	float m_Hero_ColliderRadious = 0.5f;

	float currentSkillMMTime;

	const float m_BaseSkillConnectTime = 0.2f;
	float currentSkillBeginTime;

	int m_CurrentStepIndex;
	/// <summary>
	/// Multi-tick steps (DoMove) use this as New → Processing → Done. Every other step type sets
	/// Done and advances within one tick.
	/// </summary>
	DHTaskManager.DHTaskProcess m_CurrentStepState = DHTaskManager.DHTaskProcess.New;
	List<TaskNPCStep> m_Steps = new List<TaskNPCStep>();
	
	public bool isBeginAttackEnemy = false;
    private bool isBeginAttackEnemyBefore = false;
	private bool isBeginAttackEnemyAction = false;
	
	Vector3 posOfAttack = Vector3.zero;
	public int cid = 0;
	bool m_isChangedCamera = false;
	Vector4 g_skillAttackRect;
	/// <summary>
	/// Engage/disengage hysteresis in x. Engagement starts under 15 units and only ends at 45 units
	/// or more.
	/// </summary>
	float m_AttackTargetFoundXWidth = 15.0f;
    /// <summary>
    /// Returns null once GoNextStep has pushed the index past the last step.
    /// </summary>
    private TaskNPCStep CurrentStep
	{
		get
		{
			if(m_CurrentStepIndex < m_Steps.Count)
				return m_Steps[m_CurrentStepIndex];
			
			return null;
		}
	}
	
	Vector3 m_PositionFromStep = Vector3.zero;
	/// <summary>
	/// Assigning any value recomputes m_PositionFromStep from CurrentStep's move point; the
	/// assigned value is not used. Callers write Vector3.zero only to refresh it after the index
	/// changes.
	/// </summary>
	Vector3 PositionFromStep
	{
		get {
			return m_PositionFromStep;
		}
		set {
			DHUtils.TryGetMovePointFromStep(CurrentStep,out m_PositionFromStep,true);
		}
	}
	
	DHPortal portal;
	
	/// <summary>
	/// Ticks the tree every 1/Frequency seconds, so a Frequency of 5 ticks every 0.2 s. The loop
	/// ends, and ticking stops for good, once play stops or the tree, own character or player is
	/// missing.
	/// </summary>
	private IEnumerator Start()
	{
        Messenger.AddListener("DELEGATE_NAME_TASK_NPC_BEGIN_ATTACK", this.EnemyAttackStart);
		m_Tree = BLPlayerOnhook.InstantiateTree(BLPlayerOnhook.TreeType.Enemy_HitAndRun, this);
		m_Character = GetComponent<DHCharacter>();

		while(Application.isPlaying &&
            m_Tree != null && AIScript != null && DHMain.playerFunction != null)
		{
			yield return new WaitForSeconds(1.0f/m_Tree.Frequency);
			AIUpdate();
		}
	}

	private void AIUpdate()
	{
		if(m_Tree == null)
		{
			return;
		}
		
		m_Tree.Tick();
	}

	/// <summary>
	/// Unregisters the listener so the messenger no longer calls into a destroyed object.
	/// </summary>
	void OnDestroy()
	{
		Messenger.RemoveListener("DELEGATE_NAME_TASK_NPC_BEGIN_ATTACK", this.EnemyAttackStart);
		if(m_Tree != null)
		{
			m_Tree = null;
		}
	}

	/// <summary>
	/// Restarts the step script from index 0 and clears any engaged attack. The list is kept by
	/// reference, not copied.
	/// </summary>
	public void SetAISteps(List<TaskNPCStep> pSteps)
	{
		isBeginAttackEnemy = false;
		m_CurrentStepIndex = 0;
		m_CurrentStepState = DHTaskManager.DHTaskProcess.New;
		this.m_Steps = pSteps;
		PositionFromStep = Vector3.zero;
	}

	/// <summary>
	/// Before the last step, it advances and refreshes the move target. On the last step, it marks
	/// Done and restores the camera if a type 11 step moved it. It then steps the index past the
	/// end, so checkIfNeedExecuteSteps turns false, and notifies the task manager. Example: with 3
	/// steps at index 2, the index becomes 3.
	/// </summary>
	private void GoNextStep()
	{
		if(m_Steps != null)
		{
			if(m_CurrentStepIndex < m_Steps.Count - 1)
			{
				m_CurrentStepIndex ++;
				m_CurrentStepState = DHTaskManager.DHTaskProcess.New;
				PositionFromStep = Vector3.zero;
			}
			else if(m_CurrentStepIndex == m_Steps.Count - 1)
			{
				m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
				if(m_isChangedCamera)
				{
					m_isChangedCamera = false;
					DHMain.playerFunction.moveCameraToTarget(DHMain.playerFunction.transform,false);
				}
				m_CurrentStepIndex ++;
				DHTaskManager.delegateCurrentStepDone();
			}
		}
	}
	#region BT 接口	
	
	/// <summary>
	/// Generic agent callbacks do no work here; the tree only relies on them succeeding.
	/// SelectTopPriority always picks the first ID.
	/// </summary>
	public BehaveResult Tick(Tree sender, bool init)
	{
		return BehaveResult.Success;
	}

	public void Reset(Tree sender)
	{
	}

	public BehaveResult Tick(Tree sender)
	{
		return BehaveResult.Success;
	}
	

	public int SelectTopPriority(Tree sender, params int[] IDs)
	{
		return IDs[0];
	}
	#endregion

    // task event----------------------------------------------
    public void EnemyAttackStart()
    {
        // Repeated events are ignored while an attack is already started. isBeginAttackEnemyBefore
        // stays true afterwards because nothing here clears it.
        if (this.isBeginAttackEnemy)
        {
            return;
        }
        this.isBeginAttackEnemy = true;
        this.isBeginAttackEnemyBefore = true;
        // Records the spot where the attack started as the patrol origin.
        m_PatrolPosBegin = AIT.position;
    }

	private Transform AIT
	{
		get {
			if(AIScript != null) {

				return AIScript.transform;
			}

			return null;
		}
	}
	
	private DHCharacter AIScript
	{
		get 
		{
			// Re-fetches the component if the cached reference was lost.
			if(m_Character == null)
			{
				m_Character = GetComponent<DHCharacter>();
			}
			return m_Character;
		}
	}	

	private Transform EnemyT
	{
		get {
			if(EnemyScript != null) {

				return EnemyScript.transform;
			}

			return null;
		}
	}
	
	public DHCharacter EnemyScript
	{
		get {
			// The helper is looked up only while none is cached.
			if(m_CachePlayerHelper == null)
			{
				m_CachePlayerHelper = BattleWindowMain.Self!= null?BattleWindowMain.Self.GetTaskNPCOfHelper():null;
			}

			bool isCheckPlayerAlive = DHMain.playerFunction.state == DH_CHAR_STATE.kStateDead || DHMain.playerFunction.PreDead?true:false;
			// With no previous target, no helper and a dead player, there is nothing to fight.
			if(m_EnemyChar == null && m_CachePlayerHelper == null && isCheckPlayerAlive)
			{
				return null;
			}
			// A dead player gets a 9999 distance, so any helper wins. Ties go to the player.
			// Example: AI x=6, player x=10, helper x=4 gives 4 vs 2, so the helper is chosen.
			float mainHeroDis = isCheckPlayerAlive?9999.0f:Mathf.Abs(DHMain.playerFunction.transform.position.x - AIT.position.x);
			float helpHeroDis = m_CachePlayerHelper != null? Mathf.Abs(m_CachePlayerHelper.transform.position.x - AIT.position.x) : 9999.0f;
			if(mainHeroDis <= helpHeroDis)
			{
				m_EnemyChar = DHMain.playerFunction;
			}
			else
			{
				m_EnemyChar = m_CachePlayerHelper;
			}
			
			return m_EnemyChar;
		}
		set {
			m_EnemyChar = value;
		}
	}

    // StepActions-----------------------------------

    private bool checkIfNeedExecuteSteps() {
		
        // True while the index still points at an existing step.
        if (m_Steps != null && m_CurrentStepIndex <= m_Steps.Count - 1) {
			
            return true;
        } else {
			
            return false;
        }
    }

    /// <summary>
    /// Dispatches on the current step's type. Types 1 and 11 move over several ticks through
    /// DoMove. The others finish immediately and call GoNextStep.
    /// </summary>
    private void DoExecuteSteps() {
		
        
		if(m_Steps[m_CurrentStepIndex].type == 1) {
			
            DoMove();
		} else if (m_Steps [m_CurrentStepIndex].type == 2) {
			
			this.EnemyAttackStart();
			m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
			GoNextStep();	
		} else if (m_Steps [m_CurrentStepIndex].type == 3) {
			
			m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
			// Types 3 and 10 place the AI beside the step position relative to the player. They
			// reset the patrol origin there and stop movement by targeting the new spot.
			Vector3 safeReturnPointPos = DHUtils.GetPositionBeside(m_Steps [m_CurrentStepIndex].pos,DHMain.playerFunction.transform.position,false);
			AIT.position = safeReturnPointPos;
			m_PatrolPosBegin = AIT.position;
            m_isBeginPatrol = true;
			AIScript.moveByServer(safeReturnPointPos);
			DHEnemy enemy = (DHEnemy)AIScript;
			if( enemy != null)
				enemy.TargetPosition = AIT.position;
            // These specific cid values get a fixed facing. Others face the main player.
            if(AIScript.cid == 77 || AIScript.cid == 70 || AIScript.cid == 121 || AIScript.cid == 122 || AIScript.cid == 123)
                AIScript.TrunLeftImmediate(true);
            else if(AIScript.cid == 80)
                AIScript.TrunLeftImmediate(false);
            else
			ReversePlayerConst();
			GoNextStep();
		} else if (m_Steps [m_CurrentStepIndex].type == 4) {
			
			m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
			GoNextStep();
			// GoNextStep runs first so the task manager is notified before this object and its
			// portal are destroyed.
			BattleWindowMain.Self.tryRemoveDestroyItem(this.gameObject);
			if( portal != null)
				GameObject.Destroy(portal.gameObject);
			GameObject.DestroyImmediate(this.gameObject);
			
		} else if (m_Steps [m_CurrentStepIndex].type == 6) {
			
			m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
			AIScript.reborn();
			GoNextStep();
			
		} else if(m_Steps [m_CurrentStepIndex].type == 7) {
			
			m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
			AIScript.m_doNotDestroy = true;
			GoNextStep();
			
		} else if(m_Steps [m_CurrentStepIndex].type == 8) {
			m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
			Vector3 tempPortalPosition = AIT.position;
			// When the scaled x equals 100.0, the portal stays at the AI's position. Otherwise the
			// scaled x and y become the portal's x and z.
			if(m_Steps [m_CurrentStepIndex ].pos.x * DHUtils.SEED_TASK_POSITION != 100.0f)
				tempPortalPosition = new Vector3( m_Steps [m_CurrentStepIndex].pos.x * DHUtils.SEED_TASK_POSITION ,0, m_Steps [m_CurrentStepIndex].pos.y * DHUtils.SEED_TASK_POSITION);
			
			GameObject target = DHScene.createSceneObjectEx(4, tempPortalPosition);
			if(target != null){
				portal = target.GetComponent<DHPortal>();
				if( portal != null)
				{
					portal.Kind = DHPortalKind.ePortalSecretEnemy;
					portal.setMapPoint();
                	// The portal component is disabled right after setup.
                	portal.enabled = false;
				}
			}
			GoNextStep();
        } else if(m_Steps [m_CurrentStepIndex].type == 10) {

            m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
            Vector3 safeReturnPointWithShow10 = DHUtils.GetPositionBeside(m_Steps[m_CurrentStepIndex].pos, DHMain.playerFunction.transform.position, false);
            AIT.position = safeReturnPointWithShow10;
            m_PatrolPosBegin = AIT.position;
            m_isBeginPatrol = true;
            AIScript.moveByServer(safeReturnPointWithShow10);
            DHEnemy enemyWithShow10 = (DHEnemy)AIScript;
            if (enemyWithShow10 != null)
                enemyWithShow10.TargetPosition = AIT.position;
            StartCoroutine(DelayPlayerAnimationTask1());
            GoNextStep();

        } else if (m_Steps[m_CurrentStepIndex].type == 11) {

            // The camera is moved to this AI only once. GoNextStep moves it back after the final
            // step.
            if (!this.m_isChangedCamera)
            {
                m_isChangedCamera = true;
                DHMain.playerFunction.StartDelayMoveCameraBack(false);
                DHMain.playerFunction.moveCameraToTarget(AIT, false);
            }
            DoMove();
        }
        else if (m_Steps[m_CurrentStepIndex].type == 12)
        {
            DHDialogPanel.MakeCameraFoucus(DHUtils.ConvertXToInt(m_Steps[m_CurrentStepIndex].pos), DHUtils.ConvertYToInt(m_Steps[m_CurrentStepIndex].pos));
            GoNextStep();
        }
        else if (m_Steps[m_CurrentStepIndex].type == 13)
        {
            int showOrHide = DHUtils.ConvertXToInt(m_Steps[m_CurrentStepIndex].pos);
            int enemyIdx = DHUtils.ConvertYToInt(m_Steps[m_CurrentStepIndex].pos);
            // X of the step position selects 0 (hide: removed from the destroy list, invincible)
            // or any other value (vulnerable again).
            if (showOrHide == 0)
            {
                BattleWindowMain.Self.tryRemoveDestroyItem(this.gameObject);
                AIScript.InvincibleGlobal = true;
            }
            else
            {
                AIScript.InvincibleGlobal = false;
            }

            GoNextStep();
        }
	}

    /// <summary>
    /// Plays the animation one frame after step 10's teleport and move order.
    /// </summary>
    private IEnumerator DelayPlayerAnimationTask1()
    {
        yield return null;
        AIScript.PlayTaskAnimation("task1", false);
    }

    /// <summary>
    /// In New, it issues the move and switches to Processing. In Processing, it re-issues the move
    /// each tick until checkIfMoveOver succeeds, then marks Done and advances.
    /// </summary>
    private void DoMove() {
        
        if (CurrentStep.pos != null) {
            
            if (AIScript != null && m_CurrentStepState == DHTaskManager.DHTaskProcess.New) {
                m_CurrentStepState = DHTaskManager.DHTaskProcess.Processing;
                AIScript.moveByServer(PositionFromStep);
            } else if(AIScript != null && m_CurrentStepState == DHTaskManager.DHTaskProcess.Processing) {
                if(checkIfMoveOver(PositionFromStep, AIT.position)) {
                    m_CurrentStepState = DHTaskManager.DHTaskProcess.Done;
                    this.GoNextStep();
                } else {
                    AIScript.moveByServer(PositionFromStep);
                }
            }
            
        }

    }

    private bool checkIfMoveOver(Vector3 toPos, Vector3 fromPos) {
		
        // Only the current position's y is flattened; the target keeps its own y.
        fromPos = new Vector3(fromPos.x, 0, fromPos.z);
        // 1.44 is 1.2 squared, so arrival means within 1.2 units. Example: target (3,0,0), current
        // (2,5,0.5) flattens to a squared distance of 1.25, which counts as arrived.
        if ((toPos - fromPos).sqrMagnitude <= 1.44f) { 
            
            return true;
        } else {
				
            return false;
        }

    }

	/// <summary>
	/// Any death cancels the started attack. Otherwise, engagement begins within 15 units in x and
	/// ends at 45 or more. Example: once engaged at 10, the AI stays engaged at 20.
	/// </summary>
	private bool checkIfStartAttack()
	{
		if(AIScript.PreDead || DHMain.playerFunction.PreDead || DHMain.playerFunction.state == DH_CHAR_STATE.kStateDead) {
			
			isBeginAttackEnemy = false;
		}

		if (EnemyScript == null) {
			
			return false;
		}
		
		if(this.isBeginAttackEnemy )
		{
			if( Mathf.Abs(EnemyScript.transform.position.x - AIT.position.x) < m_AttackTargetFoundXWidth) {
				
				isBeginAttackEnemyAction = true;
				m_isBeginPatrol = true;
                m_PatrolPosBegin = AIT.position;
				
			} else if( Mathf.Abs(EnemyScript.transform.position.x - AIT.position.x) >= m_AttackTargetFoundXWidth * 3) {
				
				isBeginAttackEnemyAction = false;
				
			}
			
		} 
		return this.isBeginAttackEnemy && this.isBeginAttackEnemyAction;
	}

    private void DoPatrol() {

        // With an attack started but no living target, the AI stops in place and idles.
        if (this.isBeginAttackEnemy && (EnemyScript == null)) {

            AIScript.moveByServer(AIT.position);
            AIScript.letRoleIdle();
        }
	}

    /// <summary>
    /// True when the first ready advanced action, or else base action 0, is out of range. That
    /// failed range check also sets posOfAttack, which DoCloseEnemy then moves to.
    /// </summary>
    private bool checkIfNeedCloseEnemy() {

        if (!checkIfHasEnemy()) {

            return false;
        }

        bool result = false;
		DHAction[] actionsReady = AIScript.GetReadyAdvancedActionArray();
		DHAction actionBase = AIScript.BaseActionAtIndex(0);
		if ((actionsReady != null && actionsReady.Length > 0) || actionBase != null){

            if (actionsReady != null && actionsReady.Length > 0)
            {
                result =  !checkIfSkillReady(actionsReady[0]);
            }
            else if (actionBase != null)
            {
                result = !checkIfSkillReady(actionBase);
 
            }
            else {
                result = false;

            }

		}
		else
        {
			result = false;
		}

        return result;
	}

    private void DoCloseEnemy() {
		
        // posOfAttack comes from the latest out-of-range check in checkIfSkillReady.
        if (AIT == null) {
			
            return;
        }
        if (AIT.position != posOfAttack) {
			
            AIScript.moveByServer(posOfAttack);
        }
	}

    private void DoSkill() {

        // Turns toward the target, then attacks with the first ready advanced action, falling back
        // to the base attack.
        if (checkIfHasEnemy()) {

            ReversePlayer();
            
            DHAction[] actionsReady = AIScript.GetReadyAdvancedActionArray();
	        DHAction actionBase = AIScript.BaseActionAtIndex(0);
			if ((actionsReady != null && actionsReady.Length > 0) || actionBase != null){
				if (actionsReady != null && actionsReady.Length > 0) {

                    AIScript.wantToAttackTarget(this.GetAttackPos(), actionsReady[0],false);

				}
				else if(actionBase != null) {

                    AIScript.wantToAttackTarget(this.GetAttackPos(), false);

				}

			}
			
        }
	}

    private Vector3 GetAttackPos() {
        // With no target, it aims 2 units ahead along the AI's facing.
        return EnemyT != null ? EnemyT.position : AIT.position + Vector3.right * 2 * (AIScript.IsReverse ? -1 : 1);
    }
    
	private void ReversePlayer()
	{
		if(EnemyT == null || AIT == null)
		{
			return;
		}

		bool isTurnLeft = EnemyT.position.x < AIT.position.x;
		if(isTurnLeft != AIScript.IsReverse) {
           	
           	AIScript.TrunLeft(isTurnLeft);
           }
	}

    /// <summary>
    /// Faces the main player whatever the current target is.
    /// </summary>
    private void ReversePlayerConst() {

        bool isTurnLeft = DHMain.playerFunction.transform.position.x < AIT.position.x;
		if(isTurnLeft != AIScript.IsReverse) {
           	
           	AIScript.TrunLeft(isTurnLeft);
           }
    }

    private bool checkIfHasEnemy() {

        // With no target or a dead one, the AI holds position and idles. It faces the player if an
        // attack was started.
        if (this.EnemyT == null || EnemyScript.state == DH_CHAR_STATE.kStateDead) {
        
			DHEnemy enemy = (DHEnemy)AIScript;
			if( enemy != null)
				enemy.TargetPosition = AIT.position;
            AIScript.letRoleIdle();

            if (isBeginAttackEnemy) {
			
	           	this.ReversePlayerConst();
			}

            return false;
        } else {

            return true;
        }
    }

    private bool checkIfSkillReady(DHAction pAction) {
		
		// A null action counts as in range, so checkIfNeedCloseEnemy does not approach.
		if(pAction == null)
		{
			return true;
		}
		if(pAction != null) 
		{
			bool isReverse = EnemyT.position.x < AIT.position.x;
			Vector2 readyRadious = pAction.AttackRange;
			// A zero component in the action's range falls back to a 4 by 2 box.
			if(readyRadious.x == 0 || readyRadious.y == 0)
				readyRadious = new Vector2(4, 2);

			// The box extends range.x + 0.5 toward the target's side, and range.y in z centred on
			// the AI. Only the far x border is tested. Example: AI at (0,0), range (4,2), target
			// at x=-3, z=0.5: the left border is -4.5 and z lies within [-1,1], so it is in range.
			if(isReverse) {
				float searchAreaLeftBorder =  AIT.position.x - readyRadious.x - m_Hero_ColliderRadious;
				float searchAreaTopBorder  =  AIT.position.z + readyRadious.y * 0.5f;
				float searchAreaBottomBorder =  AIT.position.z - readyRadious.y * 0.5f;
				g_skillAttackRect = new Vector4( AIT.position.x - (readyRadious.x + m_Hero_ColliderRadious) * 0.5f, AIT.position.z, readyRadious.x + m_Hero_ColliderRadious, readyRadious.y);
				if(EnemyT.position.x >= searchAreaLeftBorder) {
					if(EnemyT.position.z >= searchAreaBottomBorder) {
						if(EnemyT.position.z <= searchAreaTopBorder) {
							return true;
						}
					}
				} 
			} else {
				float searchAreaRightBorder =  AIT.position.x + readyRadious.x + m_Hero_ColliderRadious;
				float searchAreaTopBorder  =  AIT.position.z + readyRadious.y * 0.5f;
				float searchAreaBottomBorder =  AIT.position.z - readyRadious.y * 0.5f;
				g_skillAttackRect = new Vector4( AIT.position.x + (readyRadious.x + m_Hero_ColliderRadious) * 0.5f, AIT.position.z, readyRadious.x + m_Hero_ColliderRadious, readyRadious.y);
				if(EnemyT.position.x <= searchAreaRightBorder) {
					if(EnemyT.position.z >= searchAreaBottomBorder) {
						if(EnemyT.position.z <= searchAreaTopBorder) {
							return true;
						}
					}
				} 
			}
			// When out of range, the approach point is 2.4 units from the target on the AI's side.
			if(isReverse)
			{
				posOfAttack = PosFromEnemyXZ + Vector3.right * 3 * 0.8f ;
			}
			else
			{
				posOfAttack = PosFromEnemyXZ - Vector3.right * 3 * 0.8f ;
			}
		}
		else
		{
			return false;
		}

		return false;
    }

	private Vector3 PosFromEnemyXZ
	{
		get {
			// Uses the target's x and z with the AI's own y, so the approach point stays at the
			// AI's height.
			return new Vector3(EnemyT.position.x, AIT.position.y, EnemyT.position.z);
		}
	}

    #region BT方法

    public BehaveResult TickDoExecuteStepAction(Tree sender) {

        // Returns Running while script steps remain and Success once they are exhausted.
        if (checkIfNeedExecuteSteps()) { 
            
            DoExecuteSteps();
            return BehaveResult.Running;
        } else {

            return BehaveResult.Success;
        }
    }

    public BehaveResult TickDoCheckInAttackAction(Tree sender) {
	
        // On Failure, it first idles if the target is gone and faces the player if an attack was
        // ever started.
        if (checkIfStartAttack()) {
			
            return BehaveResult.Success;
        } else {
			
            DoPatrol();
            if (this.isBeginAttackEnemyBefore)
            {
                this.ReversePlayerConst();
            }
            return BehaveResult.Failure;
        }

    }
    public BehaveResult TickDoCloseEnemyAction(Tree sender) {
        // Returns Running while approaching and Success once in range or when there is no target.
        if (checkIfNeedCloseEnemy()) {

            DoCloseEnemy();
            return BehaveResult.Running;
        } else {

            return BehaveResult.Success;
        }
    }

    /// <summary>
    /// Always reports Success, whether or not an attack was issued.
    /// </summary>
    public BehaveResult TickDoSkillAction(Tree sender) {

        DoSkill();

        return BehaveResult.Success; 
    }
	#endregion
}
