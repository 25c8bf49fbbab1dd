/*
 * Runs a fixed behaviour tree for one agent: a root that tries four branches in order and stops at
 * the first success. The branches are an escape action guarded by a decorator, then skill, attack
 * and tracking actions. Tick sets the active agent and data, walks the node methods from Tick0
 * down, then clears them and performs any reset requested meanwhile. Each node reaches game
 * behaviour by calling TickAgent or ResetAgent on the sender tree with a numeric ID, which
 * dispatches to delegates bound through the Set…Forward methods or ReflectForwards, or else to the
 * active agent. Per-node init and rst flags carry state between ticks.
 */
using Behave.Runtime;

public class BTPlayerKillT0 : Tree 
{
	/// <summary>
	/// Assigns the runtime state its starting values, runs Core.Init and the inherited Init for the
	/// agent, and binds the agent's methods as forwards when reflectAgent is true. The
	/// single-argument overload always reflects. The parameterless one only runs Core.Init, so no
	/// forwards are bound until a Set…Forward call.
	/// </summary>
	internal BTPlayerKillT0(IAgent agent, bool reflectAgent)
	{	//		Populating fields
		activeComponent = -1;
		activeID = -1;
		activeStringParameter = string.Empty;
		activeContext = BLPlayerKill.ContextType.Unknown;
		lastTickedAction = BLPlayerKill.ActionType.Unknown;
		lastTickedDecorator = BLPlayerKill.DecoratorType.Unknown;
		init1 = true;
		init2 = true;
		init3 = true;
		init4 = true;
		init5 = true;
		//		Library setup
		Core.Init();
		Init(agent);
		if (reflectAgent) ReflectForwards(agent);
	}
	internal BTPlayerKillT0(IAgent agent) : this(agent, true) { }
	internal  BTPlayerKillT0()
	{
		Core.Init();
	}

	public override System.Type LibraryActions { get { return typeof(BLPlayerKill.ActionType); } }
	public override bool TickActive { get { return tickActive; } }
	public override int ActiveContext { get { return (int)activeContext; } set { activeContext = (BLPlayerKill.ContextType)value; } }
	/// <summary>
	/// Fixed value reported to the runtime; nothing in this class reads it.
	/// </summary>
	public override float Frequency { get { return 25f; } }
	public override int ActiveID { get { return activeID; } }
	public override string ActiveStringParameter { get { return activeStringParameter; } }
	public override float ActiveFloatParameter { get { return activeFloatParameter; } }
	public override IAgent ActiveAgent { get { return activeAgent; } }
	public override object ActiveData { get { return activeData; } }
	public override int LastTicked { get { return lastTicked; } }
	/// <summary>
	/// Setting either the last ticked action or the last ticked decorator also copies the ID into
	/// lastTicked, so LastTicked reports whichever was assigned most recently. Nodes set these
	/// right after each TickAgent call.
	/// </summary>
	public override int LastTickedAction { get { return (int)lastTickedAction; } set { lastTickedAction = (BLPlayerKill.ActionType)value; lastTicked = (int)lastTickedAction; } }
	public override int LastTickedDecorator { get { return (int)lastTickedDecorator; } set { lastTickedDecorator = (BLPlayerKill.DecoratorType)value; lastTicked = (int)lastTickedDecorator; } }
	public override float LastTickTime { get { return lastTickTime; } }
	public override string Name { get { return "PlayerKill/Fighting"; } }
	public override string ToString()
	{
		return Name;
	}
	
	public override int ActiveComponent { get { return activeComponent; } }
	public override bool TickInit { get { return init; } }
	public override Tree ActiveReferenceTree { get { return activeReferenceTree; } }
	public override int DataSize { get { return 61; } }
	public override bool DebugAvailable { get { return false; } }
	public override byte[] AssetData { get { return null; } }
	
	/// <summary>
	/// Always reports true; assignments are ignored.
	/// </summary>
	public override bool Plugged { get { return true; } set { } }
	
	/// <summary>
	/// Per-call context exposed through the properties above. TickAgent restores the ID to -1 and
	/// the parameters to empty and zero when it ends, and Tick and Reset null the agent and data
	/// when they finish.
	/// </summary>
	private int activeComponent = -1;
	private int activeID = -1;
	private string activeStringParameter = string.Empty;
	private float activeFloatParameter;
	private IAgent activeAgent = null;
	private object activeData = null;
	private BLPlayerKill.ContextType activeContext = BLPlayerKill.ContextType.Unknown;
	private Tree activeReferenceTree = null;
	private float lastTickTime;
	private int lastTicked;
	private BLPlayerKill.ActionType lastTickedAction = BLPlayerKill.ActionType.Unknown;
	private BLPlayerKill.DecoratorType lastTickedDecorator = BLPlayerKill.DecoratorType.Unknown;
	/// <summary>
	/// tickActive is true only while Tick runs. Reset checks it and, rather than resetting in the
	/// middle of a walk, sets resetRequest so Tick performs the reset once the walk ends.
	/// </summary>
	private bool tickActive = false;
	private bool resetRequest = false;
	private bool init = false;
	
	/// <summary>
	/// Records which node is being ticked. With only a default case, every ID also clears
	/// activeReferenceTree, since no node here hands off to another tree.
	/// </summary>
	private void SetActiveComponent(int id)
	{
		activeComponent = id;
		switch (id)
		{

			default:
				activeReferenceTree = null;
			break;
		}
	}
	
	/// <summary>
	/// The agent, data and time are made visible through the properties only for the length of the
	/// walk, then cleared before any deferred reset runs.
	/// </summary>
	public override BehaveResult Tick(IAgent agent, Tree sender, object data)
	{
		tickActive = true;
		activeAgent = agent;
		activeData = data;
		lastTickTime = Resources.Time;

		BehaveResult result = Tick0(sender);
		
		activeData = null;
		activeAgent = null;
		tickActive = false;

		// A reset requested during the walk runs only now, after tickActive is false, so it is not
		// deferred a second time.
		if (resetRequest) Reset(agent, sender, data);

		return result;
	}

	/// <summary>
	/// Outside a tick, resets every node that has run since its last reset, via Reset0, with the
	/// agent and data made active meanwhile. It then returns the last ticked action, decorator and
	/// context to Unknown.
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
		lastTickedAction = BLPlayerKill.ActionType.Unknown;
		lastTickedDecorator = BLPlayerKill.DecoratorType.Unknown;
		activeContext = BLPlayerKill.ContextType.Unknown;

	}
	
	/// <summary>
	/// Dispatches a node ID to its delegates. On a node's first tick (init true), a bound init
	/// delegate runs first, and a Failure from it ends the call. Otherwise the tick delegate runs,
	/// or, if none is set, the sender's active agent is ticked. Example: ID 5, init true,
	/// AIFDoSkill returns Success and ATFDoSkill is null, so sender.ActiveAgent.Tick(sender) gives
	/// the result. Unknown IDs log an error and fail.
	/// </summary>
	public override BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter)
	{
		BehaveResult result = BehaveResult.Success;
		activeID = id;
		this.init = init;
		activeStringParameter = stringParameter;
		activeFloatParameter = floatParameter;
		switch (id)
		{
			case 3:
				if (init && AIFDoEscape != null && AIFDoEscape(sender) == BehaveResult.Failure)
					result = BehaveResult.Failure;
				else
				if (ATFDoEscape != null)
					result = ATFDoEscape(sender);
				else
					result = sender.ActiveAgent.Tick(sender);
			break;
			
			case 5:
				if (init && AIFDoSkill != null && AIFDoSkill(sender) == BehaveResult.Failure)
					result = BehaveResult.Failure;
				else
				if (ATFDoSkill != null)
					result = ATFDoSkill(sender);
				else
					result = sender.ActiveAgent.Tick(sender);
			break;
			
			case 1:
				if (init && AIFDoAttack != null && AIFDoAttack(sender) == BehaveResult.Failure)
					result = BehaveResult.Failure;
				else
				if (ATFDoAttack != null)
					result = ATFDoAttack(sender);
				else
					result = sender.ActiveAgent.Tick(sender);
			break;
			
			case 6:
				if (init && AIFDoTracking != null && AIFDoTracking(sender) == BehaveResult.Failure)
					result = BehaveResult.Failure;
				else
				if (ATFDoTracking != null)
					result = ATFDoTracking(sender);
				else
					result = sender.ActiveAgent.Tick(sender);
			break;
			
			case 9:
				if (init && DIFDeEscape != null && DIFDeEscape(sender) == BehaveResult.Failure)
					result = BehaveResult.Failure;
				else
				if (DTFDeEscape != null)
					result = DTFDeEscape(sender);
				else
					result = sender.ActiveAgent.Tick(sender);
			break;
			
			default:
				Resources.LogError("Tree evaluation error: Invalid ID: " + id);
				result = BehaveResult.Failure;
			break;
		}
		// Clears the per-call context so properties report no active ID afterwards; the init flag
		// stays as passed, for TickInit.
		activeID = -1;
		activeStringParameter = string.Empty;
		activeFloatParameter = 0.0f;
		return result;
	}

	/// <summary>
	/// A bound reset delegate replaces the agent's own Reset and returns early, clearing only
	/// activeID. Without one, or for an unlisted ID, the call falls through to
	/// sender.ActiveAgent.Reset and then clears the ID and both parameters.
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
				{ ARFDoEscape(sender); activeID = -1; return; }
			break;
			
			case 5:
				if (ARFDoSkill != null)
				{ ARFDoSkill(sender); activeID = -1; return; }
			break;
			
			case 1:
				if (ARFDoAttack != null)
				{ ARFDoAttack(sender); activeID = -1; return; }
			break;
			
			case 6:
				if (ARFDoTracking != null)
				{ ARFDoTracking(sender); activeID = -1; return; }
			break;
			
			case 9:
				if (DRFDeEscape != null)
				{ DRFDeEscape(sender); activeID = -1; return; }
			break;
			
		}
		sender.ActiveAgent.Reset(sender);
		activeID = -1;
		activeStringParameter = string.Empty;
		activeFloatParameter = 0.0f;
	}
	
	/// <summary>
	/// Stores the delegate as the init forward for one of the five node IDs and returns true. Any
	/// other ID stores nothing and returns false. SetTickForward and SetResetForward below follow
	/// the same pattern for tick and reset forwards.
	/// </summary>
	public override bool SetInitForward(int id, Behave.Runtime.TickForward init)
	{
		switch (id)
		{
			case 3:
				AIFDoEscape = init;
			break;
			
			case 5:
				AIFDoSkill = init;
			break;
			
			case 1:
				AIFDoAttack = init;
			break;
			
			case 6:
				AIFDoTracking = init;
			break;
			
			case 9:
				DIFDeEscape = init;
			break;
			
			default:
				return false;
		}
		return true;
	}
	
	public override bool SetTickForward(int id, Behave.Runtime.TickForward tick)
	{
		switch (id)
		{
			case 3:
				ATFDoEscape = tick;
			break;
			
			case 5:
				ATFDoSkill = tick;
			break;
			
			case 1:
				ATFDoAttack = tick;
			break;
			
			case 6:
				ATFDoTracking = tick;
			break;
			
			case 9:
				DTFDeEscape = tick;
			break;
			
			default:
				return false;
		}
		return true;
	}
	
	public override bool SetResetForward(int id, Behave.Runtime.ResetForward reset)
	{
		switch (id)
		{
			case 3:
				ARFDoEscape = reset;
			break;
			
			case 5:
				ARFDoSkill = reset;
			break;
			
			case 1:
				ARFDoAttack = reset;
			break;
			
			case 6:
				ARFDoTracking = reset;
			break;
			
			case 9:
				DRFDeEscape = reset;
			break;
			
			default:
				return false;
		}
		return true;
	}
	
	/// <summary>
	/// Passes each node ID with a method name to the inherited three-argument overload; a null
	/// target binds nothing.
	/// </summary>
	public override void ReflectForwards(object target)
	{
		if (target != null)
		{
			ReflectForwards(target, 3, "DoEscapeAction");
			ReflectForwards(target, 5, "DoSkillAction");
			ReflectForwards(target, 1, "DoAttackAction");
			ReflectForwards(target, 6, "DoTrackingAction");
			ReflectForwards(target, 9, "DeEscapeDecorator");
		}
	}

	/// <summary>
	/// Hands all fifteen forward fields, by reference, to Resources.ClearDelegate together with the
	/// target, covering the init, tick and reset forward of each of the five IDs.
	/// </summary>
	public override void ResetForwards(object target)
	{
		Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFDoEscape, target);
		Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFDoEscape, target);
		Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFDoEscape, target);
		Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFDoSkill, target);
		Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFDoSkill, target);
		Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFDoSkill, target);
		Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFDoAttack, target);
		Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFDoAttack, target);
		Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFDoAttack, target);
		Resources.ClearDelegate<Behave.Runtime.TickForward>(ref AIFDoTracking, target);
		Resources.ClearDelegate<Behave.Runtime.TickForward>(ref ATFDoTracking, target);
		Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref ARFDoTracking, target);
		Resources.ClearDelegate<Behave.Runtime.TickForward>(ref DIFDeEscape, target);
		Resources.ClearDelegate<Behave.Runtime.TickForward>(ref DTFDeEscape, target);
		Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref DRFDeEscape, target);
	}

	#region Tick And Reset Node 0
	//		TreeRoot

	Behave.Runtime.TickForward AIFDoEscape;
	/// <summary>
	/// Forward delegates come in threes per node ID (init, tick, reset) and are read by TickAgent
	/// and ResetAgent. A null tick or reset entry makes those methods fall back to the active
	/// agent.
	/// </summary>
	Behave.Runtime.TickForward ATFDoEscape;
	Behave.Runtime.ResetForward ARFDoEscape;
	Behave.Runtime.TickForward AIFDoSkill;
	Behave.Runtime.TickForward ATFDoSkill;
	Behave.Runtime.ResetForward ARFDoSkill;
	Behave.Runtime.TickForward AIFDoAttack;
	Behave.Runtime.TickForward ATFDoAttack;
	Behave.Runtime.ResetForward ARFDoAttack;
	Behave.Runtime.TickForward AIFDoTracking;
	Behave.Runtime.TickForward ATFDoTracking;
	Behave.Runtime.ResetForward ARFDoTracking;
	Behave.Runtime.TickForward DIFDeEscape;
	Behave.Runtime.TickForward DTFDeEscape;
	Behave.Runtime.ResetForward DRFDeEscape;

	/// <summary>
	/// idx0 is the root child currently being tried, 0 to 3. rst0 marks that the root has ticked
	/// since its last reset, letting Reset0 skip work when nothing ran.
	/// </summary>
	int idx0 = 0;
	bool rst0 = false;
	/// <summary>
	/// Ticks only the current child on each call. A child's Failure moves idx0 on and returns
	/// Running, so the next child is tried on the following tick; after the fourth child fails, the
	/// root resets and fails. Example: skill fails with idx0 at 1, idx0 becomes 2, and the next
	/// Tick starts with attack. A child's Success resets the root and succeeds.
	/// </summary>
	BehaveResult Tick0(Tree sender)
	{
		rst0 = true;
		SetActiveComponent(0);

		BehaveResult result;
		switch (idx0)
		{
			case 0:
				result = Tick1(sender);
			break;

			case 1:
				result = Tick3(sender);
			break;

			case 2:
				result = Tick4(sender);
			break;

			case 3:
				result = Tick5(sender);
			break;

			// An out-of-range index resets and fails.
			default:
				Reset0(sender);
				return BehaveResult.Failure;
		}

		switch (result)
		{
			case BehaveResult.Failure:

				idx0++;
				if (idx0 >= 4) { Reset0(sender); return BehaveResult.Failure; }
				return BehaveResult.Running;

			case BehaveResult.Success:
				Reset0(sender);
				return BehaveResult.Success;

			default:
				return BehaveResult.Running;
		}
	}

	/// <summary>
	/// Returns idx0 to the first child and resets the four children, each of which acts only if it
	/// ran.
	/// </summary>
	void Reset0(Tree sender)
	{
		if (!rst0) return;

		idx0 = 0;
		Reset1(sender);
		Reset3(sender);
		Reset4(sender);
		Reset5(sender);
		rst0 = false;
	}

	#endregion

	#region Tick And Reset Node 1
	//		DecoratorDeEscape

	bool init1 = true;
	bool rst1 = false;
	/// <summary>
	/// Decorator node that ticks decorator ID 9 with init1 and acts on its result. On Success it
	/// ticks the escape action and passes a finished result up, resetting itself. A decorator
	/// Failure resets the node and reports Success to the root, which then resets and succeeds.
	/// While the decorator is Running, the action is still ticked, but a finished action only
	/// resets itself and the node stays Running.
	/// </summary>
	BehaveResult Tick1(Tree sender)
	{
		rst1 = true;
		SetActiveComponent(1);

		BehaveResult result = sender.TickAgent(9, init1, sender, string.Empty, 0);
		sender.LastTickedDecorator = 9;

		switch (result)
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

					default:

						// Keeping init1 false while running stops the decorator's init delegate
						// from rerunning on later ticks; Reset1 restores it.
						init1 = false;
						return BehaveResult.Running;
				}

			case BehaveResult.Failure:

				Reset1(sender);
				return BehaveResult.Success;

			default:

				switch (Tick2(sender))
				{
					case BehaveResult.Success:

						Reset2(sender);
					break;

					case BehaveResult.Failure:

						Reset2(sender);
					break;

				}
	
				init1 = false;
				return BehaveResult.Running;
		}
	}

	/// <summary>
	/// Restores init1 to true, resets decorator ID 9 through the sender, then resets the escape
	/// action.
	/// </summary>
	void Reset1(Tree sender)
	{
		if (!rst1) return;

		init1 = true;
		sender.ResetAgent(9, sender, string.Empty, 0);
		Reset2(sender);
		rst1 = false;
	}

	#endregion

	#region Tick And Reset Node 2
	//		ActionEscape

	bool init2 = true;
	bool rst2 = false;
	/// <summary>
	/// Action node for ID 3; Tick3 to Tick5 repeat this shape for IDs 5, 1 and 6.
	/// </summary>
	BehaveResult Tick2(Tree sender)
	{
		rst2 = true;
		SetActiveComponent(2);

		BehaveResult result = sender.TickAgent(3, init2, sender, string.Empty, 0);
		sender.LastTickedAction = 3;

		// init2 becomes true whenever the action finishes, so its next tick runs the init delegate
		// again; it stays false only while Running.
		init2 = result != BehaveResult.Running;
		if (result == BehaveResult.Success)
		{
			Reset2(sender);
			return BehaveResult.Success;
		}

		if (result == BehaveResult.Failure)
		{
			Reset2(sender);
			return BehaveResult.Failure;
		}

		return BehaveResult.Running;
	}

	/// <summary>
	/// The rst2 guard makes repeated resets call ResetAgent at most once until the node is ticked
	/// again.
	/// </summary>
	void Reset2(Tree sender)
	{
		if (!rst2) return;

		init2 = true;
		sender.ResetAgent(3, sender, string.Empty, 0);
		rst2 = false;
	}

	#endregion

	#region Tick And Reset Node 3
	//		ActionSkill

	bool init3 = true;
	bool rst3 = false;
	/// <summary>
	/// Skill action, root child 1, ID 5.
	/// </summary>
	BehaveResult Tick3(Tree sender)
	{
		rst3 = true;
		SetActiveComponent(3);

		BehaveResult result = sender.TickAgent(5, init3, sender, string.Empty, 0);
		sender.LastTickedAction = 5;

		init3 = result != BehaveResult.Running;
		if (result == BehaveResult.Success)
		{
			Reset3(sender);
			return BehaveResult.Success;
		}

		if (result == BehaveResult.Failure)
		{
			Reset3(sender);
			return BehaveResult.Failure;
		}

		return BehaveResult.Running;
	}

	void Reset3(Tree sender)
	{
		if (!rst3) return;

		init3 = true;
		sender.ResetAgent(5, sender, string.Empty, 0);
		rst3 = false;
	}

	#endregion

	#region Tick And Reset Node 4
	//		ActionAttack

	bool init4 = true;
	bool rst4 = false;
	/// <summary>
	/// Attack action, root child 2, ID 1.
	/// </summary>
	BehaveResult Tick4(Tree sender)
	{
		rst4 = true;
		SetActiveComponent(4);

		BehaveResult result = sender.TickAgent(1, init4, sender, string.Empty, 0);
		sender.LastTickedAction = 1;

		init4 = result != BehaveResult.Running;
		if (result == BehaveResult.Success)
		{
			Reset4(sender);
			return BehaveResult.Success;
		}

		if (result == BehaveResult.Failure)
		{
			Reset4(sender);
			return BehaveResult.Failure;
		}

		return BehaveResult.Running;
	}

	void Reset4(Tree sender)
	{
		if (!rst4) return;

		init4 = true;
		sender.ResetAgent(1, sender, string.Empty, 0);
		rst4 = false;
	}

	#endregion

	#region Tick And Reset Node 5
	//		ActionTracking

	bool init5 = true;
	bool rst5 = false;
	/// <summary>
	/// Tracking action, last root child, ID 6; its Failure makes the root fail.
	/// </summary>
	BehaveResult Tick5(Tree sender)
	{
		rst5 = true;
		SetActiveComponent(5);

		BehaveResult result = sender.TickAgent(6, init5, sender, string.Empty, 0);
		sender.LastTickedAction = 6;

		init5 = result != BehaveResult.Running;
		if (result == BehaveResult.Success)
		{
			Reset5(sender);
			return BehaveResult.Success;
		}

		if (result == BehaveResult.Failure)
		{
			Reset5(sender);
			return BehaveResult.Failure;
		}

		return BehaveResult.Running;
	}

	/// <summary>
	/// Resets ID 6 through the sender, guarded by rst5 like the other action nodes.
	/// </summary>
	void Reset5(Tree sender)
	{
		if (!rst5) return;

		init5 = true;
		sender.ResetAgent(6, sender, string.Empty, 0);
		rst5 = false;
	}

	#endregion

}
