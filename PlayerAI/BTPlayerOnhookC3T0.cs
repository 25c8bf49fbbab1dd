/*
 * Runs one fixed behaviour tree for an agent. A decorator node with ID 21 (CheckIfTalk) guards a
 * selector that tries the actions DoIdle (9), DoMove (10) and DoWait (15) in that order, ticking
 * one child per call. Every node reaches agent code through delegates that the Set*Forward methods
 * store and that ReflectForwards builds by finding public members on a target object by name. Tick
 * enters at Tick4 and descends through Tick1 to the leaf methods, and each leaf calls TickAgent on
 * the sender tree, which picks a registered delegate or falls back to agent.Tick. Paired init and
 * rst flags record which nodes have started, so the Reset methods undo only nodes that actually
 * ran.
 */
using Behave.Runtime;
using Runtime = Behave.Runtime;
public class BTPlayerOnhookC3T0 : Behave.Runtime.Tree
{
	/// <summary>
	/// Set from Resources.Time on every public Tick call and exposed through LastTickTime.
	/// </summary>
	private float lastTickTime;
	/// <summary>
	/// Holds whichever of LastTickedAction or LastTickedDecorator was written most recently, cast
	/// to int.
	/// </summary>
	private int lastTicked;
	/// <summary>
	/// Copied from the sender's ActiveContext at the start of each Tick and set back to Unknown by
	/// Reset.
	/// </summary>
	private BLPlayerOnhook.ContextType activeContext;
	/// <summary>
	/// The init flag passed to the current TickAgent call, exposed through TickInit.
	/// </summary>
	private bool m_Init;
	/// <summary>
	/// True only when the two-argument constructor registered this tree with Debugging, so
	/// SetActiveComponent pushes debug updates only in that case.
	/// </summary>
	private bool m_DidRegisterDebug;
	/// <summary>
	/// The eight fields from here to the DoMove group are the init, tick and reset callbacks for
	/// node 9, in full-signature, sender-only and property forms. TickAgent and ResetAgent read
	/// them in the order full, sender-only, property.
	/// </summary>
	private Behave.Runtime.TickForward AIFDoIdle;
	private Behave.Runtime.TickForwardShort AIFSDoIdle;
	private Behave.Runtime.TickForward ATFDoIdle;
	private Behave.Runtime.TickForwardShort ATFSDoIdle;
	private Behave.Runtime.TickForwardProperty ATFPDoIdle;
	private Behave.Runtime.ResetForward ARFDoIdle;
	private Behave.Runtime.ResetForwardShort ARFSDoIdle;
	private Behave.Runtime.ResetForwardProperty ARFPDoIdle;
	/// <summary>
	/// Same eight-slot layout for node 10, read by the case 10 branches of TickAgent and
	/// ResetAgent.
	/// </summary>
	private Behave.Runtime.TickForward AIFDoMove;
	private Behave.Runtime.TickForwardShort AIFSDoMove;
	private Behave.Runtime.TickForward ATFDoMove;
	private Behave.Runtime.TickForwardShort ATFSDoMove;
	private Behave.Runtime.TickForwardProperty ATFPDoMove;
	private Behave.Runtime.ResetForward ARFDoMove;
	private Behave.Runtime.ResetForwardShort ARFSDoMove;
	private Behave.Runtime.ResetForwardProperty ARFPDoMove;
	/// <summary>
	/// Same eight-slot layout for node 15.
	/// </summary>
	private Behave.Runtime.TickForward AIFDoWait;
	private Behave.Runtime.TickForwardShort AIFSDoWait;
	private Behave.Runtime.TickForward ATFDoWait;
	private Behave.Runtime.TickForwardShort ATFSDoWait;
	private Behave.Runtime.TickForwardProperty ATFPDoWait;
	private Behave.Runtime.ResetForward ARFDoWait;
	private Behave.Runtime.ResetForwardShort ARFSDoWait;
	private Behave.Runtime.ResetForwardProperty ARFPDoWait;
	/// <summary>
	/// Same eight-slot layout for decorator node 21, read by the case 21 branches of TickAgent and
	/// ResetAgent.
	/// </summary>
	private Behave.Runtime.TickForward DIFCheckIfTalk;
	private Behave.Runtime.TickForwardShort DIFSCheckIfTalk;
	private Behave.Runtime.TickForward DTFCheckIfTalk;
	private Behave.Runtime.TickForwardShort DTFSCheckIfTalk;
	private Behave.Runtime.TickForwardProperty DTFPCheckIfTalk;
	private Behave.Runtime.ResetForward DRFCheckIfTalk;
	private Behave.Runtime.ResetForwardShort DRFSCheckIfTalk;
	private Behave.Runtime.ResetForwardProperty DRFPCheckIfTalk;
	/// <summary>
	/// Component from the asset tree at index activeComponent, or null when activeComponent is -1.
	/// </summary>
	private Behave.Assets.Component m_ActiveAssetComponent;
	/// <summary>
	/// Cleared by every SetActiveComponent call and never set to anything else in this class.
	/// </summary>
	private Behave.Runtime.Tree m_ActiveReferenceTree;
	/// <summary>
	/// Each rstN is set when node N is ticked and cleared by ResetN, so resetting a node that has
	/// not run since its last reset does nothing.
	/// </summary>
	private bool rst0;
	/// <summary>
	/// Index of the selector child Tick1 ticks next: 0 is Tick2 (idle), 1 is Tick0 (move), 2 is
	/// Tick3 (wait). Reset1 puts it back to 0.
	/// </summary>
	private int idx1;
	private bool rst1;
	private bool rst2;
	private bool rst3;
	private bool rst4;
	/// <summary>
	/// Index of the node last entered by a TickN call; -1 means none.
	/// </summary>
	private int activeComponent=-1;
	/// <summary>
	/// Node ID of the TickAgent or ResetAgent call in progress; every path out of those methods
	/// restores -1.
	/// </summary>
	private int activeID=-1;
	private BLPlayerOnhook.ActionType lastTickedAction=BLPlayerOnhook.ActionType.Unknown;
	private BLPlayerOnhook.DecoratorType lastTickedDecorator=BLPlayerOnhook.DecoratorType.Unknown;
	/// <summary>
	/// Each initN is true when node N's next tick is the first of a run, so TickAgent is asked to
	/// call the init forward. The leaf flags drop to false while the node returns Running.
	/// </summary>
	private bool init0=true;
	private bool init2=true;
	private bool init3=true;
	private bool init4=true;
	/// <summary>
	/// Initialises the runtime, registers this tree for debugging, runs the base Init for the
	/// agent, and binds the agent's own members as forwards when reflectAgent is true.
	/// </summary>
	internal BTPlayerOnhookC3T0(Behave.Runtime.IAgent agent, bool reflectAgent)
	{
		Behave.Runtime.Core.Init();
		Behave.Runtime.Debugging.Register(this,agent);
		m_DidRegisterDebug=true;
		Init(agent);
		if (reflectAgent)
		{
			ReflectForwards(agent);
		}
	}
	/// <summary>
	/// Same as the main constructor with reflection on, so the agent's public members are bound at
	/// once.
	/// </summary>
	internal BTPlayerOnhookC3T0(Behave.Runtime.IAgent agent)  : this(agent, true)
	{
	}
	/// <summary>
	/// Initialises the runtime only. The tree is not registered for debugging and no forwards are
	/// bound, so callers must register forwards themselves.
	/// </summary>
	internal BTPlayerOnhookC3T0()
	{
		Behave.Runtime.Core.Init();
	}
	public override int ActiveContext
	{
		get
		{
			return (int)activeContext;

		}
	}
	/// <summary>
	/// Fixed at 2 for every instance.
	/// </summary>
	public override float Frequency
	{
		get
		{
			return 2f;

		}
	}
	public override int ActiveID
	{
		get
		{
			return activeID;

		}
	}
	public override int LastTicked
	{
		get
		{
			return lastTicked;

		}
	}
	/// <summary>
	/// The setter also updates lastTicked. For example, Tick4 writes decorator 21 and Tick2 then
	/// writes action 9, so LastTicked reads 9 afterwards.
	/// </summary>
	public override int LastTickedAction
	{
		get
		{
			return (int)lastTickedAction;

		}
		set
		{
			lastTickedAction=(BLPlayerOnhook.ActionType)value;
			lastTicked=(int)lastTickedAction;

		}
	}
	/// <summary>
	/// The setter also updates lastTicked, overwriting any action ID stored there before.
	/// </summary>
	public override int LastTickedDecorator
	{
		get
		{
			return (int)lastTickedDecorator;

		}
		set
		{
			lastTickedDecorator=(BLPlayerOnhook.DecoratorType)value;
			lastTicked=(int)lastTickedDecorator;

		}
	}

	public override float LastTickTime
	{
		get
		{
			return lastTickTime;

		}
	}
	/// <summary>
	/// Returns a fixed string, which ToString also returns.
	/// </summary>
	public override string Name
	{
		get
		{
			return "NPCTownCollect.Start";

		}
	}
	public override string ToString()
	{
		return Name;

	}
	public override int ActiveComponent
	{
		get
		{
			return activeComponent;

		}
	}
	public override bool TickInit
	{
		get
		{
			return m_Init;

		}
	}
	public override int DataSize { get { return 75; } }
	/// <summary>
	/// Removes this instance from the Debugging registry when the object is finalised.
	/// </summary>
	~BTPlayerOnhookC3T0()
	{
		Behave.Runtime.Debugging.Unregister(this);
	}
	public override bool DebugAvailable
	{
		get
		{
			return true;

		}
	}

	/// <summary>
	/// Calls BLPlayerOnhook.TreeAssetData with 3 and 0 each time it is read; SetActiveComponent
	/// casts the result to Behave.Assets.Tree.
	/// </summary>
	public override object AssetData
	{
		get
		{
			return BLPlayerOnhook.TreeAssetData(3,0,this);

		}
	}
	public override object ActiveAssetComponent
	{
		get
		{
			return m_ActiveAssetComponent;
		}
	}
	public override object ActiveReferenceTree
	{
		get
		{
			return m_ActiveReferenceTree;
		}
	}
	/// <summary>
	/// Records the node being ticked and looks up its asset component by index, with -1 meaning
	/// none. It needs AssetData to hold a component at that index and sends a debug update only if
	/// the tree was registered.
	/// </summary>
	private void SetActiveComponent(int id)
	{
		activeComponent=id;
		m_ActiveAssetComponent=id==-1?null:((Behave.Assets.Tree)AssetData).Components[id];
		m_ActiveReferenceTree=null;
		if (m_DidRegisterDebug)
		{
			Behave.Runtime.Debugging.Update(this);

		}

	}
	/// <summary>
	/// Entry point for one tick. It takes the context from the sender and stamps the time before
	/// descending through Tick4. When this tree is its own sender and the result is Success or
	/// Failure, it resets itself so the next call starts a fresh run.
	/// </summary>
	public override BehaveResult Tick(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
	{
		activeContext=(BLPlayerOnhook.ContextType)sender.ActiveContext;
		lastTickTime=Resources.Time;
		var ret = Tick4(agent, sender, data);
		if (ret!=BehaveResult.Running && this==sender)
		{
			this.Reset(agent, sender, data);

		}
		return ret;
	}
	/// <summary>
	/// Clears the recorded last-ticked IDs and context, then resets the decorator. Reset4 in turn
	/// resets the selector and every leaf that ran.
	/// </summary>
	public override void Reset(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
	{
		lastTickedAction=BLPlayerOnhook.ActionType.Unknown;
		lastTickedDecorator=BLPlayerOnhook.DecoratorType.Unknown;
		activeContext=BLPlayerOnhook.ContextType.Unknown;
		Reset4(agent, sender, data);
	}
	/// <summary>
	/// Runs the agent side of node id with the same precedence for every known ID. When init is
	/// true it first calls the init forward, and a Failure there ends the call at once. Otherwise
	/// the first non-null tick forward supplies the result. If no tick forward is set, or the ID is
	/// not 9, 10, 15 or 21, agent.Tick is called instead.
	/// </summary>
	public override BehaveResult TickAgent(Behave.Runtime.IAgent agent, int id, bool init, Behave.Runtime.Tree sender, string stringParameter, float floatParameter, object data)
	{
		activeID=id;
		m_Init=init;
		switch (id)
		{
			case 9:

// The init forward runs only on the first tick of a run, and only its Failure result matters:
// Success or Running lets the tick forward run in the same call.
if (init)
{
	if (AIFDoIdle!=null)
	{
		if (AIFDoIdle(sender, stringParameter, floatParameter, agent, data)==BehaveResult.Failure)
		{
activeID=-1;
			return BehaveResult.Failure;

		}

	}
	else if (AIFSDoIdle!=null)
	{
		if (AIFSDoIdle(sender)==BehaveResult.Failure)
		{
activeID=-1;
			return BehaveResult.Failure;

		}

	}
}
				// Full-signature delegate first, then sender-only, then the property getter. Each
				// branch returns its result directly after clearing activeID.
				if (ATFDoIdle!=null)
				{
var result=ATFDoIdle(sender, stringParameter, floatParameter, agent, data);
activeID=-1;
return result;

				}
				else if (ATFSDoIdle!=null)
				{
var result=ATFSDoIdle(sender);
activeID=-1;
return result;

				}
				else if (ATFPDoIdle!=null)
				{
var result=ATFPDoIdle();
activeID=-1;
return result;

				}
				// Reached only when no tick forward is set for this node; control goes to the
				// agent.Tick fallback below.
				break;
			case 10:

if (init)
{
	if (AIFDoMove!=null)
	{
		if (AIFDoMove(sender, stringParameter, floatParameter, agent, data)==BehaveResult.Failure)
		{
activeID=-1;
			return BehaveResult.Failure;

		}

	}
	else if (AIFSDoMove!=null)
	{
		if (AIFSDoMove(sender)==BehaveResult.Failure)
		{
activeID=-1;
			return BehaveResult.Failure;

		}

	}
}
				if (ATFDoMove!=null)
				{
var result=ATFDoMove(sender, stringParameter, floatParameter, agent, data);
activeID=-1;
return result;

				}
				else if (ATFSDoMove!=null)
				{
var result=ATFSDoMove(sender);
activeID=-1;
return result;

				}
				else if (ATFPDoMove!=null)
				{
var result=ATFPDoMove();
activeID=-1;
return result;

				}
				break;
			case 15:

if (init)
{
	if (AIFDoWait!=null)
	{
		if (AIFDoWait(sender, stringParameter, floatParameter, agent, data)==BehaveResult.Failure)
		{
activeID=-1;
			return BehaveResult.Failure;

		}

	}
	else if (AIFSDoWait!=null)
	{
		if (AIFSDoWait(sender)==BehaveResult.Failure)
		{
activeID=-1;
			return BehaveResult.Failure;

		}

	}
}
				if (ATFDoWait!=null)
				{
var result=ATFDoWait(sender, stringParameter, floatParameter, agent, data);
activeID=-1;
return result;

				}
				else if (ATFSDoWait!=null)
				{
var result=ATFSDoWait(sender);
activeID=-1;
return result;

				}
				else if (ATFPDoWait!=null)
				{
var result=ATFPDoWait();
activeID=-1;
return result;

				}
				break;
			case 21:

if (init)
{
	if (DIFCheckIfTalk!=null)
	{
		if (DIFCheckIfTalk(sender, stringParameter, floatParameter, agent, data)==BehaveResult.Failure)
		{
activeID=-1;
			return BehaveResult.Failure;

		}

	}
	else if (DIFSCheckIfTalk!=null)
	{
		if (DIFSCheckIfTalk(sender)==BehaveResult.Failure)
		{
activeID=-1;
			return BehaveResult.Failure;

		}

	}
}
				if (DTFCheckIfTalk!=null)
				{
var result=DTFCheckIfTalk(sender, stringParameter, floatParameter, agent, data);
activeID=-1;
return result;

				}
				else if (DTFSCheckIfTalk!=null)
				{
var result=DTFSCheckIfTalk(sender);
activeID=-1;
return result;

				}
				else if (DTFPCheckIfTalk!=null)
				{
var result=DTFPCheckIfTalk();
activeID=-1;
return result;

				}
				break;
		}
		// Fallback for unknown IDs and for nodes with no tick forward; init is passed through so
		// the agent can tell a first tick.
		var retVal = agent.Tick(sender, init);
		activeID=-1;
		return retVal;

	}
	/// <summary>
	/// Undoes node id on the agent side using the first non-null reset forward, in the same full,
	/// sender-only, property order as TickAgent. It falls back to agent.Reset when none is set or
	/// the ID is unknown.
	/// </summary>
	public override void ResetAgent(Behave.Runtime.IAgent agent, int id, Behave.Runtime.Tree sender, string stringParameter, float floatParameter, object data)
	{
		activeID=id;
		switch (id)
		{
			case 9:
				if (ARFDoIdle!=null)
				{
ARFDoIdle(sender, stringParameter, floatParameter, agent, data);
activeID=-1;
return;

				}
				else if (ARFSDoIdle!=null)
				{
ARFSDoIdle(sender);
activeID=-1;
return;

				}
				else if (ARFPDoIdle!=null)
				{
// A property-form reset is a property setter, and it is always given BehaveResult.Success.
ARFPDoIdle(BehaveResult.Success);
activeID=-1;
return;

				}
				break;
			case 10:
				if (ARFDoMove!=null)
				{
ARFDoMove(sender, stringParameter, floatParameter, agent, data);
activeID=-1;
return;

				}
				else if (ARFSDoMove!=null)
				{
ARFSDoMove(sender);
activeID=-1;
return;

				}
				else if (ARFPDoMove!=null)
				{
ARFPDoMove(BehaveResult.Success);
activeID=-1;
return;

				}
				break;
			case 15:
				if (ARFDoWait!=null)
				{
ARFDoWait(sender, stringParameter, floatParameter, agent, data);
activeID=-1;
return;

				}
				else if (ARFSDoWait!=null)
				{
ARFSDoWait(sender);
activeID=-1;
return;

				}
				else if (ARFPDoWait!=null)
				{
ARFPDoWait(BehaveResult.Success);
activeID=-1;
return;

				}
				break;
			case 21:
				if (DRFCheckIfTalk!=null)
				{
DRFCheckIfTalk(sender, stringParameter, floatParameter, agent, data);
activeID=-1;
return;

				}
				else if (DRFSCheckIfTalk!=null)
				{
DRFSCheckIfTalk(sender);
activeID=-1;
return;

				}
				else if (DRFPCheckIfTalk!=null)
				{
DRFPCheckIfTalk(BehaveResult.Success);
activeID=-1;
return;

				}
				break;
		}
		// Reached for unknown IDs and for nodes with no reset forward.
		agent.Reset(sender);
		activeID=-1;
	}

	/// <summary>
	/// Stores a full-signature init forward for node id. A non-null value clears the sender-only
	/// slot so TickAgent has one init callback to use. Passing null clears only this slot.
	/// </summary>
	public override void SetInitForward(int id, Behave.Runtime.TickForward init)
	{
		switch (id)
		{
			case 9:
AIFDoIdle=init;
	// Only a non-null registration clears the other form; registering null leaves any sender-only
	// forward in place.
	if (init!=null) {
		AIFSDoIdle=null;

	}
return;
			case 10:
AIFDoMove=init;
	if (init!=null) {
		AIFSDoMove=null;

	}
return;
			case 15:
AIFDoWait=init;
	if (init!=null) {
		AIFSDoWait=null;

	}
return;
			case 21:
DIFCheckIfTalk=init;
	if (init!=null) {
		DIFSCheckIfTalk=null;

	}
return;

// IDs other than 9, 10, 15 and 21 have no slots here; the error is logged and nothing is stored.
default:
Resources.LogError("Unable to register init forward for ID "+id+" - IsAction: "+BLPlayerOnhook.IsAction(id)+", IsDecorator: "+BLPlayerOnhook.IsDecorator(id)+".");
break;
		}
	}

	/// <summary>
	/// Stores a full-signature tick forward and, when it is non-null, clears the sender-only and
	/// property forms for the same node.
	/// </summary>
	public override void SetTickForward(int id, Behave.Runtime.TickForward tick)
	{
		switch (id)
		{
			case 9:
ATFDoIdle=tick;
	if (tick!=null) {
		ATFSDoIdle=null;

	}
	if (tick!=null) {
		ATFPDoIdle=null;

	}
return;
			case 10:
ATFDoMove=tick;
	if (tick!=null) {
		ATFSDoMove=null;

	}
	if (tick!=null) {
		ATFPDoMove=null;

	}
return;
			case 15:
ATFDoWait=tick;
	if (tick!=null) {
		ATFSDoWait=null;

	}
	if (tick!=null) {
		ATFPDoWait=null;

	}
return;
			case 21:
DTFCheckIfTalk=tick;
	if (tick!=null) {
		DTFSCheckIfTalk=null;

	}
	if (tick!=null) {
		DTFPCheckIfTalk=null;

	}
return;

// Unknown IDs are logged with their action and decorator classification and otherwise ignored.
default:
Resources.LogError("Unable to register tick forward for ID "+id+" - IsAction: "+BLPlayerOnhook.IsAction(id)+", IsDecorator: "+BLPlayerOnhook.IsDecorator(id)+".");
break;
		}
	}

	/// <summary>
	/// Stores a full-signature reset forward and, when it is non-null, clears the other two reset
	/// forms for that node.
	/// </summary>
	public override void SetResetForward(int id, Behave.Runtime.ResetForward reset)
	{
		switch (id)
		{
			case 9:
ARFDoIdle=reset;
	if (reset!=null) {
		ARFSDoIdle=null;

	}
	if (reset!=null) {
		ARFPDoIdle=null;

	}
return;
			case 10:
ARFDoMove=reset;
	if (reset!=null) {
		ARFSDoMove=null;

	}
	if (reset!=null) {
		ARFPDoMove=null;

	}
return;
			case 15:
ARFDoWait=reset;
	if (reset!=null) {
		ARFSDoWait=null;

	}
	if (reset!=null) {
		ARFPDoWait=null;

	}
return;
			case 21:
DRFCheckIfTalk=reset;
	if (reset!=null) {
		DRFSCheckIfTalk=null;

	}
	if (reset!=null) {
		DRFPCheckIfTalk=null;

	}
return;

default:
Resources.LogError("Unable to register reset forward for ID "+id+" - IsAction: "+BLPlayerOnhook.IsAction(id)+", IsDecorator: "+BLPlayerOnhook.IsDecorator(id)+".");
break;
		}
	}

	/// <summary>
	/// Sender-only init forward. A non-null value clears the full-signature init slot for the node.
	/// </summary>
	public override void SetInitForward(int id, Behave.Runtime.TickForwardShort init)
	{
		switch (id)
		{
			case 9:
AIFSDoIdle=init;
	if (init!=null) {
		AIFDoIdle=null;

	}
return;
			case 10:
AIFSDoMove=init;
	if (init!=null) {
		AIFDoMove=null;

	}
return;
			case 15:
AIFSDoWait=init;
	if (init!=null) {
		AIFDoWait=null;

	}
return;
			case 21:
DIFSCheckIfTalk=init;
	if (init!=null) {
		DIFCheckIfTalk=null;

	}
return;

default:
Resources.LogError("Unable to register init forward for ID "+id+" - IsAction: "+BLPlayerOnhook.IsAction(id)+", IsDecorator: "+BLPlayerOnhook.IsDecorator(id)+".");
break;
		}
	}

	/// <summary>
	/// Sender-only tick forward. A non-null value clears the full and property tick slots.
	/// </summary>
	public override void SetTickForward(int id, Behave.Runtime.TickForwardShort tick)
	{
		switch (id)
		{
			case 9:
ATFSDoIdle=tick;
	if (tick!=null) {
		ATFDoIdle=null;

	}
	if (tick!=null) {
		ATFPDoIdle=null;

	}
return;
			case 10:
ATFSDoMove=tick;
	if (tick!=null) {
		ATFDoMove=null;

	}
	if (tick!=null) {
		ATFPDoMove=null;

	}
return;
			case 15:
ATFSDoWait=tick;
	if (tick!=null) {
		ATFDoWait=null;

	}
	if (tick!=null) {
		ATFPDoWait=null;

	}
return;
			case 21:
DTFSCheckIfTalk=tick;
	if (tick!=null) {
		DTFCheckIfTalk=null;

	}
	if (tick!=null) {
		DTFPCheckIfTalk=null;

	}
return;

default:
Resources.LogError("Unable to register tick forward for ID "+id+" - IsAction: "+BLPlayerOnhook.IsAction(id)+", IsDecorator: "+BLPlayerOnhook.IsDecorator(id)+".");
break;
		}
	}

	/// <summary>
	/// Sender-only reset forward. A non-null value clears the full and property reset slots.
	/// </summary>
	public override void SetResetForward(int id, Behave.Runtime.ResetForwardShort reset)
	{
		switch (id)
		{
			case 9:
ARFSDoIdle=reset;
	if (reset!=null) {
		ARFDoIdle=null;

	}
	if (reset!=null) {
		ARFPDoIdle=null;

	}
return;
			case 10:
ARFSDoMove=reset;
	if (reset!=null) {
		ARFDoMove=null;

	}
	if (reset!=null) {
		ARFPDoMove=null;

	}
return;
			case 15:
ARFSDoWait=reset;
	if (reset!=null) {
		ARFDoWait=null;

	}
	if (reset!=null) {
		ARFPDoWait=null;

	}
return;
			case 21:
DRFSCheckIfTalk=reset;
	if (reset!=null) {
		DRFCheckIfTalk=null;

	}
	if (reset!=null) {
		DRFPCheckIfTalk=null;

	}
return;

default:
Resources.LogError("Unable to register reset forward for ID "+id+" - IsAction: "+BLPlayerOnhook.IsAction(id)+", IsDecorator: "+BLPlayerOnhook.IsDecorator(id)+".");
break;
		}
	}

	/// <summary>
	/// Property-getter tick forward, called with no arguments by TickAgent. A non-null value clears
	/// the full and sender-only tick slots.
	/// </summary>
	public override void SetTickForward(int id, Behave.Runtime.TickForwardProperty tick)
	{
		switch (id)
		{
			case 9:
ATFPDoIdle=tick;
	if (tick!=null) {
		ATFDoIdle=null;

	}
	if (tick!=null) {
		ATFSDoIdle=null;

	}
return;
			case 10:
ATFPDoMove=tick;
	if (tick!=null) {
		ATFDoMove=null;

	}
	if (tick!=null) {
		ATFSDoMove=null;

	}
return;
			case 15:
ATFPDoWait=tick;
	if (tick!=null) {
		ATFDoWait=null;

	}
	if (tick!=null) {
		ATFSDoWait=null;

	}
return;
			case 21:
DTFPCheckIfTalk=tick;
	if (tick!=null) {
		DTFCheckIfTalk=null;

	}
	if (tick!=null) {
		DTFSCheckIfTalk=null;

	}
return;

default:
Resources.LogError("Unable to register tick forward for ID "+id+" - IsAction: "+BLPlayerOnhook.IsAction(id)+", IsDecorator: "+BLPlayerOnhook.IsDecorator(id)+".");
break;
		}
	}

	/// <summary>
	/// Property-setter reset forward, which ResetAgent calls with Success. A non-null value clears
	/// the other two reset slots.
	/// </summary>
	public override void SetResetForward(int id, Behave.Runtime.ResetForwardProperty reset)
	{
		switch (id)
		{
			case 9:
ARFPDoIdle=reset;
	if (reset!=null) {
		ARFDoIdle=null;

	}
	if (reset!=null) {
		ARFSDoIdle=null;

	}
return;
			case 10:
ARFPDoMove=reset;
	if (reset!=null) {
		ARFDoMove=null;

	}
	if (reset!=null) {
		ARFSDoMove=null;

	}
return;
			case 15:
ARFPDoWait=reset;
	if (reset!=null) {
		ARFDoWait=null;

	}
	if (reset!=null) {
		ARFSDoWait=null;

	}
return;
			case 21:
DRFPCheckIfTalk=reset;
	if (reset!=null) {
		DRFCheckIfTalk=null;

	}
	if (reset!=null) {
		DRFSCheckIfTalk=null;

	}
return;

default:
Resources.LogError("Unable to register reset forward for ID "+id+" - IsAction: "+BLPlayerOnhook.IsAction(id)+", IsDecorator: "+BLPlayerOnhook.IsDecorator(id)+".");
break;
		}
	}

	/// <summary>
	/// Binds forwards for all four nodes from public instance members of target, one node after
	/// another with the same steps. For each node it looks for Init, Tick and Reset methods with
	/// the five-parameter signature, then a one-parameter Tree version, then a BehaveResult
	/// property for tick and reset only. Anything it finds is wrapped in a delegate and passed to
	/// the matching Set*Forward call.
	/// </summary>
	public override void ReflectForwards(object target)
	{
		// A null target binds nothing and leaves existing forwards untouched.
		if (target==null)
		{
			return;

		}
		var targetType=target.GetType();
		// Only public instance members are considered, so static or non-public handlers on the
		// target are never bound.
		System.Reflection.BindingFlags bindingFlags=System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod;
#pragma warning disable 219
		System.Reflection.MethodInfo method;
		System.Reflection.MethodInfo mGet;
		System.Reflection.MethodInfo mSet;
#pragma warning restore
		System.Reflection.PropertyInfo prop;
		bool methodShort=false;
		bool getShort=false;
		bool setShort=false;
		bool getProp=false;
		bool setProp=false;
		// A member with the right name and parameters but the wrong return type is discarded: init
		// and tick must return BehaveResult and reset must return void.
		method=targetType.GetMethod("InitDoIdleAction", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree), typeof(string), typeof(float), typeof(Runtime.IAgent), typeof(object)}, null);
if (method!=null && method.ReturnType!=typeof(BehaveResult)) {
	method=null;

}
mGet=targetType.GetMethod("TickDoIdleAction", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree), typeof(string), typeof(float), typeof(Runtime.IAgent), typeof(object)}, null);
if (mGet!=null && mGet.ReturnType!=typeof(BehaveResult)) {
	mGet=null;

}
mSet=targetType.GetMethod("ResetDoIdleAction", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree), typeof(string), typeof(float), typeof(Runtime.IAgent), typeof(object)}, null);
if (mSet!=null && mSet.ReturnType!=typeof(void)) {
	mSet=null;

}
// Falls back to a method taking only the Tree, and methodShort records that so the sender-only
// delegate type is built.
if (method==null)
{
		method=targetType.GetMethod("InitDoIdleAction", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree)}, null);
			if (method!=null && method.ReturnType!=typeof(BehaveResult)) {
				method=null;

			}
			methodShort=method!=null;

}
if (mGet==null)
{
		mGet=targetType.GetMethod("TickDoIdleAction", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree)}, null);
			if (mGet!=null && mGet.ReturnType!=typeof(BehaveResult)) {
				mGet=null;

			}
			getShort=mGet!=null;

}
if (mSet==null)
{
		mSet=targetType.GetMethod("ResetDoIdleAction", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree)}, null);
			if (mSet!=null && mSet.ReturnType!=typeof(void)) {
				mSet=null;

			}
			setShort=mSet!=null;

}
// A parameterless BehaveResult property named after the node fills only what the method lookups
// left empty. Its getter becomes the tick and its setter the reset; a read-only property yields a
// null setter, so no reset is bound.
prop=targetType.GetProperty("DoIdleAction", bindingFlags, null, typeof(BehaveResult), new System.Type[]{}, null);
if (prop!=null)
{
		if (mGet==null)
		{
				mGet=prop.GetGetMethod();
				getProp=true;

		}
		if (mSet==null)
		{
				mSet=prop.GetSetMethod();
				setProp=true;

		}

}
// Nothing is registered for a member that was not found, so forwards set earlier for that part
// remain.
if (method!=null)
{
		if (methodShort)
		{
				SetInitForward(9, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, method));

		}
		else
		{
				SetInitForward(9, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, method));

		}

}
// The delegate type must match how the member was found, property first, then short, then full.
// Otherwise CreateDelegate would be asked for the wrong signature.
if (mGet!=null)
{
		if (getProp)
		{
				SetTickForward(9, (Behave.Runtime.TickForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, mGet));

		}
		else if (getShort)
		{
				SetTickForward(9, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, mGet));

		}
		else
		{
				SetTickForward(9, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, mGet));

		}

}
if (mSet!=null)
{
		if (setProp)
		{
				SetResetForward(9, (Behave.Runtime.ResetForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, mSet));

		}
		else if (setShort)
		{
				SetResetForward(9, (Behave.Runtime.ResetForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, mSet));

		}
		else
		{
				SetResetForward(9, (Behave.Runtime.ResetForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, mSet));

		}

}
// The form flags are cleared before the next node. Otherwise a short or property match for node 9
// would make node 10's full-signature member be wrapped in the wrong delegate type.
methodShort=false;
getShort=false;
setShort=false;
getProp=false;
setProp=false;
method=targetType.GetMethod("InitDoMoveAction", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree), typeof(string), typeof(float), typeof(Runtime.IAgent), typeof(object)}, null);
if (method!=null && method.ReturnType!=typeof(BehaveResult)) {
	method=null;

}
mGet=targetType.GetMethod("TickDoMoveAction", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree), typeof(string), typeof(float), typeof(Runtime.IAgent), typeof(object)}, null);
if (mGet!=null && mGet.ReturnType!=typeof(BehaveResult)) {
	mGet=null;

}
mSet=targetType.GetMethod("ResetDoMoveAction", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree), typeof(string), typeof(float), typeof(Runtime.IAgent), typeof(object)}, null);
if (mSet!=null && mSet.ReturnType!=typeof(void)) {
	mSet=null;

}
if (method==null)
{
		method=targetType.GetMethod("InitDoMoveAction", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree)}, null);
			if (method!=null && method.ReturnType!=typeof(BehaveResult)) {
				method=null;

			}
			methodShort=method!=null;

}
if (mGet==null)
{
		mGet=targetType.GetMethod("TickDoMoveAction", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree)}, null);
			if (mGet!=null && mGet.ReturnType!=typeof(BehaveResult)) {
				mGet=null;

			}
			getShort=mGet!=null;

}
if (mSet==null)
{
		mSet=targetType.GetMethod("ResetDoMoveAction", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree)}, null);
			if (mSet!=null && mSet.ReturnType!=typeof(void)) {
				mSet=null;

			}
			setShort=mSet!=null;

}
prop=targetType.GetProperty("DoMoveAction", bindingFlags, null, typeof(BehaveResult), new System.Type[]{}, null);
if (prop!=null)
{
		if (mGet==null)
		{
				mGet=prop.GetGetMethod();
				getProp=true;

		}
		if (mSet==null)
		{
				mSet=prop.GetSetMethod();
				setProp=true;

		}

}
if (method!=null)
{
		if (methodShort)
		{
				SetInitForward(10, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, method));

		}
		else
		{
				SetInitForward(10, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, method));

		}

}
if (mGet!=null)
{
		if (getProp)
		{
				SetTickForward(10, (Behave.Runtime.TickForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, mGet));

		}
		else if (getShort)
		{
				SetTickForward(10, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, mGet));

		}
		else
		{
				SetTickForward(10, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, mGet));

		}

}
if (mSet!=null)
{
		if (setProp)
		{
				SetResetForward(10, (Behave.Runtime.ResetForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, mSet));

		}
		else if (setShort)
		{
				SetResetForward(10, (Behave.Runtime.ResetForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, mSet));

		}
		else
		{
				SetResetForward(10, (Behave.Runtime.ResetForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, mSet));

		}

}
// Flags cleared again before the DoWait lookups for node 15.
methodShort=false;
getShort=false;
setShort=false;
getProp=false;
setProp=false;
method=targetType.GetMethod("InitDoWaitAction", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree), typeof(string), typeof(float), typeof(Runtime.IAgent), typeof(object)}, null);
if (method!=null && method.ReturnType!=typeof(BehaveResult)) {
	method=null;

}
mGet=targetType.GetMethod("TickDoWaitAction", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree), typeof(string), typeof(float), typeof(Runtime.IAgent), typeof(object)}, null);
if (mGet!=null && mGet.ReturnType!=typeof(BehaveResult)) {
	mGet=null;

}
mSet=targetType.GetMethod("ResetDoWaitAction", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree), typeof(string), typeof(float), typeof(Runtime.IAgent), typeof(object)}, null);
if (mSet!=null && mSet.ReturnType!=typeof(void)) {
	mSet=null;

}
if (method==null)
{
		method=targetType.GetMethod("InitDoWaitAction", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree)}, null);
			if (method!=null && method.ReturnType!=typeof(BehaveResult)) {
				method=null;

			}
			methodShort=method!=null;

}
if (mGet==null)
{
		mGet=targetType.GetMethod("TickDoWaitAction", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree)}, null);
			if (mGet!=null && mGet.ReturnType!=typeof(BehaveResult)) {
				mGet=null;

			}
			getShort=mGet!=null;

}
if (mSet==null)
{
		mSet=targetType.GetMethod("ResetDoWaitAction", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree)}, null);
			if (mSet!=null && mSet.ReturnType!=typeof(void)) {
				mSet=null;

			}
			setShort=mSet!=null;

}
prop=targetType.GetProperty("DoWaitAction", bindingFlags, null, typeof(BehaveResult), new System.Type[]{}, null);
if (prop!=null)
{
		if (mGet==null)
		{
				mGet=prop.GetGetMethod();
				getProp=true;

		}
		if (mSet==null)
		{
				mSet=prop.GetSetMethod();
				setProp=true;

		}

}
if (method!=null)
{
		if (methodShort)
		{
				SetInitForward(15, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, method));

		}
		else
		{
				SetInitForward(15, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, method));

		}

}
if (mGet!=null)
{
		if (getProp)
		{
				SetTickForward(15, (Behave.Runtime.TickForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, mGet));

		}
		else if (getShort)
		{
				SetTickForward(15, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, mGet));

		}
		else
		{
				SetTickForward(15, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, mGet));

		}

}
if (mSet!=null)
{
		if (setProp)
		{
				SetResetForward(15, (Behave.Runtime.ResetForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, mSet));

		}
		else if (setShort)
		{
				SetResetForward(15, (Behave.Runtime.ResetForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, mSet));

		}
		else
		{
				SetResetForward(15, (Behave.Runtime.ResetForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, mSet));

		}

}
// Flags cleared again before the decorator lookups for node 21, which follow the same
// method-then-property pattern.
methodShort=false;
getShort=false;
setShort=false;
getProp=false;
setProp=false;
method=targetType.GetMethod("InitCheckIfTalkDecorator", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree), typeof(string), typeof(float), typeof(Runtime.IAgent), typeof(object)}, null);
if (method!=null && method.ReturnType!=typeof(BehaveResult)) {
	method=null;

}
mGet=targetType.GetMethod("TickCheckIfTalkDecorator", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree), typeof(string), typeof(float), typeof(Runtime.IAgent), typeof(object)}, null);
if (mGet!=null && mGet.ReturnType!=typeof(BehaveResult)) {
	mGet=null;

}
mSet=targetType.GetMethod("ResetCheckIfTalkDecorator", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree), typeof(string), typeof(float), typeof(Runtime.IAgent), typeof(object)}, null);
if (mSet!=null && mSet.ReturnType!=typeof(void)) {
	mSet=null;

}
if (method==null)
{
		method=targetType.GetMethod("InitCheckIfTalkDecorator", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree)}, null);
			if (method!=null && method.ReturnType!=typeof(BehaveResult)) {
				method=null;

			}
			methodShort=method!=null;

}
if (mGet==null)
{
		mGet=targetType.GetMethod("TickCheckIfTalkDecorator", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree)}, null);
			if (mGet!=null && mGet.ReturnType!=typeof(BehaveResult)) {
				mGet=null;

			}
			getShort=mGet!=null;

}
if (mSet==null)
{
		mSet=targetType.GetMethod("ResetCheckIfTalkDecorator", bindingFlags, null, new System.Type[]{typeof(Runtime.Tree)}, null);
			if (mSet!=null && mSet.ReturnType!=typeof(void)) {
				mSet=null;

			}
			setShort=mSet!=null;

}
prop=targetType.GetProperty("CheckIfTalkDecorator", bindingFlags, null, typeof(BehaveResult), new System.Type[]{}, null);
if (prop!=null)
{
		if (mGet==null)
		{
				mGet=prop.GetGetMethod();
				getProp=true;

		}
		if (mSet==null)
		{
				mSet=prop.GetSetMethod();
				setProp=true;

		}

}
if (method!=null)
{
		if (methodShort)
		{
				SetInitForward(21, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, method));

		}
		else
		{
				SetInitForward(21, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, method));

		}

}
if (mGet!=null)
{
		if (getProp)
		{
				SetTickForward(21, (Behave.Runtime.TickForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, mGet));

		}
		else if (getShort)
		{
				SetTickForward(21, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, mGet));

		}
		else
		{
				SetTickForward(21, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, mGet));

		}

}
if (mSet!=null)
{
		if (setProp)
		{
				SetResetForward(21, (Behave.Runtime.ResetForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, mSet));

		}
		else if (setShort)
		{
				SetResetForward(21, (Behave.Runtime.ResetForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, mSet));

		}
		else
		{
				SetResetForward(21, (Behave.Runtime.ResetForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, mSet));

		}

}
	}
	/// <summary>
	/// Clears all 32 delegate slots, so every later TickAgent and ResetAgent call for these nodes
	/// goes to agent.Tick and agent.Reset.
	/// </summary>
	public override void ResetForwards()
	{
AIFDoIdle=null;
AIFSDoIdle=null;
ATFDoIdle=null;
ATFSDoIdle=null;
ATFPDoIdle=null;
ARFDoIdle=null;
ARFSDoIdle=null;
ARFPDoIdle=null;
AIFDoMove=null;
AIFSDoMove=null;
ATFDoMove=null;
ATFSDoMove=null;
ATFPDoMove=null;
ARFDoMove=null;
ARFSDoMove=null;
ARFPDoMove=null;
AIFDoWait=null;
AIFSDoWait=null;
ATFDoWait=null;
ATFSDoWait=null;
ATFPDoWait=null;
ARFDoWait=null;
ARFSDoWait=null;
ARFPDoWait=null;
DIFCheckIfTalk=null;
DIFSCheckIfTalk=null;
DTFCheckIfTalk=null;
DTFSCheckIfTalk=null;
DTFPCheckIfTalk=null;
DRFCheckIfTalk=null;
DRFSCheckIfTalk=null;
DRFPCheckIfTalk=null;
	}
	/// <summary>
	/// Leaf for action 10. It ticks the agent through the sender, and on Success or Failure it
	/// resets the node before passing the result up. Running is passed up unchanged and the node
	/// stays started.
	/// </summary>
	private BehaveResult Tick0(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
	{
rst0=true;
SetActiveComponent(0);

var result=sender.TickAgent(agent, 10, init0, sender, string.Empty, 0f, data);
sender.LastTickedAction=10;
// While the action returns Running, init0 stays false, so its init forward is not called again
// until the action finishes.
init0=result!=BehaveResult.Running;
if (result==BehaveResult.Success)
{
	Reset0(agent, sender, data);
	return BehaveResult.Success;

}
if (result==BehaveResult.Failure)
{
	Reset0(agent, sender, data);
	return BehaveResult.Failure;

}
return BehaveResult.Running;
	}
	/// <summary>
	/// Skipped unless Tick0 ran since the last reset. Otherwise it re-arms the init flag and asks
	/// the agent side to reset node 10.
	/// </summary>
	private void Reset0(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
	{
if (!rst0)
{
	return;

}
init0=true;
sender.ResetAgent(agent, 10, sender, string.Empty, 0f, data);
rst0=false;
	}
	/// <summary>
	/// Selector over the three actions in the order idle, move, wait. It ticks only the child at
	/// idx1 on each call.
	/// </summary>
	private BehaveResult Tick1(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
	{
rst1=true;
SetActiveComponent(1);

BehaveResult result;
switch (idx1)
{
	case 0:
result=Tick2(agent, sender, data);

	break;
	case 1:
result=Tick0(agent, sender, data);

	break;
	case 2:
result=Tick3(agent, sender, data);

	break;

	default:
	Reset1(agent, sender, data);
	return BehaveResult.Failure;

}
// A failing child advances idx1 but returns Running, so the next child is tried on the next tick.
// For example, idle fails (idx1 1, Running), move fails (idx1 2, Running), wait fails (idx1 3),
// which resets the selector and returns Failure. The first Success resets the selector and returns
// Success.
switch (result)
{
	case BehaveResult.Failure:
idx1++;
if (idx1>=3)
{
	Reset1(agent, sender, data);
	return BehaveResult.Failure;

}
return BehaveResult.Running;
	case BehaveResult.Success:
Reset1(agent, sender, data);
return BehaveResult.Success;

}
return BehaveResult.Running;
	}
	/// <summary>
	/// Puts the selector back to its first child and resets all three leaves; each leaf reset is a
	/// no-op if that leaf never ran.
	/// </summary>
	private void Reset1(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
	{
if (!rst1)
{
	return;

}
idx1=0;
Reset2(agent, sender, data);
Reset0(agent, sender, data);
Reset3(agent, sender, data);
rst1=false;
	}
	/// <summary>
	/// Leaf for action 9, following the same init and reset handling as Tick0.
	/// </summary>
	private BehaveResult Tick2(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
	{
rst2=true;
SetActiveComponent(2);

var result=sender.TickAgent(agent, 9, init2, sender, string.Empty, 0f, data);
sender.LastTickedAction=9;
init2=result!=BehaveResult.Running;
if (result==BehaveResult.Success)
{
	Reset2(agent, sender, data);
	return BehaveResult.Success;

}
if (result==BehaveResult.Failure)
{
	Reset2(agent, sender, data);
	return BehaveResult.Failure;

}
return BehaveResult.Running;
	}
	private void Reset2(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
	{
if (!rst2)
{
	return;

}
init2=true;
sender.ResetAgent(agent, 9, sender, string.Empty, 0f, data);
rst2=false;
	}
	/// <summary>
	/// Leaf for action 15, following the same init and reset handling as Tick0.
	/// </summary>
	private BehaveResult Tick3(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
	{
rst3=true;
SetActiveComponent(3);

var result=sender.TickAgent(agent, 15, init3, sender, string.Empty, 0f, data);
sender.LastTickedAction=15;
init3=result!=BehaveResult.Running;
if (result==BehaveResult.Success)
{
	Reset3(agent, sender, data);
	return BehaveResult.Success;

}
if (result==BehaveResult.Failure)
{
	Reset3(agent, sender, data);
	return BehaveResult.Failure;

}
return BehaveResult.Running;
	}
	private void Reset3(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
	{
if (!rst3)
{
	return;

}
init3=true;
sender.ResetAgent(agent, 15, sender, string.Empty, 0f, data);
rst3=false;
	}
	/// <summary>
	/// Decorator 21 wrapping the selector. The decorator is ticked on every call, with init4 true
	/// only on the first tick of a run, and its result decides how the selector is used.
	/// </summary>
	private BehaveResult Tick4(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
	{
rst4=true;
SetActiveComponent(4);

var result=sender.TickAgent(agent, 21, init4, sender, string.Empty, 0f, data);
sender.LastTickedDecorator=21;
switch (result)
{
	// The decorator passed: the selector's Success or Failure ends the run after a reset, while
	// its Running keeps the decorator started.
	case BehaveResult.Success:
		switch (Tick1(agent, sender, data))
		{
			case BehaveResult.Success:
			Reset4(agent, sender, data);
			return BehaveResult.Success;
			case BehaveResult.Failure:
			Reset4(agent, sender, data);
			return BehaveResult.Failure;
		}
		init4=false;
return BehaveResult.Running;
	// A failing decorator resets itself and the selector and reports Success, so the subtree is
	// skipped without failing the caller.
	case BehaveResult.Failure:
	Reset4(agent, sender, data);
	return BehaveResult.Success;

}
// Any other decorator result, such as Running, still ticks the selector. A finished selector is
// reset but the decorator keeps returning Running.
BehaveResult status;
status=Tick1(agent, sender, data);
switch (status)
{
	case BehaveResult.Success:
	Reset1(agent, sender, data);
	break;
	case BehaveResult.Failure:
	Reset1(agent, sender, data);
	break;
}
init4=false;
return BehaveResult.Running;
	}
	/// <summary>
	/// Re-arms the decorator's init flag, resets node 21 on the agent side and then resets the
	/// selector, but only if Tick4 ran since the last reset.
	/// </summary>
	private void Reset4(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
	{
if (!rst4)
{
	return;

}
init4=true;
sender.ResetAgent(agent, 21, sender, string.Empty, 0f, data);
Reset1(agent, sender, data);
rst4=false;
	}
}
