/*
 * Runs a behaviour tree for a player agent, written out as one Tick/Reset method pair per node.
 * Tick enters Tick0, which asks the agent for a top priority and picks one of two branches. The
 * dead branch is decorator 8 guarding action 2. The fighting branch tries decorator 10 over action
 * 4 first, then falls back to the sub-tree held in ref6. Each numeric ID is handled by delegates
 * looked up in TickAgent and ResetAgent; they are bound by the Set*Forward methods or
 * ReflectForwards, and any that are unbound fall back to the agent's own Tick or Reset. Per-node
 * init flags mark a node's first tick, and rst flags mark which nodes need resetting, so a Reset
 * cascade touches only nodes ticked since the last reset.
 */
using Behave.Runtime;
using BLPlayerKill;

/// <summary>
/// Behave.Unity Tree class. 
/// </summary>
public class  BTPlayerKillT1 : Tree
{
	/// <summary>
	/// Index of the node method most recently entered through SetActiveComponent; stays -1 until
	/// the first tick.
	/// </summary>
	private int activeComponent = -1;
	private float activeFloatParameter;
	/// <summary>
	/// Holds the ID being dispatched only while TickAgent or ResetAgent runs; it is -1 at all other
	/// times.
	/// </summary>
	private int activeID = -1;
	private IAgent activeAgent;
	private object activeData;
	private Tree activeReferenceTree;
	private string activeStringParameter = string.Empty;
	private float lastTickTime;
	private int lastTicked;
	private ContextType activeContext = ContextType.Unknown;
	private ActionType lastTickedAction = ActionType.Unknown;
	private DecoratorType lastTickedDecorator = DecoratorType.Unknown;
	/// <summary>
	/// True only for the span of Tick, so a Reset arriving from inside a callback is recorded in
	/// resetRequest and run once the tick unwinds.
	/// </summary>
	private bool tickActive;
	private bool resetRequest;
	private bool init;
	/// <summary>
	/// A true flag means the node's next tick is its first, so TickAgent will run the init forward;
	/// Tick3 and Tick6 keep no such flag, and Tick3 tracks its progress with idx3 instead.
	/// </summary>
	private bool init0 = true, init1 = true, init2 = true, init4 = true, init5 = true;
	/// <summary>
	/// Each ID has three delegates: an init forward that runs on first ticks and can veto with
	/// Failure, a tick forward, and a reset forward. The A prefix marks actions and D marks
	/// decorators, matching the method names used in ReflectForwards.
	/// </summary>
	private TickForward AIFDoEscape; 
	private TickForward ATFDoEscape; 
	private ResetForward ARFDoEscape; 
	private TickForward AIFDoSkill; 
	private TickForward ATFDoSkill; 
	private ResetForward ARFDoSkill; 
	private TickForward AIFDoAttack; 
	private TickForward ATFDoAttack; 
	private ResetForward ARFDoAttack; 
	private TickForward AIFDoTracking; 
	private TickForward ATFDoTracking; 
	private ResetForward ARFDoTracking; 
	private TickForward AIFDoDead; 
	private TickForward ATFDoDead; 
	private ResetForward ARFDoDead; 
	private TickForward AIFDoIdle; 
	private TickForward ATFDoIdle; 
	private ResetForward ARFDoIdle; 
	private TickForward DIFDeEscape; 
	private TickForward DTFDeEscape; 
	private ResetForward DRFDeEscape; 
	private TickForward DIFDeDead; 
	private TickForward DTFDeDead; 
	private ResetForward DRFDeDead; 
	private TickForward DIFDeIdle; 
	private TickForward DTFDeIdle; 
	private ResetForward DRFDeIdle; 
	/// <summary>
	/// Sub-tree owned by this instance, ticked by Tick6 and exposed as ActiveReferenceTree while
	/// component 6 is active.
	/// </summary>
	private BTPlayerKillT0 ref6 = new BTPlayerKillT0();
	/// <summary>
	/// Root branch chosen by Tick0: 1 for the dead branch, 3 for the fighting branch, and 0 after
	/// Reset0.
	/// </summary>
	private int idx0;
	/// <summary>
	/// Each rst flag is set when its node is ticked and cleared by its Reset method, so a reset of
	/// a node that was never ticked returns at once.
	/// </summary>
	private bool rst0;
	private bool rst1;
	private bool rst2;
	/// <summary>
	/// Position in Tick3's child list: 0 runs Tick4 and 1 runs Tick6; 2 or more means every child
	/// has failed.
	/// </summary>
	private int idx3;
	private bool rst3;
	private bool rst4;
	private bool rst5;
	private bool rst6;
	/// <summary>
	/// Core.Init runs before base.Init binds the agent; when reflectAgent is true, the delegates
	/// are then bound from the agent's methods by name.
	/// </summary>
	internal BTPlayerKillT1(IAgent agent, bool reflectAgent)
		: base()
	{
		Core.Init();
		base.Init(agent);
		if (reflectAgent) ReflectForwards(agent);
	}
	internal BTPlayerKillT1(IAgent agent) : this(agent, true) { }
	/// <summary>
	/// No agent is passed to base.Init here and no forwards are bound.
	/// </summary>
	internal BTPlayerKillT1() : base()
	{
		Core.Init();
	}

	public override System.Type LibraryActions { get { return typeof(ActionType); } }
	public override bool TickActive { get { return tickActive; } }
	public override int ActiveContext { get { return (int)activeContext; } set { activeContext = (ContextType)value; } }
	public override float Frequency { get { return 25f; } }
	public override int ActiveID { get { return activeID; } }
	public override string ActiveStringParameter { get { return activeStringParameter; } }
	public override float ActiveFloatParameter { get {  return activeFloatParameter; } }
	public override IAgent ActiveAgent { get { return activeAgent; } }
	public override object ActiveData { get { return activeData; } }
	public override int LastTicked { get { return lastTicked; } }
	/// <summary>
	/// Setting this also overwrites lastTicked, so LastTicked reports whichever of action or
	/// decorator was set most recently; LastTickedDecorator below works the same way.
	/// </summary>
	public override int LastTickedAction { get { return (int)lastTickedAction; } set { lastTickedAction = (ActionType)value; lastTicked = (int)lastTickedAction; } }
	public override int LastTickedDecorator { get { return (int)lastTickedDecorator; } set { lastTickedDecorator = (DecoratorType)value; lastTicked = (int)lastTickedDecorator; } } 
	public override float LastTickTime { get { return lastTickTime; } }
	public override string Name { get { return "PlayerKill/Normal"; } } 
	public override string ToString() { return this.Name; } 
	public override int ActiveComponent { get { return activeComponent; } }
	public override bool TickInit { get { return init; } }
	public override Tree ActiveReferenceTree { get { return activeReferenceTree; } }
	public override int DataSize { get { return 140; } }

	public override bool DebugAvailable { get { return false; } }
	public override byte[] AssetData { get { return null; } }
	public override bool Plugged { get { return true; } set { } }

	/// <summary>
	/// Only component 6 has a reference tree; entering any other node clears activeReferenceTree.
	/// </summary>
	private void SetActiveComponent(int id)
	{
		activeComponent = id;
		switch (id)
		{
			case 6: activeReferenceTree = ref6; break;
			default: activeReferenceTree = null; break;
		}
	}

	/// <summary>
	/// Agent, data and tick time are visible through the Active properties only during this call,
	/// and they are cleared before a deferred reset runs. That reset receives the original agent
	/// and data again as arguments.
	/// </summary>
	public override BehaveResult Tick(IAgent agent, Tree sender, object data)
	{
		tickActive = true;
		activeAgent = agent;
		activeData = data;
		lastTickTime = Resources.Time;
		
		BehaveResult __result = Tick0(sender);
		
		activeData = null;
		activeAgent = null;
		tickActive = false;
		if (resetRequest) Reset(agent, sender, data);
		return __result;
	}
	/// <summary>
	/// During a tick the reset is only flagged and Tick performs it afterwards. Otherwise Reset0
	/// cascades through every node that was touched, and the last-ticked IDs and context return to
	/// Unknown.
	/// </summary>
	public override void Reset(IAgent agent, Tree sender, object data)
	{
		if (tickActive)
		{
			resetRequest = true;
			return;
		}
		resetRequest = false;
		activeAgent = agent;
		activeData = data;
	
		Reset0(sender);
		
		activeData = null;
		activeAgent = null;
		lastTickedAction = ActionType.Unknown;
		lastTickedDecorator = DecoratorType.Unknown;
		activeContext = ContextType.Unknown;
	}
	
	/// <summary>
	/// Dispatches a node ID to its delegates. On a first tick, an init forward returning Failure
	/// ends the call with Failure. Any other init result still lets the tick forward run in the
	/// same call: for example, with ID 8, init true and DIFDeDead returning Running, the result is
	/// DTFDeDead's. The ID and parameters are cleared on exit, so they are readable only inside the
	/// callbacks.
	/// </summary>
	public override BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter)
	{
		BehaveResult __result = BehaveResult.Success;
		activeID = id;
		this.init = init;
		activeStringParameter = stringParameter;
		activeFloatParameter = floatParameter;
		switch (id)
		{
			case 3:
				if (init && AIFDoEscape != null && AIFDoEscape(sender) == BehaveResult.Failure)
				{
					__result = BehaveResult.Failure;
				}
				else if (ATFDoEscape != null)
				{
					__result = ATFDoEscape(sender);
				}
				else
				{
					// With no tick forward bound, the agent itself is ticked and its result is
					// used.
					__result = sender.ActiveAgent.Tick(sender);
				}
				break;
			case 5:
				if (init && AIFDoSkill != null && AIFDoSkill(sender) == BehaveResult.Failure)
				{
					__result = BehaveResult.Failure;
				}
				else if (ATFDoSkill != null)
				{
					__result = ATFDoSkill(sender);
				}
				else
				{
					__result = sender.ActiveAgent.Tick(sender);
				}
				break;
			case 1:
				if (init && AIFDoAttack != null && AIFDoAttack(sender) == BehaveResult.Failure)
				{
					__result = BehaveResult.Failure;
				}
				else if (ATFDoAttack != null)
				{
					__result = ATFDoAttack(sender);
				}
				else
				{
					__result = sender.ActiveAgent.Tick(sender);
				}
				break;
			case 6:
				if (init && AIFDoTracking != null && AIFDoTracking(sender) == BehaveResult.Failure)
				{
					__result = BehaveResult.Failure;
				}
				else if (ATFDoTracking != null)
				{
					__result = ATFDoTracking(sender);
				}
				else
				{
					__result = sender.ActiveAgent.Tick(sender);
				}
				break;
			case 2:
				if (init && AIFDoDead != null && AIFDoDead(sender) == BehaveResult.Failure)
				{
					__result = BehaveResult.Failure;
				}
				else if (ATFDoDead != null)
				{
					__result = ATFDoDead(sender);
				}
				else
				{
					__result = sender.ActiveAgent.Tick(sender);
				}
				break;
			case 4:
				if (init && AIFDoIdle != null && AIFDoIdle(sender) == BehaveResult.Failure)
				{
					__result = BehaveResult.Failure;
				}
				else if (ATFDoIdle != null)
				{
					__result = ATFDoIdle(sender);
				}
				else
				{
					__result = sender.ActiveAgent.Tick(sender);
				}
				break;
			case 9:
				if (init && DIFDeEscape != null && DIFDeEscape(sender) == BehaveResult.Failure)
				{
					__result = BehaveResult.Failure;
				}
				else if (DTFDeEscape != null)
				{
					__result = DTFDeEscape(sender);
				}
				else
				{
					__result = sender.ActiveAgent.Tick(sender);
				}
				break;
			case 8:
				if (init && DIFDeDead != null && DIFDeDead(sender) == BehaveResult.Failure)
				{
					__result = BehaveResult.Failure;
				}
				else if (DTFDeDead != null)
				{
					__result = DTFDeDead(sender);
				}
				else
				{
					__result = sender.ActiveAgent.Tick(sender);
				}
				break;
			case 10:
				if (init && DIFDeIdle != null && DIFDeIdle(sender) == BehaveResult.Failure)
				{
					__result = BehaveResult.Failure;
				}
				else if (DTFDeIdle != null)
				{
					__result = DTFDeIdle(sender);
				}
				else
				{
					__result = sender.ActiveAgent.Tick(sender);
				}
				break;
			default:
				// Unknown IDs are logged and fail instead of falling through to the agent.
				Resources.LogError("Tree evaluation error: Invalid ID: " + id);
				__result = BehaveResult.Failure;
				break;
		}
		activeID = -1;
		activeStringParameter = string.Empty;
		activeFloatParameter = 0f;
		return __result;
	}
	
	/// <summary>
	/// Calls the bound reset forward and returns early; if none is bound, or the ID is unknown,
	/// control reaches sender.ActiveAgent.Reset. Unlike TickAgent, this method logs nothing for an
	/// unknown ID.
	/// </summary>
	public override void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter)
	{
		activeID = id;
		activeStringParameter = stringParameter;
		activeFloatParameter = floatParameter;
		switch (id)
		{
			case 3:
				if (ARFDoEscape != null)
				{
					ARFDoEscape(sender);
					activeID = -1;
					return;
				}
				break;
			case 5:
				if (ARFDoSkill != null)
				{
					ARFDoSkill(sender);
					activeID = -1;
					return;
				}
				break;
			case 1:
				if (ARFDoAttack != null)
				{
					ARFDoAttack(sender);
					activeID = -1;
					return;
				}
				break;
			case 6:
				if (ARFDoTracking != null)
				{
					ARFDoTracking(sender);
					activeID = -1;
					return;
				}
				break;
			case 2:
				if (ARFDoDead != null)
				{
					ARFDoDead(sender);
					activeID = -1;
					return;
				}
				break;
			case 4:
				if (ARFDoIdle != null)
				{
					ARFDoIdle(sender);
					activeID = -1;
					return;
				}
				break;
			case 9:
				if (DRFDeEscape != null)
				{
					DRFDeEscape(sender);
					activeID = -1;
					return;
				}
				break;
			case 8:
				if (DRFDeDead != null)
				{
					DRFDeDead(sender);
					activeID = -1;
					return;
				}
				break;
			case 10:
				if (DRFDeIdle != null)
				{
					DRFDeIdle(sender);
					activeID = -1;
					return;
				}
				break;
		}
		sender.ActiveAgent.Reset(sender);
		
		activeID = -1;
		activeStringParameter = string.Empty;
		activeFloatParameter = 0f;
	}
	
	/// <summary>
	/// Returns false for IDs that have no node here. Passing null clears the slot, so TickAgent
	/// skips the init step for that ID.
	/// </summary>
	public override bool SetInitForward(int id, TickForward init)
	{
		switch (id)
		{
			case 3: AIFDoEscape = init; break;
			case 5: AIFDoSkill = init; break;
			case 1: AIFDoAttack = init; break;
			case 6: AIFDoTracking = init; break;
			case 2: AIFDoDead = init; break;
			case 4: AIFDoIdle = init; break;
			case 9: DIFDeEscape = init; break;
			case 8: DIFDeDead = init; break;
			case 10: DIFDeIdle = init; break;
			default: return false;
		}
		return true;
	}
	
	/// <summary>
	/// Same ID mapping as SetInitForward. A null tick forward makes that ID fall back to the
	/// agent's own Tick.
	/// </summary>
	public override bool SetTickForward(int id, TickForward tick)
	{
		switch (id)
		{
			case 3: ATFDoEscape = tick; break;
			case 5: ATFDoSkill = tick; break;
			case 1: ATFDoAttack = tick; break;
			case 6: ATFDoTracking = tick; break;
			case 2: ATFDoDead = tick; break;
			case 4: ATFDoIdle = tick; break;
			case 9: DTFDeEscape = tick; break;
			case 8: DTFDeDead = tick; break;
			case 10: DTFDeIdle = tick; break;
			default: return false;
		}
		return true;
	}
	
	public override bool SetResetForward(int id, ResetForward reset)
	{
		switch (id)
		{
			case 3: ARFDoEscape = reset; break;
			case 5: ARFDoSkill = reset; break;
			case 1: ARFDoAttack = reset; break;
			case 6: ARFDoTracking = reset; break;
			case 2: ARFDoDead = reset; break;
			case 4: ARFDoIdle = reset; break;
			case 9: DRFDeEscape = reset; break;
			case 8: DRFDeDead = reset; break;
			case 10: DRFDeIdle = reset; break;
			default: return false;
		}
		return true;
	}
	/// <summary>
	/// A null target is ignored. Each ID is paired with the method name that the base overload
	/// looks up on the target.
	/// </summary>
	public override void ReflectForwards(object target)
	{
		if(target != null)
		{
			ReflectForwards(target, 3, "DoEscapeAction");
			ReflectForwards(target, 5, "DoSkillAction");
			ReflectForwards(target, 1, "DoAttackAction");
			ReflectForwards(target, 6, "DoTrackingAction");
			ReflectForwards(target, 2, "DoDeadAction");
			ReflectForwards(target, 4, "DoIdleAction");
			ReflectForwards(target, 9, "DeEscapeDecorator");
			ReflectForwards(target, 8, "DeDeadDecorator");
			ReflectForwards(target, 10, "DeIdleDecorator");
		}
	}
	/// <summary>
	/// Passes each of the 27 delegate fields by reference, together with the target, to
	/// Resources.ClearDelegate.
	/// </summary>
	public override void ResetForwards(object target)
	{
		Resources.ClearDelegate<TickForward>(ref AIFDoEscape, target);
		Resources.ClearDelegate<TickForward>(ref ATFDoEscape, target);
		Resources.ClearDelegate<ResetForward>(ref ARFDoEscape, target);
		Resources.ClearDelegate<TickForward>(ref AIFDoSkill, target);
		Resources.ClearDelegate<TickForward>(ref ATFDoSkill, target);
		Resources.ClearDelegate<ResetForward>(ref ARFDoSkill, target);
		Resources.ClearDelegate<TickForward>(ref AIFDoAttack, target);
		Resources.ClearDelegate<TickForward>(ref ATFDoAttack, target);
		Resources.ClearDelegate<ResetForward>(ref ARFDoAttack, target);
		Resources.ClearDelegate<TickForward>(ref AIFDoTracking, target);
		Resources.ClearDelegate<TickForward>(ref ATFDoTracking, target);
		Resources.ClearDelegate<ResetForward>(ref ARFDoTracking, target);
		Resources.ClearDelegate<TickForward>(ref AIFDoDead, target);
		Resources.ClearDelegate<TickForward>(ref ATFDoDead, target);
		Resources.ClearDelegate<ResetForward>(ref ARFDoDead, target);
		Resources.ClearDelegate<TickForward>(ref AIFDoIdle, target);
		Resources.ClearDelegate<TickForward>(ref ATFDoIdle, target);
		Resources.ClearDelegate<ResetForward>(ref ARFDoIdle, target);
		Resources.ClearDelegate<TickForward>(ref DIFDeEscape, target);
		Resources.ClearDelegate<TickForward>(ref DTFDeEscape, target);
		Resources.ClearDelegate<ResetForward>(ref DRFDeEscape, target);
		Resources.ClearDelegate<TickForward>(ref DIFDeDead, target);
		Resources.ClearDelegate<TickForward>(ref DTFDeDead, target);
		Resources.ClearDelegate<ResetForward>(ref DRFDeDead, target);
		Resources.ClearDelegate<TickForward>(ref DIFDeIdle, target);
		Resources.ClearDelegate<TickForward>(ref DTFDeIdle, target);
		Resources.ClearDelegate<ResetForward>(ref DRFDeIdle, target);
	}

	/// <summary>
	/// Root priority selector. The agent is asked for a priority only while init0 is true. While
	/// the chosen branch returns Running, init0 stays false, so the branch stays locked in until it
	/// finishes. An Unknown or unlisted priority returns Failure at once without resetting
	/// anything.
	/// </summary>
	private BehaveResult Tick0(Tree sender)
	{
		rst0 = true;
		SetActiveComponent(0);
		if (init0)
		{
			switch ((PriorityType)sender.ActiveAgent.SelectTopPriority(sender, 0, 1, 0, 1))
			{
				case PriorityType.PriorityDead:
					idx0 = 1;
					break;
				case PriorityType.PriorityFighting:
					idx0 = 3;
					break;
				case PriorityType.Unknown:
				default:
					return BehaveResult.Failure;
			}
		}
		
		// If no branch was chosen, idx0 matches neither case and the result stays Failure, which
		// resets the root.
		BehaveResult __result = BehaveResult.Failure;
		switch (idx0)
		{
			case 1: __result = Tick1(sender); break;
			case 3: __result = Tick3(sender); break;
		}
		switch (__result)
		{
			case BehaveResult.Success:
				// On completion the whole tree is reset, so the next tick asks for a priority
				// again.
				Reset0(sender);
				return BehaveResult.Success;
			case BehaveResult.Failure:
				Reset0(sender);
				return BehaveResult.Failure;
			case BehaveResult.Running:
				init0 = false;
				return BehaveResult.Running;
			default: return BehaveResult.Failure;
		}
	}
	
	/// <summary>
	/// Resets both branches; the rst guards make the branch that was not used a no-op.
	/// </summary>
	private void Reset0(Tree sender)
	{
		if (!rst0) return;
		init0 = true;
		idx0 = 0;
		Reset1(sender);
		Reset3(sender);
		rst0 = false;
	}
	/// <summary>
	/// Decorator 8 guarding action 2. When the decorator succeeds, the child runs and its result
	/// passes up. When the decorator fails, the branch resets and reports Success without running
	/// the child. When the decorator is Running, the child is still ticked and only the child
	/// resets on completion, so the branch keeps returning Running.
	/// </summary>
	private BehaveResult Tick1(Tree sender)
	{
		rst1 = true;
		SetActiveComponent(1);
		// Decorator
		BehaveResult __decoratorResult = sender.TickAgent(8, init1, sender, string.Empty, 0f);
		sender.LastTickedDecorator = 8;
		switch (__decoratorResult)
		{
			case BehaveResult.Success:
				switch (Tick2(sender))
				{
					case BehaveResult.Success:
						Reset1(sender);
						return BehaveResult.Success;
					case BehaveResult.Failure:
						Reset1(sender);
						return BehaveResult.Failure;
					default :
						init1 = false;
						return BehaveResult.Running;
				}
			case BehaveResult.Failure:
				Reset1(sender);
				return BehaveResult.Success;
			default :
				switch (Tick2(sender))
				{
					case BehaveResult.Success :
					case BehaveResult.Failure :
						Reset2(sender);
						break;
				}
				init1 = false;
				return BehaveResult.Running;
		}
	}
	
	/// <summary>
	/// The decorator is reset before its child.
	/// </summary>
	private void Reset1(Tree sender)
	{
		if (!rst1) return;
		init1 = true;
		sender.ResetAgent(8, sender, string.Empty, 0f);
		Reset2(sender);
		rst1 = false;
	}
	/// <summary>
	/// init2 turns false while the action is Running and back to true when it completes, so only
	/// the first tick of each run passes init to TickAgent.
	/// </summary>
	private BehaveResult Tick2(Tree sender)
	{
		rst2 = true;
		SetActiveComponent(2);
		BehaveResult __result = sender.TickAgent(2, init2, sender, string.Empty, 0f);
		sender.LastTickedAction = 2;
		init2 = (__result == BehaveResult.Running) ? false : true;
		switch (__result)
		{
			case BehaveResult.Success:
				Reset2(sender);
				return BehaveResult.Success;
			case BehaveResult.Failure:
				Reset2(sender);
				return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}
	
	private void Reset2(Tree sender)
	{
		if (!rst2) return;
		init2 = true;
		sender.ResetAgent(2, sender, string.Empty, 0f);
		rst2 = false;
	}
	/// <summary>
	/// Ordered fallback that advances one child per tick. If Tick4 fails, idx3 becomes 1 and
	/// Running is returned without ticking Tick6 until the next call. If Tick6 then fails, idx3
	/// reaches 2 and the node resets and fails. Because a failed decorator in Tick4 reports
	/// Success, Tick6 is reached only when action 4 itself fails.
	/// </summary>
	private BehaveResult Tick3(Tree sender)
	{
		rst3 = true;
		SetActiveComponent(3);
		BehaveResult __result;
		switch (idx3)
		{
			case 0: __result = Tick4(sender); break;
			case 1: __result = Tick6(sender); break;
			default:
				Reset3(sender);
				return BehaveResult.Failure;
		}
		// Any Running result leaves idx3 unchanged, so the same child is ticked again next time.
		switch (__result)
		{
			case BehaveResult.Failure:
				idx3++;
				if (idx3 >= 2)
				{
					Reset3(sender);
					return BehaveResult.Failure;
				}
				return BehaveResult.Running;
			case BehaveResult.Success:
				Reset3(sender);
				return BehaveResult.Success;
		}
		return BehaveResult.Running;
	}
	
	/// <summary>
	/// Resets both children; the rst guards skip any child that was not ticked.
	/// </summary>
	private void Reset3(Tree sender)
	{
		if (!rst3) return;
		idx3 = 0;
		Reset4(sender);
		Reset6(sender);
		rst3 = false;
	}
	/// <summary>
	/// Same decorator pattern as Tick1, here with decorator 10 guarding action 4.
	/// </summary>
	private BehaveResult Tick4(Tree sender)
	{
		rst4 = true;
		SetActiveComponent(4);
		// Decorator
		BehaveResult __decoratorResult = sender.TickAgent(10, init4, sender, string.Empty, 0f);
		sender.LastTickedDecorator = 10;
		switch (__decoratorResult)
		{
			case BehaveResult.Success:
				switch (Tick5(sender))
				{
					case BehaveResult.Success:
						Reset4(sender);
						return BehaveResult.Success;
					case BehaveResult.Failure:
						Reset4(sender);
						return BehaveResult.Failure;
					default :
						init4 = false;
						return BehaveResult.Running;
				}
			case BehaveResult.Failure:
				Reset4(sender);
				return BehaveResult.Success;
			default :
				switch (Tick5(sender))
				{
					case BehaveResult.Success :
					case BehaveResult.Failure :
						Reset5(sender);
						break;
				}
				init4 = false;
				return BehaveResult.Running;
		}
	}
	
	private void Reset4(Tree sender)
	{
		if (!rst4) return;
		init4 = true;
		sender.ResetAgent(10, sender, string.Empty, 0f);
		Reset5(sender);
		rst4 = false;
	}
	/// <summary>
	/// Same first-tick handling as Tick2, applied to action 4.
	/// </summary>
	private BehaveResult Tick5(Tree sender)
	{
		rst5 = true;
		SetActiveComponent(5);
		BehaveResult __result = sender.TickAgent(4, init5, sender, string.Empty, 0f);
		sender.LastTickedAction = 4;
		init5 = (__result == BehaveResult.Running) ? false : true;
		switch (__result)
		{
			case BehaveResult.Success:
				Reset5(sender);
				return BehaveResult.Success;
			case BehaveResult.Failure:
				Reset5(sender);
				return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}
	
	private void Reset5(Tree sender)
	{
		if (!rst5) return;
		init5 = true;
		sender.ResetAgent(4, sender, string.Empty, 0f);
		rst5 = false;
	}
	/// <summary>
	/// Ticks the sub-tree with the sender's agent and data. A Running result leaves rst6 set, so a
	/// later reset of Tick3 or the root still reaches ref6.
	/// </summary>
	private BehaveResult Tick6(Tree sender)
	{
		rst6 = true;
		SetActiveComponent(6);
		// Sub tree
		BehaveResult __result = ref6.Tick(sender.ActiveAgent, sender, sender.ActiveData);
		switch (__result)
		{
			case BehaveResult.Success:
				Reset6(sender);
				return BehaveResult.Success;
			case BehaveResult.Failure:
				Reset6(sender);
				return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}
	
	/// <summary>
	/// Passes the sender's current agent and data to the sub-tree's Reset.
	/// </summary>
	private void Reset6(Tree sender)
	{
		if (!rst6) return;
		ref6.Reset(sender.ActiveAgent, sender, sender.ActiveData);
		rst6 = false;
	}
}
