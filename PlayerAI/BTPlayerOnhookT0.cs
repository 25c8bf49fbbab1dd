/*
 * Runs a two-phase behaviour tree for a player agent. The root node first runs a parallel of an
 * item-pickup call and a target-finding call. Once that parallel succeeds, the root runs a
 * fallback that tries self-healing, skill, attack and approaching the enemy in turn. Each leaf
 * calls the sender tree's TickAgent with an action ID. TickAgent dispatches to delegates bound by
 * ID through the Set*Forward methods or ReflectForwards, or else to the agent's own Tick. Reset
 * cascades from Reset0 down the nodes, and each node's rstN flag makes it skip nodes not ticked
 * since their last reset.
 */
#pragma warning disable 109
using Behave.Runtime;
using System;
using Resources = Behave.Runtime.Resources;

/// <summary>
/// The root is Tick0; fields idxN, compN_M, initN and rstN hold each node's progress between ticks,
/// so a Running node resumes where it stopped.
/// </summary>
public class BTPlayerOnhookT0 : Tree {
	// variables
	private float activeFloatParameter;
	private IAgent activeAgent;
	private object activeData;
	private Tree activeReferenceTree;

	/// <summary>
	/// Set from Resources.Time at the start of each public Tick call.
	/// </summary>
	private float lastTickTime;
	private int lastTicked;

	/// <summary>
	/// True only while Tick is executing; Reset checks it to postpone a reset that arrives
	/// mid-tick.
	/// </summary>
	private bool tickActive;
	/// <summary>
	/// Set by a Reset call made during a tick; Tick performs that reset after the traversal
	/// finishes.
	/// </summary>
	private bool resetRequest;
	/// <summary>
	/// Holds the init flag of the most recent TickAgent call and is not cleared afterwards, so
	/// TickInit reports the last call's value.
	/// </summary>
	private bool init;

	// tick forwards
	private TickForward AIFDoPickItem;
	private TickForward ATFDoPickItem;
	private ResetForward ARFDoPickItem;
	private TickForward AIFDoFindTarget;
	private TickForward ATFDoFindTarget;
	private ResetForward ARFDoFindTarget;
	private TickForward AIFDoSelfHealing;
	private TickForward ATFDoSelfHealing;
	private ResetForward ARFDoSelfHealing;
	private TickForward AIFDoSkill;
	private TickForward ATFDoSkill;
	private ResetForward ARFDoSkill;
	private TickForward AIFDoAttack;
	private TickForward ATFDoAttack;
	private ResetForward ARFDoAttack;
	private TickForward AIFDoCometoEnemy;
	private TickForward ATFDoCometoEnemy;
	private ResetForward ARFDoCometoEnemy;

	// node variables
	private int activeComponent = -1;
	private int activeID = -1;
	private string activeStringParameter = string.Empty;

	private BLPlayerOnhook.ContextType activeContext = BLPlayerOnhook.ContextType.Unknown;
	// decorator variables
	private BLPlayerOnhook.ActionType lastTickedAction = BLPlayerOnhook.ActionType.Unknown;
	private BLPlayerOnhook.DecoratorType lastTickedDecorator = BLPlayerOnhook.DecoratorType.Unknown;

	// select variables
	private int idx0;
	private bool rst0;
	// parallel variables
	private bool comp1_0, comp1_1;
	private bool rst1;
	// call variables
	private bool init2 = true;
	private bool rst2;
	// call variables
	private bool init3 = true;
	private bool rst3;
	// select variables
	private int idx4;
	private bool rst4;
	// sequence variables
	private bool init5 = true;
	private bool rst5;
	// sequence variables
	private bool init6 = true;
	private bool rst6;
	// sequence variables
	private bool init7 = true;
	private bool rst7;
	// sequence variables
	private bool init8 = true;
	private bool rst8;

	/// <summary>
	/// Core.Init runs before Init and forward binding; with reflectAgent set, the agent's methods
	/// are bound by name.
	/// </summary>
	internal BTPlayerOnhookT0(IAgent agent, bool reflectAgent) {
		Core.Init();
		Init(agent);
		if (reflectAgent) {
			ReflectForwards(agent);
		}
	}

	internal BTPlayerOnhookT0(IAgent agent): this(agent, true) {}
	/// <summary>
	/// Initialises only the runtime core; no agent is attached and no forwards are bound.
	/// </summary>
	internal BTPlayerOnhookT0() {
		Core.Init();
	}

	public override Type LibraryActions { get { return typeof(BLPlayerOnhook.ActionType); } }

	public override bool TickActive { get { return tickActive; } }

	public override int ActiveContext { get { return (int)activeContext;} set { activeContext = (BLPlayerOnhook.ContextType)value; } }

	public override float Frequency { get { return 25; } }

	public override int ActiveID { get { return activeID; } }

	public override string ActiveStringParameter { get { return activeStringParameter; } }

	public override float ActiveFloatParameter { get { return activeFloatParameter; } }

	public override IAgent ActiveAgent { get { return activeAgent; } }
	public override object ActiveData { get { return activeData; } }

	public override int LastTicked { get { return lastTicked; } }
	/// <summary>
	/// Writing either this setter or LastTickedDecorator also overwrites lastTicked, so LastTicked
	/// holds whichever was written last.
	/// </summary>
	public override int LastTickedAction { get { return (int)lastTickedAction; } set { lastTickedAction = (BLPlayerOnhook.ActionType)value; lastTicked = (int)lastTickedAction; } }
	public override int LastTickedDecorator { get { return (int)lastTickedDecorator; } set { lastTickedDecorator = (BLPlayerOnhook.DecoratorType)value; lastTicked = (int)lastTickedDecorator; } }
	public override float LastTickTime { get { return lastTickTime; } }
	public override string Name { get { return "HookBaseCollect/Killing"; } }
	public override string ToString() { return Name; }

	public override int ActiveComponent { get { return activeComponent; } }

	public override bool TickInit { get { return init; } }

	public override Tree ActiveReferenceTree { get { return activeReferenceTree; } }

	public override int DataSize { get { return 74; } }

	public override bool DebugAvailable { get { return false; } }

	public override byte[] AssetData { get { return null; } }

	/// <summary>
	/// Always reports true and ignores assigned values.
	/// </summary>
	public override bool Plugged { get { return true; } set { } }

	/// <summary>
	/// Entering a node clears the reference tree, so ActiveReferenceTree is null for every node of
	/// this tree.
	/// </summary>
	private void SetActiveComponent(int id) {
		activeComponent = id;
		activeReferenceTree = (null);
	}

	/// <summary>
	/// Agent and data are exposed through ActiveAgent and ActiveData only for the duration of the
	/// traversal. tickActive stays true until Tick0 returns, so a Reset issued from inside an
	/// action is queued and runs afterwards with the same agent, sender and data.
	/// </summary>
	public override BehaveResult Tick(IAgent agent, Tree sender, object data) {
		tickActive = true;
		
		activeAgent = agent;
		activeData = data;
		lastTickTime = Resources.Time;
		BehaveResult rst = Tick0(sender);
		activeData = null;
		activeAgent = null;
		tickActive = false;
		if (resetRequest)
			Reset(agent, sender, data);

		return rst;
	}
	
	/// <summary>
	/// Called mid-tick, it only records the request and returns. Otherwise it resets the node tree
	/// and clears the last-ticked action, decorator and context back to Unknown.
	/// </summary>
	public override void Reset(IAgent agent, Tree sender, object data) {
		if (tickActive) {
			resetRequest=true;
			return;
		}

		resetRequest = false;

		activeAgent = agent;
		activeData = data;
		Reset0(sender);
		activeData = null;
		activeAgent = null;

		lastTickedAction = BLPlayerOnhook.ActionType.Unknown;
		lastTickedDecorator = BLPlayerOnhook.DecoratorType.Unknown;	
		activeContext = BLPlayerOnhook.ContextType.Unknown;
	}

	// Calling agent actions and conditions
	public override BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter) {
		BehaveResult rst = BehaveResult.Success;

		// Setting call parameters
		this.activeID = id;
		this.init = init;
		this.activeStringParameter = stringParameter;
		this.activeFloatParameter = floatParameter;

		switch(id) {
		case 12:
			// Only a Failure from the init forward stops the call; Success and Running both
			// continue to the tick step in the same call.
			if (init && AIFDoPickItem != null && AIFDoPickItem(sender) == BehaveResult.Failure) {
				rst = BehaveResult.Failure;
				break;
			}
			if (ATFDoPickItem != null) {
				rst = ATFDoPickItem(sender);
			}
			else {
				rst = sender.ActiveAgent.Tick(sender);
			}
			break;
		case 7:
			if (init && AIFDoFindTarget != null && AIFDoFindTarget(sender) == BehaveResult.Failure) {
				rst = BehaveResult.Failure;
				break;
			}
			if (ATFDoFindTarget != null) {
				rst = ATFDoFindTarget(sender);
			}
			else {
				rst = sender.ActiveAgent.Tick(sender);
			}
			break;
		case 14:
			if (init && AIFDoSelfHealing != null && AIFDoSelfHealing(sender) == BehaveResult.Failure) {
				rst = BehaveResult.Failure;
				break;
			}
			if (ATFDoSelfHealing != null) {
				rst = ATFDoSelfHealing(sender);
			}
			else {
				rst = sender.ActiveAgent.Tick(sender);
			}
			break;
		case 15:
			if (init && AIFDoSkill != null && AIFDoSkill(sender) == BehaveResult.Failure) {
				rst = BehaveResult.Failure;
				break;
			}
			if (ATFDoSkill != null) {
				rst = ATFDoSkill(sender);
			}
			else {
				rst = sender.ActiveAgent.Tick(sender);
			}
			break;
		case 2:
			if (init && AIFDoAttack != null && AIFDoAttack(sender) == BehaveResult.Failure) {
				rst = BehaveResult.Failure;
				break;
			}
			if (ATFDoAttack != null) {
				rst = ATFDoAttack(sender);
			}
			else {
				rst = sender.ActiveAgent.Tick(sender);
			}
			break;
		case 5:
			if (init && AIFDoCometoEnemy != null && AIFDoCometoEnemy(sender) == BehaveResult.Failure) {
				rst = BehaveResult.Failure;
				break;
			}
			if (ATFDoCometoEnemy != null) {
				rst = ATFDoCometoEnemy(sender);
			}
			else {
				rst = sender.ActiveAgent.Tick(sender);
			}
			break;
		default:
			Resources.LogError("Tree evaluation error: Invalid ID: " + id);
			rst = BehaveResult.Failure;
			break;
		}

		// Reset call parameters
		activeID = -1;
		activeStringParameter = string.Empty;
		activeFloatParameter = 0;

		return rst;
	}
	
	/// <summary>
	/// When a reset forward is bound for the ID, it runs and the method returns with only activeID
	/// cleared; the string and float parameters keep their passed values. Any other ID, including
	/// 13 and unbound actions, falls through to the agent's own Reset.
	/// </summary>
	public override void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter) {
		// Setting call parameters
		this.activeID = id;
		this.activeStringParameter = stringParameter;
		this.activeFloatParameter = floatParameter;
	
		switch(id) {
		case 12:
			if (ARFDoPickItem != null) {
				ARFDoPickItem(sender); activeID = -1;
				return;
			}
			break;
		case 7:
			if (ARFDoFindTarget != null) {
				ARFDoFindTarget(sender); activeID = -1;
				return;
			}
			break;
		case 14:
			if (ARFDoSelfHealing != null) {
				ARFDoSelfHealing(sender); activeID = -1;
				return;
			}
			break;
		case 15:
			if (ARFDoSkill != null) {
				ARFDoSkill(sender); activeID = -1;
				return;
			}
			break;
		case 2:
			if (ARFDoAttack != null) {
				ARFDoAttack(sender); activeID = -1;
				return;
			}
			break;
		case 5:
			if (ARFDoCometoEnemy != null) {
				ARFDoCometoEnemy(sender); activeID = -1;
				return;
			}
			break;
		case 13:
			break;
		}
	
		// Default behavior
		sender.ActiveAgent.Reset(sender);
	
		// Reset call parameters
		activeID = -1;
		activeStringParameter = string.Empty;
		activeFloatParameter = 0;
	}
	
	/// <summary>
	/// Returns false and changes nothing for an ID that is not one of the six actions. Passing null
	/// clears the binding, and TickAgent then skips the init step for that action.
	/// </summary>
	public override bool SetInitForward(int id, TickForward init) {
		switch(id) {
		case 12:
			AIFDoPickItem = init;
			break;
		case 7:
			AIFDoFindTarget = init;
			break;
		case 14:
			AIFDoSelfHealing = init;
			break;
		case 15:
			AIFDoSkill = init;
			break;
		case 2:
			AIFDoAttack = init;
			break;
		case 5:
			AIFDoCometoEnemy = init;
			break;
		default:
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Binding null makes TickAgent fall back to ticking the sender's agent for that ID.
	/// </summary>
	public override bool SetTickForward(int id, TickForward tick) {
		switch(id) {
		case 12:
			ATFDoPickItem = tick;
			break;
		case 7:
			ATFDoFindTarget = tick;
			break;
		case 14:
			ATFDoSelfHealing = tick;
			break;
		case 15:
			ATFDoSkill = tick;
			break;
		case 2:
			ATFDoAttack = tick;
			break;
		case 5:
			ATFDoCometoEnemy = tick;
			break;
		default:
			return false;
		}
		return true;
	}
	
	public override bool SetResetForward(int id, ResetForward reset) {
		switch(id) {
		case 12:
			ARFDoPickItem = reset;
			break;
		case 7:
			ARFDoFindTarget = reset;
			break;
		case 14:
			ARFDoSelfHealing = reset;
			break;
		case 15:
			ARFDoSkill = reset;
			break;
		case 2:
			ARFDoAttack = reset;
			break;
		case 5:
			ARFDoCometoEnemy = reset;
			break;
		default:
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Binds each action ID to the method of the same name on target through the base class; a null
	/// target binds nothing.
	/// </summary>
	public override void ReflectForwards(object target) {
		if (target != null) {
			base.ReflectForwards(target, 12, "DoPickItemAction");
			base.ReflectForwards(target, 7, "DoFindTargetAction");
			base.ReflectForwards(target, 14, "DoSelfHealingAction");
			base.ReflectForwards(target, 15, "DoSkillAction");
			base.ReflectForwards(target, 2, "DoAttackAction");
			base.ReflectForwards(target, 5, "DoCometoEnemyAction");
		}
	}
	
	/// <summary>
	/// Passes each of the eighteen forward fields by reference to Resources.ClearDelegate with
	/// target, one init, tick and reset field for each of the six actions.
	/// </summary>
	public override void ResetForwards(object target) {
		Resources.ClearDelegate<TickForward>(ref AIFDoPickItem, target);
		Resources.ClearDelegate<TickForward>(ref ATFDoPickItem, target);
		Resources.ClearDelegate<ResetForward>(ref ARFDoPickItem, target);
		Resources.ClearDelegate<TickForward>(ref AIFDoFindTarget, target);
		Resources.ClearDelegate<TickForward>(ref ATFDoFindTarget, target);
		Resources.ClearDelegate<ResetForward>(ref ARFDoFindTarget, target);
		Resources.ClearDelegate<TickForward>(ref AIFDoSelfHealing, target);
		Resources.ClearDelegate<TickForward>(ref ATFDoSelfHealing, target);
		Resources.ClearDelegate<ResetForward>(ref ARFDoSelfHealing, target);
		Resources.ClearDelegate<TickForward>(ref AIFDoSkill, target);
		Resources.ClearDelegate<TickForward>(ref ATFDoSkill, target);
		Resources.ClearDelegate<ResetForward>(ref ARFDoSkill, target);
		Resources.ClearDelegate<TickForward>(ref AIFDoAttack, target);
		Resources.ClearDelegate<TickForward>(ref ATFDoAttack, target);
		Resources.ClearDelegate<ResetForward>(ref ARFDoAttack, target);
		Resources.ClearDelegate<TickForward>(ref AIFDoCometoEnemy, target);
		Resources.ClearDelegate<TickForward>(ref ATFDoCometoEnemy, target);
		Resources.ClearDelegate<ResetForward>(ref ARFDoCometoEnemy, target);
	}
	
	// Select
	private BehaveResult Tick0(Tree sender) {
		rst0 = true;
		SetActiveComponent(0);

		// Running is the only result that reaches the final return.
		BehaveResult tickAct = 0;
		switch(idx0) {
			case 0:
				tickAct = Tick1(sender);
				break;
			case 1:
				tickAct = Tick4(sender);
				break;
			default:
				// idx0 is back to 0 after every Reset0, so this case only returns Success without
				// ticking a child.
				Reset0(sender); return BehaveResult.Success;
		}
	
		switch (tickAct) {
			case BehaveResult.Success: 
				idx0++;
				if (idx0 >= 2) { Reset0(sender); return BehaveResult.Success; }
				return BehaveResult.Running;
			case BehaveResult.Failure: Reset0(sender); return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}
	
	/// <summary>
	/// The rst0 guard makes repeated resets cheap. Child resets follow the same guard, so only
	/// nodes ticked since their last reset call ResetAgent.
	/// </summary>
	private void Reset0(Tree sender) {
		if (!rst0)
			return;
		idx0 = 0;
		Reset1(sender);
		Reset4(sender);
		rst0 = false;
	}

	// Parallel
	private BehaveResult Tick1(Tree sender) {
		rst1 = true;
		SetActiveComponent(1);
		
		bool failure = false;
		if (!comp1_0) {
			BehaveResult childState = Tick2(sender);
			if (childState == BehaveResult.Success)
				comp1_0 = true;
			else if (childState == BehaveResult.Failure)
				failure = true;
		}
		if (!comp1_1) {
			BehaveResult childState = Tick3(sender);
			if (childState == BehaveResult.Success)
				comp1_1 = true;
			else if (childState == BehaveResult.Failure)
				failure = true;
		}
		
		if (failure) {
			Reset1(sender);
			return BehaveResult.Failure;
		}
		if (comp1_0 || comp1_1) {
			Reset1(sender);
			return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}
	
	/// <summary>
	/// Clears both completion flags so the next entry runs both children again.
	/// </summary>
	private void Reset1(Tree sender) {
		if (!rst1)
			return;
		comp1_0 = false;
		comp1_1 = false;
		Reset2(sender);
		Reset3(sender);
		rst1 = false;
	}

	// Call
	private BehaveResult Tick2(Tree sender) {
		rst2 = true;
		SetActiveComponent(2);
		
		// Call
		BehaveResult _2 = sender.TickAgent(12, init2, sender, string.Empty, 0);
		sender.LastTickedAction = 12;
		// After Running, the next call continues the action rather than starting it; after Success
		// or Failure, the next call starts fresh.
		init2 = _2 == BehaveResult.Running ? false : true;
		
		// A finished call is reset at once, so ResetAgent runs after every Success or Failure as
		// well as on external resets.
		if (_2 == BehaveResult.Success) {
			Reset2(sender);
			return BehaveResult.Success;
		}
		if (_2 == BehaveResult.Failure) {
			Reset2(sender);
			return BehaveResult.Failure;
		}

		return BehaveResult.Running;
	}
	
	/// <summary>
	/// Restores the fresh-start flag before asking the sender to reset action 12.
	/// </summary>
	private void Reset2(Tree sender) {
		if (!rst2)
			return;
		
		// Reset Call
		init2 = true;
		sender.ResetAgent(12, sender, string.Empty, 0);
		rst2 = false;
	}

	// Call
	private BehaveResult Tick3(Tree sender) {
		rst3 = true;
		SetActiveComponent(3);
		
		// Call
		BehaveResult _3 = sender.TickAgent(7, init3, sender, string.Empty, 0);
		sender.LastTickedAction = 7;
		init3 = _3 == BehaveResult.Running ? false : true;
		
		if (_3 == BehaveResult.Success) {
			Reset3(sender);
			return BehaveResult.Success;
		}
		if (_3 == BehaveResult.Failure) {
			Reset3(sender);
			return BehaveResult.Failure;
		}

		return BehaveResult.Running;
	}
	
	private void Reset3(Tree sender) {
		if (!rst3)
			return;
		
		// Reset Call
		init3 = true;
		sender.ResetAgent(7, sender, string.Empty, 0);
		rst3 = false;
	}

	// Select
	private BehaveResult Tick4(Tree sender) {
		rst4 = true;
		SetActiveComponent(4);

		BehaveResult tickAct = 0;
		switch(idx4) {
			case 0:
				tickAct = Tick5(sender);
				break;
			case 1:
				tickAct = Tick6(sender);
				break;
			case 2:
				tickAct = Tick7(sender);
				break;
			case 3:
				tickAct = Tick8(sender);
				break;
			default:
				// Reached only if idx4 is outside 0 to 3 on entry; it resets and reports Failure.
				Reset4(sender); return BehaveResult.Failure;
		}
	
		switch (tickAct) {
			case BehaveResult.Failure: 
				idx4++;
				if (idx4 >= 4) { Reset4(sender); return BehaveResult.Failure; }
				return BehaveResult.Running;
			case BehaveResult.Success: Reset4(sender); return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}
	
	/// <summary>
	/// Resets all four children, but each reset does nothing unless that child was ticked since its
	/// last reset.
	/// </summary>
	private void Reset4(Tree sender) {
		if (!rst4)
			return;
		idx4 = 0;
		Reset5(sender);
		Reset6(sender);
		Reset7(sender);
		Reset8(sender);
		rst4 = false;
	}

	// Call
	private BehaveResult Tick5(Tree sender) {
		rst5 = true;
		SetActiveComponent(5);
		
		// Call
		BehaveResult _5 = sender.TickAgent(14, init5, sender, string.Empty, 0);
		sender.LastTickedAction = 14;
		init5 = _5 == BehaveResult.Running ? false : true;
		
		if (_5 == BehaveResult.Success) {
			Reset5(sender);
			return BehaveResult.Success;
		}
		if (_5 == BehaveResult.Failure) {
			Reset5(sender);
			return BehaveResult.Failure;
		}

		return BehaveResult.Running;
	}
	
	private void Reset5(Tree sender) {
		if (!rst5)
			return;
		
		// Reset Call
		init5 = true;
		sender.ResetAgent(14, sender, string.Empty, 0);
		rst5 = false;
	}

	// Call
	private BehaveResult Tick6(Tree sender) {
		rst6 = true;
		SetActiveComponent(6);
		
		// Call
		BehaveResult _6 = sender.TickAgent(15, init6, sender, string.Empty, 0);
		sender.LastTickedAction = 15;
		init6 = _6 == BehaveResult.Running ? false : true;
		
		if (_6 == BehaveResult.Success) {
			Reset6(sender);
			return BehaveResult.Success;
		}
		if (_6 == BehaveResult.Failure) {
			Reset6(sender);
			return BehaveResult.Failure;
		}

		return BehaveResult.Running;
	}
	
	private void Reset6(Tree sender) {
		if (!rst6)
			return;
		
		// Reset Call
		init6 = true;
		sender.ResetAgent(15, sender, string.Empty, 0);
		rst6 = false;
	}

	// Call
	private BehaveResult Tick7(Tree sender) {
		rst7 = true;
		SetActiveComponent(7);
		
		// Call
		BehaveResult _7 = sender.TickAgent(2, init7, sender, string.Empty, 0);
		sender.LastTickedAction = 2;
		init7 = _7 == BehaveResult.Running ? false : true;
		
		if (_7 == BehaveResult.Success) {
			Reset7(sender);
			return BehaveResult.Success;
		}
		if (_7 == BehaveResult.Failure) {
			Reset7(sender);
			return BehaveResult.Failure;
		}

		return BehaveResult.Running;
	}
	
	private void Reset7(Tree sender) {
		if (!rst7)
			return;
		
		// Reset Call
		init7 = true;
		sender.ResetAgent(2, sender, string.Empty, 0);
		rst7 = false;
	}

	// Call
	private BehaveResult Tick8(Tree sender) {
		rst8 = true;
		SetActiveComponent(8);
		
		// Call
		BehaveResult _8 = sender.TickAgent(5, init8, sender, string.Empty, 0);
		sender.LastTickedAction = 5;
		init8 = _8 == BehaveResult.Running ? false : true;
		
		if (_8 == BehaveResult.Success) {
			Reset8(sender);
			return BehaveResult.Success;
		}
		if (_8 == BehaveResult.Failure) {
			Reset8(sender);
			return BehaveResult.Failure;
		}

		return BehaveResult.Running;
	}
	
	/// <summary>
	/// Restores the fresh-start flag and asks the sender to reset action 5.
	/// </summary>
	private void Reset8(Tree sender) {
		if (!rst8)
			return;
		
		// Reset Call
		init8 = true;
		sender.ResetAgent(5, sender, string.Empty, 0);
		rst8 = false;
	}
}
