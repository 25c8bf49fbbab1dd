/*
 * Runs the player's automatic battle mode as the agent of a behaviour tree. Start builds the
 * Normal tree from BLPlayerOnhook with this component as its agent. StartAi then runs a coroutine
 * that ticks the tree at the tree's own frequency, and the tree calls the Tick handlers, which
 * return Success, Running or Failure. The handlers share state between calls: the current target
 * in enemyScript, the chosen drop item, the ready skill and the position to walk to. The check
 * methods fill this state, so each check has to run before the Do method that reads it, and the
 * handlers keep that order.
 */
using System;
using UnityEngine;
using Behave.Runtime;
using DHScripts;

using Tree = Behave.Runtime.Tree;
using DHScripts_DH_CHAR_STATE = DHScripts.DH_CHAR_STATE;
using DHScripts_DH_CHAR_TYPE = DHScripts.DH_CHAR_TYPE;

public class BTPlayerOnhook : MonoBehaviour, IAgent
{
	private const float m_AttackInterval = 0.1f;

	private const float m_SkillManualMoveInterval = 0.2f;

	private const float TIME_OF_CHANGED_ENEMY_INTERVAL = 2f;

	/// <summary>
	/// Set in Start and cleared in OnDestroy, so Self is null until this component's Start has run
	/// and again after it is destroyed.
	/// </summary>
	private static BTPlayerOnhook instance;

	private Tree m_Tree;

	private BattleWindowMain.DropItem currentPickItem;

	/// <summary>
	/// The current target, shared by every check; checkIfHasEnemy clears it once the target is
	/// pre-dead, inactive or gone.
	/// </summary>
	private DHCharacter enemyScript;

	private DHAction currentAdvancedAction;

	private float currentAttackTime;

	private float currentSkillMMTime;

	/// <summary>
	/// The value is used as an index into the ids given to SelectTopPriority. Its default of 0 is
	/// the gameOver index until one of the checks overwrites it.
	/// </summary>
	private BLPlayerOnhook.PriorityType currentSelectPriority;

	/// <summary>
	/// Stops StartAi from starting a second coroutine, and is also the loop condition that lets
	/// AIUpdate end.
	/// </summary>
	private bool isStarting;

	private bool m_isFoundAtBlockRight;

	private bool test;

	private float m_attackRadius = 4f;

	private Vector3 m_posOfAttack = Vector3.zero;

	/// <summary>
	/// Starts far in the past so that the first target switch in findNearestEnemy is not held back
	/// by the 2-second interval.
	/// </summary>
	private float preChangedEnemyTime = -100f;

	public BTPlayerOnhook()
	{
	}

	public BehaveResult TickNoTargetDecorator(Tree sender)
	{
		return BehaveResult.Success;
	}

	public BehaveResult TickDoPickItemAction(Tree sender)
	{
		if (this.checkIfHasPickItem())
		{
			this.DoPickItem();
			return BehaveResult.Running;
		}
		return BehaveResult.Success;
	}

	/// <summary>
	/// Returns Success once there is a target or an item to pick. Returns Failure when the scene is
	/// over or a drop is still on the ground. Otherwise it keeps walking toward
	/// PositionOfFoundEnemy and returns Running; in PK mode with every PK enemy dead it broadcasts
	/// the skill-button message instead of walking.
	/// </summary>
	public BehaveResult TickDoFindTargetAction(Tree sender)
	{
		if (!(this.findNearestEnemy(true) == null) || this.checkIfHasPickItem())
		{
			return BehaveResult.Success;
		}
		if (this.checkIfSceneOver() || BattleWindowMain.Self.GetDropItemNearest() != null)
		{
			return BehaveResult.Failure;
		}
		if (DHMain.isPkMode && BattleWindowMain.Self.CheckPKEnemyAllDead())
		{
			Messenger.Broadcast<GameObject>("DELEGATE_NAME_SKILL_BTN_CLICK", null);
			return BehaveResult.Running;
		}
		this.DoGoToFoundEnemy();
		return BehaveResult.Running;
	}

	public BehaveResult TickDoSelfHealingAction(Tree sender)
	{
		if (this.checkIfNeedHealing())
		{
			return BehaveResult.Success;
		}
		return BehaveResult.Failure;
	}

	/// <summary>
	/// A skill that is already playing keeps the node Running while DoSkillManualMove steers the
	/// player. A newly fired skill succeeds at once.
	/// </summary>
	public BehaveResult TickDoSkillAction(Tree sender)
	{
		if (this.checkIfPlaySkilling())
		{
			this.DoSkillManualMove();
			return BehaveResult.Running;
		}
		if (this.checkIfHasSkillReady())
		{
			this.DoSkill();
			return BehaveResult.Success;
		}
		return BehaveResult.Failure;
	}

	public BehaveResult TickDoAttackAction(Tree sender)
	{
		if (this.checkIfCanAttack())
		{
			this.DoAttack();
			return BehaveResult.Success;
		}
		return BehaveResult.Failure;
	}

	/// <summary>
	/// Succeeds as soon as an attack, a skill or a pickup is possible. Otherwise it walks to the
	/// posOfAttack left by the checkIfCanAttack call just above, so that position is never older
	/// than this tick.
	/// </summary>
	public BehaveResult TickDoCometoEnemyAction(Tree sender)
	{
		if (this.checkIfCanAttack() || this.checkIfHasSkillReady() || this.checkIfHasPickItem())
		{
			return BehaveResult.Success;
		}
		if (this.checkIfHasEnemy() != null)
		{
			this.DoCometoEnemy();
			return BehaveResult.Running;
		}
		return BehaveResult.Failure;
	}

	public BehaveResult TickDoGameOverAction(Tree sender)
	{
		if (this.checkIsGameOver())
		{
			this.currentSelectPriority = BLPlayerOnhook.PriorityType.gameOver;
			return BehaveResult.Running;
		}
		this.currentSelectPriority = BLPlayerOnhook.PriorityType.fight;
		return BehaveResult.Failure;
	}

	/// <summary>
	/// Returns Running and sets the fight index while checkIfSceneOver holds. Otherwise it sets the
	/// sceneOverChecking index and returns Failure.
	/// </summary>
	public BehaveResult TickSceneOverCheckingDecorator(Tree sender)
	{
		if (this.checkIfSceneOver())
		{
			this.currentSelectPriority = BLPlayerOnhook.PriorityType.fight;
			return BehaveResult.Running;
		}
		this.currentSelectPriority = BLPlayerOnhook.PriorityType.sceneOverChecking;
		return BehaveResult.Failure;
	}

	public BehaveResult TickDoSceneOver(Tree sender)
	{
		return BehaveResult.Running;
	}

	public static BTPlayerOnhook Self
	{
		get
		{
			return BTPlayerOnhook.instance;
		}
	}

	private void testAi()
	{
		Debug.Log("test ai");
		this.test = true;
	}

	/// <summary>
	/// Range of the first base action, or 4 when the player has no such action.
	/// </summary>
	private float attackRadius
	{
		get
		{
			DHAction baseAction = DHMain.playerFunction.BaseActionAtIndex(0);
			if (baseAction != null)
			{
				return baseAction.AttackRange.x;
			}
			return this.m_attackRadius;
		}
	}

	/// <summary>
	/// The tree is built here, so a StartAi call made before Start returns early because m_Tree is
	/// still null.
	/// </summary>
	private void Start()
	{
		this.m_Tree = BLPlayerOnhook.InstantiateTree(BLPlayerOnhook.TreeType.Normal, this);
		BTPlayerOnhook.instance = this;
	}

	public void StartAi()
	{
		if (this.m_Tree == null)
		{
			return;
		}
		if (this.isStarting)
		{
			return;
		}
		this.isStarting = true;
		base.StartCoroutine("AIUpdate");
	}

	public void StopAi()
	{
		if (this.m_Tree == null)
		{
			return;
		}
		if (!this.isStarting)
		{
			return;
		}
		this.isStarting = false;
		this.m_Tree.Reset();
		// The coroutine was started by its string name, and only such coroutines can be stopped by
		// name in Unity.
		base.StopCoroutine("AIUpdate");
		if (DHMain.playerFunction != null)
		{
			DHMain.playerFunction.StopMoveByJoystick();
		}
	}

	private System.Collections.IEnumerator AIUpdate()
	{
		while (Application.isPlaying && this.m_Tree != null && this.isStarting)
		{
			// One tick per 1/Frequency seconds; a Frequency of 10 gives a tick every 0.1 s.
			yield return new WaitForSeconds(1f / this.m_Tree.Frequency);
			this.m_Tree.Tick();
		}
		yield break;
	}

	private Transform EnemyT
	{
		get
		{
			return (!(this.enemyScript != null)) ? null : this.enemyScript.T_transform;
		}
	}

	private Transform AIT
	{
		get
		{
			return (!(DHMain.playerFunction != null)) ? null : DHMain.playerFunction.T_transform;
		}
	}

	public BehaveResult Tick(Tree sender, bool init)
	{
		return BehaveResult.Success;
	}

	public BehaveResult Tick(Tree sender)
	{
		return BehaveResult.Success;
	}

	/// <summary>
	/// Once the tree resets, the game-over index stays selected if the player is already dead.
	/// </summary>
	public void Reset(Tree sender)
	{
		if (this.checkIsGameOver())
		{
			this.currentSelectPriority = BLPlayerOnhook.PriorityType.gameOver;
		}
	}

	/// <summary>
	/// Returns the child id at the position of currentSelectPriority. With gameOver = 0,
	/// sceneOverChecking = 1 and fight = 2, the third id is returned while fighting.
	/// </summary>
	public int SelectTopPriority(Tree sender, params int[] IDs)
	{
		return IDs[(int)this.currentSelectPriority];
	}

	private bool checkIsGameOver()
	{
		// Besides returning the result, it sets the gameOver priority, so any caller also changes
		// which branch is selected next.
		if (DHMain.playerFunction == null || DHMain.playerFunction.state == DHScripts_DH_CHAR_STATE.kStateDead || DHMain.playerFunction.PreDead)
		{
			this.currentSelectPriority = BLPlayerOnhook.PriorityType.gameOver;
			return true;
		}
		return false;
	}

	private bool checkIfSceneOver()
	{
		// True only when the last wave has ended, the enemy, boss and breakable counts add up to
		// zero, and all PK enemies are dead. Only then does it broadcast the skill-button message
		// and mark the scene as clear.
		if (!(BattleWindowMain.Self != null) || !BattleWindowMain.Self.m_endOfLastWave || BattleWindowMain.Self.GetEnemyTotal() + BattleWindowMain.Self.GetBossTotal() + BattleWindowMain.Self.GetBreakTotal() > 0 || !BattleWindowMain.Self.CheckPKEnemyAllDead())
		{
			return false;
		}
		Messenger.Broadcast<GameObject>("DELEGATE_NAME_SKILL_BTN_CLICK", null);
		DHHookLoop.m_currentSceneClear = true;
		return true;
	}

	/// <summary>
	/// An item is chosen only when no live non-breakable enemy blocks it while the block is not
	/// clear. If there is no enemy, or the enemy is a breakable and the block is clear, the item
	/// wins. Otherwise the item must be nearer on x than the enemy, and neither an attack nor a
	/// skill can be ready.
	/// </summary>
	private bool checkIfHasPickItem()
	{
		GameObject nearestEnemy = this.findNearestEnemy(false);
		if (nearestEnemy != null && this.enemyScript.type != DHScripts_DH_CHAR_TYPE.kBreakableObj && !DHMain.playerFunction.IsBlockClear)
		{
			this.currentPickItem = null;
			return false;
		}
		if (BattleWindowMain.Self == null)
		{
			this.currentPickItem = null;
			return false;
		}
		this.currentPickItem = BattleWindowMain.Self.GetDropItemNearest();
		if (this.currentPickItem == null)
		{
			return false;
		}
		if (this.currentPickItem.mDropItemObj == null || this.currentPickItem.mDropItemScript == null || this.currentPickItem.mDropItemScript.HasEnter)
		{
			this.currentPickItem = null;
			return false;
		}
		if (nearestEnemy == null || (this.enemyScript != null && this.enemyScript.type == DHScripts_DH_CHAR_TYPE.kBreakableObj && DHMain.playerFunction.IsBlockClear))
		{
			return true;
		}
		// With the player at x 0, an item at 2 and an enemy at 5, the item is closer and is picked
		// unless an attack or skill is ready.
		float itemDistanceX = Mathf.Abs(this.AIT.position.x - this.currentPickItem.mDropItemObj.transform.position.x);
		float enemyDistanceX = Mathf.Abs(this.AIT.position.x - nearestEnemy.transform.position.x);
		if (itemDistanceX > enemyDistanceX || this.checkIfCanAttack() || this.checkIfHasSkillReady())
		{
			this.currentPickItem = null;
			return false;
		}
		return true;
	}

	private void DoPickItem()
	{
		if (this.currentPickItem != null)
		{
			if (this.currentPickItem.mDropItemObj == null || this.currentPickItem.mDropItemScript == null || this.currentPickItem.mDropItemScript.HasEnter)
			{
				this.currentPickItem = null;
			}
			else
			{
				DHMain.playerFunction.moveToPosition(this.currentPickItem.mTargetPos, false, false);
			}
		}
	}

	/// <summary>
	/// Clearing enemyScript here means that code running after a non-null result can read
	/// enemyScript directly.
	/// </summary>
	private GameObject checkIfHasEnemy()
	{
		if (this.enemyScript != null && this.enemyScript.gameObject != null && !this.enemyScript.PreDead && this.enemyScript.gameObject.activeSelf)
		{
			return this.enemyScript.gameObject;
		}
		this.enemyScript = null;
		return null;
	}

	private bool checkIfEnemyBreakableObj()
	{
		return this.checkIfHasEnemy() != null && this.enemyScript.type == DHScripts_DH_CHAR_TYPE.kBreakableObj;
	}

	/// <summary>
	/// When there is no live target, the nearest enemy becomes the target. A different live target
	/// is replaced only if the new one is less than half the squared distance away and at least 2 s
	/// have passed since the last switch. isDepth is passed straight to BattleWindowMain.
	/// </summary>
	private GameObject findNearestEnemy(bool isDepth = false)
	{
		if (BattleWindowMain.Self != null)
		{
			BattleWindowMain.CharacterItem characterItem = BattleWindowMain.Self.FindNearestEnemy(null, isDepth);
			if (characterItem != null && characterItem.m_characterObj != null)
			{
				if (this.checkIfHasEnemy() != null && this.EnemyT != characterItem.m_characterObj.transform)
				{
					float currentSqrDistance = DHUtils.SqlMagnitude(this.AIT.position, this.EnemyT.position);
					float nearestSqrDistance = DHUtils.SqlMagnitude(this.AIT.position, characterItem.m_characterObj.transform.position);
					// With a current target at squared distance 16, a candidate at 6 is under 8
					// and takes over, provided 2 s have passed since the last switch.
					if (nearestSqrDistance < currentSqrDistance * 0.5f && Time.realtimeSinceStartup - this.preChangedEnemyTime >= TIME_OF_CHANGED_ENEMY_INTERVAL)
					{
						this.preChangedEnemyTime = Time.realtimeSinceStartup;
						this.enemyScript = ((!(characterItem.m_characterScr != null)) ? null : characterItem.m_characterScr);
					}
				}
				else
				{
					this.enemyScript = ((!(characterItem.m_characterScr != null)) ? null : characterItem.m_characterScr);
				}
			}
		}
		return (this.enemyScript == null || !(this.enemyScript.gameObject != null) || !this.enemyScript.gameObject.activeSelf) ? null : this.enemyScript.gameObject;
	}

	private void updateTheClosestEnemy()
	{
		this.findNearestEnemy(false);
	}

	private void DoGoToFoundEnemy()
	{
		// Does nothing once the player is within one unit of the goal, so the move order is not
		// sent again each tick.
		if (this.checkIfMoveOver(this.PositionOfFoundEnemy, DHMain.playerFunction.transform.position))
		{
		}
		else
		{
			DHMain.playerFunction.moveToPosition(this.PositionOfFoundEnemy, true, false);
		}
	}

	/// <summary>
	/// 屏幕外的敌人位置.
	/// </summary>
	/// <value>The position of found enemy.</value>
	private Vector3 PositionOfFoundEnemy
	{
		get
		{
			if (!this.m_isFoundAtBlockRight)
			{
				// When the block is clear the goal moves 2 units further right. With a
				// BlockTriggerSize.x of 10 it is x 11.7, and 9.7 when the block is not clear.
				return new Vector3(DHMain.playerFunction.BlockTriggerSize.x - 0.3f + ((!DHMain.playerFunction.IsBlockClear) ? 0f : 2f), 0f, 0f);
			}
			return new Vector3(DHMain.currentScene.m_sceneLimitMaxX + 0.3f, 0f, 0f);
		}
	}

	/// <summary>
	/// 判断移动是否完成
	/// </summary>
	/// <returns><c>true</c>, if if move over was checked, <c>false</c> otherwise.</returns>
	private bool checkIfMoveOver(Vector3 toPos, Vector3 fromPos)
	{
		// The y of the player is dropped, so only x and z differ from the goal, which has y 0. The
		// squared test of 1 means a distance of 1 unit.
		fromPos = new Vector3(fromPos.x, 0f, fromPos.z);
		return (toPos - fromPos).sqrMagnitude <= 1f;
	}

	private bool checkIfPlaySkilling()
	{
		return !(this.checkIfHasEnemy() == null) && this.currentAdvancedAction != null && DHMain.playerFunction.IsSkillActionState;
	}

	private void DoSkillManualMove()
	{
		if (this.checkIfHasEnemy() == null)
		{
			return;
		}
		// At most once every 0.2 s while a manual-move skill plays, it walks to a random point
		// within one unit of the enemy, keeping the player's height.
		if (this.currentAdvancedAction != null && this.currentAdvancedAction.ManualMove && Time.realtimeSinceStartup - this.currentSkillMMTime > 0.2f)
		{
			this.currentSkillMMTime = Time.realtimeSinceStartup;
			Vector3 vector = UnityEngine.Random.insideUnitSphere;
			Vector3 position = this.enemyScript.transform.position + vector;
			Vector3 pos = new Vector3(position.x, DHMain.playerFunction.transform.position.y, position.z);
			DHMain.playerFunction.moveToPosition(pos, false, false);
		}
	}

	private bool checkIfHasSkillReady()
	{
		if (this.checkIfHasEnemy() == null)
		{
			return false;
		}
		if (this.checkIfEnemyBreakableObj())
		{
			return false;
		}
		// Cleared first, so that a failed search leaves no skill for DoSkill or
		// checkIfPlaySkilling to use.
		this.currentAdvancedAction = null;
		this.updateTheClosestEnemy();
		DHAction[] readyAdvancedActionArray = DHMain.playerFunction.GetReadyAdvancedActionArray();
		bool enemyOnLeft = this.EnemyT.position.x < this.AIT.position.x;
		if (readyAdvancedActionArray != null && readyAdvancedActionArray.Length > 0)
		{
			for (int i = 0; i < readyAdvancedActionArray.Length; i++)
			{
				Vector4 attackRect = readyAdvancedActionArray[i].AttackRect;
				Vector4 enemyRect = Vector4.zero;
				attackRect.x += this.AIT.position.x;
				attackRect.y += this.AIT.position.z;
				if (enemyOnLeft)
				{
					// Mirrors the skill rectangle about the player's x when the enemy is on the
					// left. With the player at 10, an offset of 1 and a width of 3, the span
					// 11..14 becomes 6..9.
					attackRect.x = this.AIT.position.x * 2f - attackRect.x - attackRect.z;
				}
				Bounds bounds = this.enemyScript.BeHitBox.collider.bounds;
				enemyRect.x = bounds.center.x - bounds.size.x / 2f;
				enemyRect.y = bounds.center.z - bounds.size.z / 2f;
				enemyRect.z = bounds.size.x;
				enemyRect.w = bounds.size.z;
				// Axis-aligned overlap of the skill rectangle with the enemy hit box on the x/z
				// ground plane.
				if (attackRect.x <= enemyRect.x + enemyRect.z && attackRect.x + attackRect.z >= enemyRect.x && attackRect.y <= enemyRect.y + enemyRect.w && attackRect.y + attackRect.w >= enemyRect.y)
				{
					this.currentAdvancedAction = readyAdvancedActionArray[i];
					// The first skill that overlaps decides the result, even if it is not
					// AttackReady; skills later in the array are not tried.
					return this.currentAdvancedAction.AttackReady;
				}
			}
		}
		else
		{
			return false;
		}
		return false;
	}

	private void DoSkill()
	{
		if (this.checkIfHasEnemy() == null)
		{
			return;
		}
		if (this.currentAdvancedAction != null && this.currentAdvancedAction.AttackReady)
		{
			bool hasDir = this.EnemyT.position.x < this.AIT.position.x;
			DHMain.playerFunction.RunSkill(this.currentAdvancedAction.SlotIndex, hasDir, true);
		}
	}

	private Vector3 PosFromEnemyXZ
	{
		get
		{
			return new Vector3(this.enemyScript.transform.position.x, DHMain.playerFunction.transform.position.y, this.enemyScript.transform.position.z);
		}
	}

	private bool checkIfCanAttack()
	{
		if (this.checkIfHasEnemy() == null)
		{
			return false;
		}
		this.updateTheClosestEnemy();
		bool enemyOnLeft = this.enemyScript.transform.position.x < DHMain.playerFunction.transform.position.x;
		float distanceX = Mathf.Abs(DHMain.playerFunction.transform.position.x - this.PosFromEnemyXZ.x);
		float distanceZ = Mathf.Abs(DHMain.playerFunction.transform.position.z - this.PosFromEnemyXZ.z);
		DHAction baseAction = DHMain.playerFunction.BaseActionAtIndex(0);
		Vector2 attackRange = baseAction.AttackRange;
		// A range with either side at zero falls back to 3 by 2.
		if (attackRange.x == 0f || attackRange.y == 0f)
		{
			attackRange = new Vector2(3f, 2f);
		}
		float enemyRadius = 0.5f;
		if (this.enemyScript.Controller != null)
		{
			enemyRadius = this.enemyScript.Controller.radius;
		}
		if (enemyOnLeft)
		{
			// With the player at the origin, a range of 3 by 2 and a radius of 0.5, an enemy on
			// the left hits if its x is at least -3.5 and its z is within ±1.5.
			float minX = this.AIT.position.x - attackRange.x - enemyRadius;
			float maxZ = this.AIT.position.z + attackRange.y * 0.5f + enemyRadius;
			float minZ = this.AIT.position.z - attackRange.y * 0.5f - enemyRadius;
			if (this.EnemyT.position.x >= minX && this.EnemyT.position.z >= minZ && this.EnemyT.position.z <= maxZ)
			{
				return true;
			}
		}
		else
		{
			float maxX = this.AIT.position.x + attackRange.x + enemyRadius;
			float maxZ = this.AIT.position.z + attackRange.y * 0.5f + enemyRadius;
			float minZ = this.AIT.position.z - attackRange.y * 0.5f - enemyRadius;
			if (this.EnemyT.position.x <= maxX && this.EnemyT.position.z >= minZ && this.EnemyT.position.z <= maxZ)
			{
				return true;
			}
		}
		// When out of reach, the walk target is 0.8 of attackRadius from the enemy on the player's
		// side. With the enemy at x 10, on the player's right, and a radius of 4, the target is at
		// x 6.8.
		if (distanceX > this.attackRadius || distanceZ > 2f)
		{
			if (enemyOnLeft)
			{
				this.posOfAttack = this.PosFromEnemyXZ + Vector3.right * this.attackRadius * 0.8f;
			}
			else
			{
				this.posOfAttack = this.PosFromEnemyXZ - Vector3.right * this.attackRadius * 0.8f;
			}
			return false;
		}
		Vector3 from = new Vector3(this.enemyScript.transform.position.x, 0f, this.enemyScript.transform.position.z) - new Vector3(DHMain.playerFunction.transform.position.x, 0f, DHMain.playerFunction.transform.position.z);
		float angle = 0f;
		if (!enemyOnLeft)
		{
			angle = Vector3.Angle(from, Vector3.right);
		}
		else
		{
			angle = Vector3.Angle(from, Vector3.right * -1f);
		}
		angle = Mathf.Abs(angle);
		// Close enough in x and z, or nearly level within 10 degrees, still counts as a hit.
		if (distanceX <= 1.3f && distanceZ <= 1f)
		{
			return true;
		}
		if (angle <= 10f && distanceZ <= 1f)
		{
			return true;
		}
		if (enemyOnLeft)
		{
			this.posOfAttack = this.PosFromEnemyXZ + Vector3.right * this.attackRadius * 0.8f;
		}
		else
		{
			this.posOfAttack = this.PosFromEnemyXZ - Vector3.right * this.attackRadius * 0.8f;
		}
		return false;
	}

	private void DoAttack()
	{
		// Sends at most one attack every 0.1 s, however often the tree ticks.
		if (Time.realtimeSinceStartup - this.currentAttackTime <= 0.1f)
		{
			return;
		}
		this.currentAttackTime = Time.realtimeSinceStartup;
		bool hasDir = this.enemyScript.transform.position.x < DHMain.playerFunction.transform.position.x;
		DHMain.playerFunction.RunAttack(hasDir, true);
	}

	private void DoCometoEnemy()
	{
		this.findNearestEnemy(false);
		// A squared distance under 0.2, about 0.45 units, counts as arrived. The full vector is
		// compared here, height included.
		if ((DHMain.playerFunction.transform.position - this.posOfAttack).sqrMagnitude < 0.2f)
		{
		}
		else
		{
			DHMain.playerFunction.moveToPosition(this.posOfAttack, true, false);
		}
	}

	private Vector3 posOfAttack
	{
		get
		{
			return this.m_posOfAttack;
		}
		set
		{
			this.m_posOfAttack = value;
		}
	}

	private bool checkIfNeedHealing()
	{
		if (DHBattleUIPotionBtn.Self == null || DHMain.playerFunction == null || DHMain.playerFunction.HpMax == 0L)
		{
			return false;
		}
		// The product with 1f turns the long hp into a float. For example, 400 out of 1000 gives
		// 0.4, which is under 0.5, so the potion button is pressed if it can be clicked.
		float hpRate = DHMain.playerFunction.hp * 1f / DHMain.playerFunction.HpMax;
		if (hpRate < 0.5f && DHBattleUIPotionBtn.Self.CanClick)
		{
			DHBattleUIPotionBtn.Self.OnPress(true);
			return true;
		}
		return false;
	}

	private void OnDestroy()
	{
		// Clears the static reference so Self does not return a destroyed component.
		BTPlayerOnhook.instance = null;
	}
}
