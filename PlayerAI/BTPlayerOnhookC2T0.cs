/*
 * Runs a fixed four-step sequence of actions for an agent and sends each step to handler delegates
 * or, failing those, to the agent's own Tick and Reset. Tick enters Tick0, which uses idx0 to pick
 * one leaf per call: action IDs 14, 13, 11 and 4, in that order. A leaf calls sender.TickAgent.
 * TickAgent picks the init and tick handlers registered for that ID, or falls back to IAgent.Tick,
 * and ResetAgent does the same for resets. Handlers are registered through the Set*Forward
 * overloads, either directly or by ReflectForwards, which finds methods and properties on a target
 * object by name. Per-node init and rst flags make init handlers run on a step's first tick and
 * skip resets of nodes not ticked since their last reset.
 */
using System;
using Behave.Runtime;
////////////////////////////////////////////////////
// Auto-Generated code -> Do not change


public class BTPlayerOnhookC2T0 : Behave.Runtime.Tree {
    
    //--------------------------------------------------------------------
    
    internal BTPlayerOnhookC2T0(Behave.Runtime.IAgent agent, Boolean reflectAgent) : base() {
        // The debugger registration here is what sets m_DidRegisterDebug, which lets
        // SetActiveComponent push debugger updates; the parameterless constructor never sets the
        // flag, so trees built that way send none.
        Behave.Runtime.Core.Init();
        Behave.Runtime.Debugging.Register(this, agent);
        m_DidRegisterDebug = true;
        base.Init(agent);
        // With reflectAgent true the agent object itself is searched for handler methods and
        // properties. Handlers defined on it are then bound without explicit Set*Forward calls;
        // with false, the caller registers them.
        if(reflectAgent) ReflectForwards(agent);
    }
    
    /// <summary>
    /// Convenience form that always reflects handlers from the agent.
    /// </summary>
    internal BTPlayerOnhookC2T0(Behave.Runtime.IAgent agent) : this(agent, true) { }
    
    /// <summary>
    /// Builds a tree with no agent bound, no debugger registration and no handlers. Until forwards
    /// are set, every action in TickAgent and ResetAgent goes to the agent passed with each call.
    /// </summary>
    internal BTPlayerOnhookC2T0() : base() {
        Behave.Runtime.Core.Init();
    }
    
    //--------------------------------------------------------------------
    
    public override int ActiveContext {
        // activeContext is copied from the sender on every Tick and put back to Unknown by Reset,
        // so between runs this reports Unknown as an int.
        get { return (int)activeContext; }
    }
    
    public override float Frequency {
        get {
            return 25f;
        }
    }
    
    //--------------------------------------------------------------------
    
    public override int ActiveID {
        // Set only while TickAgent or ResetAgent runs for an ID; every return path in both sets it
        // back to -1.
        get { return activeID; }
    }
    
    public override int LastTicked {
        get { return lastTicked; }
    }
    
    public override int LastTickedAction {
        get { return (int)lastTickedAction; }
        // Setting the action also overwrites lastTicked with the same number, so LastTicked
        // reports whichever of action or decorator was set most recently.
        set { lastTickedAction = (BLPlayerOnhook.ActionType)value; lastTicked = (Int32)lastTickedAction; }
    }
    
    public override int LastTickedDecorator {
        get { return (int)lastTickedDecorator; }
        // Mirrors the action setter: lastTicked takes the decorator's number.
        set { lastTickedDecorator = (BLPlayerOnhook.DecoratorType)value; lastTicked = (Int32)lastTickedDecorator; }
    }
    
    public override float LastTickTime {
        get { return lastTickTime; }
    }
    
    private Single lastTickTime = 0f;
    private Int32 lastTicked = 0;
    /// <summary>
    /// -1 means no node is selected; SetActiveComponent maps -1 to a null asset component instead
    /// of indexing.
    /// </summary>
    private Int32 activeComponent = -1;
    /// <summary>
    /// Holds the action ID during a TickAgent or ResetAgent call and -1 otherwise.
    /// </summary>
    private Int32 activeID = -1;
    private BLPlayerOnhook.ContextType activeContext = BLPlayerOnhook.ContextType.Unknown;
    private BLPlayerOnhook.ActionType lastTickedAction = BLPlayerOnhook.ActionType.Unknown;
    private BLPlayerOnhook.DecoratorType lastTickedDecorator = BLPlayerOnhook.DecoratorType.Unknown;
    
    /// <summary>
    /// Fixed display name, also returned by ToString.
    /// </summary>
    public override string Name { get { return "TaskEnemyCollect.Start"; } }
    public override string ToString() { return Name; }
    public override Int32 ActiveComponent { get { return activeComponent; } }
    /// <summary>
    /// Reports the init flag of the most recent TickAgent call, so a handler can tell the first
    /// tick of a step from a continuing one.
    /// </summary>
    public override Boolean TickInit { get { return m_Init; } }
    public override Int32 DataSize { get { return 75; } }
    private Boolean m_Init = false;
    private Boolean m_DidRegisterDebug = false;
    /// <summary>
    /// Unregisters this tree from the debugger when the object is collected.
    /// </summary>
    ~BTPlayerOnhookC2T0() { Behave.Runtime.Debugging.Unregister(this); }
    
    public override Boolean DebugAvailable { get { return true; } }
    /// <summary>
    /// Fetched from BLPlayerOnhook on every read, with the fixed arguments 2 and 0.
    /// SetActiveComponent indexes its Components list by node number.
    /// </summary>
    public override Object AssetData { get { return BLPlayerOnhook.TreeAssetData(2, 0, this); } }
    public override Object ActiveAssetComponent { get { return m_ActiveAssetComponent; } }
    public override Object ActiveReferenceTree { get { return m_ActiveReferenceTree; } }
    /// <summary>
    /// Records the node being ticked. Tick0 passes 0 and the leaf ticks pass 1 to 4, and the same
    /// number is used as the index into the asset tree's Components list.
    /// </summary>
    private void SetActiveComponent(Int32 id) {
        activeComponent = id;
        // -1 yields null rather than an index lookup, since -1 is never a list position.
        m_ActiveAssetComponent = activeComponent == -1 ? null : (Behave.Assets.Component)((Behave.Assets.Tree)AssetData).Components[id];
        // Nothing in this class assigns a reference tree, so the slot is cleared on every change
        // of node.
        m_ActiveReferenceTree = null;
        // The debugger is only told when the full constructor registered this tree.
        if(m_DidRegisterDebug) Behave.Runtime.Debugging.Update(this);
    }
    private Behave.Assets.Component m_ActiveAssetComponent = null;
    private Behave.Runtime.Tree m_ActiveReferenceTree = null;
    
    //--------------------------------------------------------------------
    
    public override BehaveResult Tick(Behave.Runtime.IAgent agent, Tree sender, System.Object data) {
        // Context is taken from sender, so when another tree is the sender, this tree reports that
        // tree's context.
        activeContext = (BLPlayerOnhook.ContextType)sender.ActiveContext;
        // Stamps the tick time before any node runs, so handlers called below can read it through
        // LastTickTime.
        lastTickTime = Resources.Time;
        BehaveResult result = Tick0(agent, sender, data);
        // Resets only when the run has finished and this tree is its own sender; with another tree
        // as sender, that state is left in place. Example: the fourth step succeeds, so Tick0 has
        // already run Reset0 and cleared rst0. The Reset0 inside Reset then returns at once, and
        // only the last-ticked and context fields change.
        if(result != BehaveResult.Running && sender == (Behave.Runtime.Tree)this)
            Reset(agent, sender, data);
        return result;
    }
    
    public override void Reset(Behave.Runtime.IAgent agent, Tree sender, System.Object data) {
        // Clears the debugging fields first, so a reset tree reports Unknown for last action, last
        // decorator and context. lastTicked keeps its old number.
        lastTickedAction = BLPlayerOnhook.ActionType.Unknown;
        lastTickedDecorator = BLPlayerOnhook.DecoratorType.Unknown;
        activeContext = BLPlayerOnhook.ContextType.Unknown;
        Reset0(agent, sender, data);
    }
    
    /// <summary>
    /// Runs one action for a leaf's ID. For IDs 11, 14, 13 and 4, an init call first runs the init
    /// handler, and a Failure there ends the step without ticking. The first non-null tick handler
    /// then decides the result. With no tick handler set, control leaves the switch and agent.Tick
    /// decides, with the same init flag.
    /// </summary>
    public override BehaveResult TickAgent(Behave.Runtime.IAgent agent, Int32 id, Boolean init, Tree sender, String stringParameter, Single floatParameter, Object data) {
        // activeID and m_Init stay set while a handler runs, so the handler can read ActiveID and
        // TickInit.
        activeID = id;
        m_Init = init;
        switch(id) {
        case 11: {
            if(init) {
                // The setters keep at most one of the two init handlers non-null. A Success or
                // Running result from init is ignored, and ticking goes on below in the same call.
                if(AIFDoCloseEnemy != null) {
                    if(AIFDoCloseEnemy(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) {
                        activeID = -1;
                        return BehaveResult.Failure;
                    }
                } else if(AIFSDoCloseEnemy != null) {
                    if(AIFSDoCloseEnemy(sender) == BehaveResult.Failure) {
                        activeID = -1;
                        return BehaveResult.Failure;
                    }
                }
            }
            // Checked in the order full, short, property. The setters leave at most one of the
            // three non-null for an ID, so at most one of these branches fires.
            if(ATFDoCloseEnemy != null) {
                BehaveResult result = ATFDoCloseEnemy(sender, stringParameter, floatParameter, agent, data);
                activeID = -1;
                return result;
            }
            if(ATFSDoCloseEnemy != null) {
                BehaveResult result = ATFSDoCloseEnemy(sender);
                activeID = -1;
                return result;
            }
            if(ATFPDoCloseEnemy != null) {
                // A property handler is a getter and receives none of the call's arguments.
                BehaveResult result = ATFPDoCloseEnemy();
                activeID = -1;
                return result;
            }
            // No tick handler for ID 11: break to the agent fallback after the switch.
            break;
        }
        // ID 14 is the step Tick4 runs first in the sequence. Its handlers are used the same way
        // as for ID 11.
        case 14: {
            if(init) {
                if(AIFDoExecuteStep != null) {
                    if(AIFDoExecuteStep(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) {
                        activeID = -1;
                        return BehaveResult.Failure;
                    }
                } else if(AIFSDoExecuteStep != null) {
                    if(AIFSDoExecuteStep(sender) == BehaveResult.Failure) {
                        activeID = -1;
                        return BehaveResult.Failure;
                    }
                }
            }
            if(ATFDoExecuteStep != null) {
                BehaveResult result = ATFDoExecuteStep(sender, stringParameter, floatParameter, agent, data);
                activeID = -1;
                return result;
            }
            if(ATFSDoExecuteStep != null) {
                BehaveResult result = ATFSDoExecuteStep(sender);
                activeID = -1;
                return result;
            }
            if(ATFPDoExecuteStep != null) {
                BehaveResult result = ATFPDoExecuteStep();
                activeID = -1;
                return result;
            }
            break;
        }
        // ID 12 has no handler slots in this tree, so it always reaches agent.Tick. Every setter
        // rejects 12 with a logged error.
        case 12: {
            break;
        }
        // ID 13, ticked by Tick1 as the second step.
        case 13: {
            if(init) {
                if(AIFDoCheckInAttack != null) {
                    if(AIFDoCheckInAttack(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) {
                        activeID = -1;
                        return BehaveResult.Failure;
                    }
                } else if(AIFSDoCheckInAttack != null) {
                    if(AIFSDoCheckInAttack(sender) == BehaveResult.Failure) {
                        activeID = -1;
                        return BehaveResult.Failure;
                    }
                }
            }
            if(ATFDoCheckInAttack != null) {
                BehaveResult result = ATFDoCheckInAttack(sender, stringParameter, floatParameter, agent, data);
                activeID = -1;
                return result;
            }
            if(ATFSDoCheckInAttack != null) {
                BehaveResult result = ATFSDoCheckInAttack(sender);
                activeID = -1;
                return result;
            }
            if(ATFPDoCheckInAttack != null) {
                BehaveResult result = ATFPDoCheckInAttack();
                activeID = -1;
                return result;
            }
            break;
        }
        // ID 4, ticked by Tick3 as the last step.
        case 4: {
            if(init) {
                if(AIFDoSkill != null) {
                    if(AIFDoSkill(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) {
                        activeID = -1;
                        return BehaveResult.Failure;
                    }
                } else if(AIFSDoSkill != null) {
                    if(AIFSDoSkill(sender) == BehaveResult.Failure) {
                        activeID = -1;
                        return BehaveResult.Failure;
                    }
                }
            }
            if(ATFDoSkill != null) {
                BehaveResult result = ATFDoSkill(sender, stringParameter, floatParameter, agent, data);
                activeID = -1;
                return result;
            }
            if(ATFSDoSkill != null) {
                BehaveResult result = ATFSDoSkill(sender);
                activeID = -1;
                return result;
            }
            if(ATFPDoSkill != null) {
                BehaveResult result = ATFPDoSkill();
                activeID = -1;
                return result;
            }
            break;
        }
    }
        // Reached for ID 12, for IDs outside the switch, and for known IDs with no tick handler.
        // For a known ID with init true, its init handler may already have run above.
        BehaveResult result_0 = agent.Tick(sender, init);
        activeID = -1;
        return result_0;
    }
    
    /// <summary>
    /// Resets one action. The first non-null reset handler among full, short and property is
    /// called; a property handler is its setter. Without one, agent.Reset(sender) runs. Reset1 to
    /// Reset4 call this only for leaves ticked since their last reset.
    /// </summary>
    public override void ResetAgent(Behave.Runtime.IAgent agent, Int32 id, Tree sender, String stringParameter, Single floatParameter, Object data) {
        activeID = id;
        switch(id) {
        case 11: {
            // Same priority as ticking. The setters keep at most one of these handlers non-null.
            if(ARFDoCloseEnemy != null) {
                ARFDoCloseEnemy(sender, stringParameter, floatParameter, agent, data);
                activeID = -1;
                return;
            }
            if(ARFSDoCloseEnemy != null) {
                ARFSDoCloseEnemy(sender);
                activeID = -1;
                return;
            }
            if(ARFPDoCloseEnemy != null) {
                // The property setter is given Success whatever the action's real outcome was.
                ARFPDoCloseEnemy(BehaveResult.Success);
                activeID = -1;
                return;
            }
            break;
        }
        // ID 14 reset, same pattern.
        case 14: {
            if(ARFDoExecuteStep != null) {
                ARFDoExecuteStep(sender, stringParameter, floatParameter, agent, data);
                activeID = -1;
                return;
            }
            if(ARFSDoExecuteStep != null) {
                ARFSDoExecuteStep(sender);
                activeID = -1;
                return;
            }
            if(ARFPDoExecuteStep != null) {
                ARFPDoExecuteStep(BehaveResult.Success);
                activeID = -1;
                return;
            }
            break;
        }
        // ID 12 has no reset handlers, so it always goes to agent.Reset.
        case 12: {
            break;
        }
        case 13: {
            if(ARFDoCheckInAttack != null) {
                ARFDoCheckInAttack(sender, stringParameter, floatParameter, agent, data);
                activeID = -1;
                return;
            }
            if(ARFSDoCheckInAttack != null) {
                ARFSDoCheckInAttack(sender);
                activeID = -1;
                return;
            }
            if(ARFPDoCheckInAttack != null) {
                ARFPDoCheckInAttack(BehaveResult.Success);
                activeID = -1;
                return;
            }
            break;
        }
        case 4: {
            if(ARFDoSkill != null) {
                ARFDoSkill(sender, stringParameter, floatParameter, agent, data);
                activeID = -1;
                return;
            }
            if(ARFSDoSkill != null) {
                ARFSDoSkill(sender);
                activeID = -1;
                return;
            }
            if(ARFPDoSkill != null) {
                ARFPDoSkill(BehaveResult.Success);
                activeID = -1;
                return;
            }
            break;
        }
    }
        // Fallback for IDs with no reset handler. activeID is cleared after the agent returns.
        agent.Reset(sender);
        activeID = -1;
    }
    
    /// <summary>
    /// Registers the full-signature init handler for an action ID. A non-null handler clears the
    /// short one for that ID; passing null clears only this slot. Init has no property form, and
    /// ReflectForwards maps properties only to tick and reset.
    /// </summary>
    public override void SetInitForward(Int32 id, TickForward init) {
        switch(id) {
        case 11: {
            AIFDoCloseEnemy = init;
            if(init != null) AIFSDoCloseEnemy = null;
            break;
        }
        case 14: {
            AIFDoExecuteStep = init;
            if(init != null) AIFSDoExecuteStep = null;
            break;
        }
        case 13: {
            AIFDoCheckInAttack = init;
            if(init != null) AIFSDoCheckInAttack = null;
            break;
        }
        case 4: {
            AIFDoSkill = init;
            if(init != null) AIFSDoSkill = null;
            break;
        }
        default: {
            // IDs other than 11, 14, 13 and 4, including 12, are logged and ignored. The message
            // includes whether BLPlayerOnhook classes the ID as an action or a decorator.
            Resources.LogError("Unable to register init forward for ID " + id + " - IsAction: " + (BLPlayerOnhook.IsAction(id)) + ", IsDecorator: " + (BLPlayerOnhook.IsDecorator(id)) + ".");
            return;
        }
    }
    }
    
    /// <summary>
    /// Registers the full tick handler. A non-null value clears the short and property handlers for
    /// the ID, so one tick path remains.
    /// </summary>
    public override void SetTickForward(Int32 id, TickForward tick) {
        switch(id) {
        case 11: {
            ATFDoCloseEnemy = tick;
            if(tick != null) ATFSDoCloseEnemy = null;
            if(tick != null) ATFPDoCloseEnemy = null;
            break;
        }
        case 14: {
            ATFDoExecuteStep = tick;
            if(tick != null) ATFSDoExecuteStep = null;
            if(tick != null) ATFPDoExecuteStep = null;
            break;
        }
        case 13: {
            ATFDoCheckInAttack = tick;
            if(tick != null) ATFSDoCheckInAttack = null;
            if(tick != null) ATFPDoCheckInAttack = null;
            break;
        }
        case 4: {
            ATFDoSkill = tick;
            if(tick != null) ATFSDoSkill = null;
            if(tick != null) ATFPDoSkill = null;
            break;
        }
        default: {
            Resources.LogError("Unable to register tick forward for ID " + id + " - IsAction: " + (BLPlayerOnhook.IsAction(id)) + ", IsDecorator: " + (BLPlayerOnhook.IsDecorator(id)) + ".");
            return;
        }
    }
    }
    
    /// <summary>
    /// Registers the full reset handler, clearing the short and property reset handlers when
    /// non-null.
    /// </summary>
    public override void SetResetForward(Int32 id, ResetForward reset) {
        switch(id) {
        case 11: {
            ARFDoCloseEnemy = reset;
            if(reset != null) ARFSDoCloseEnemy = null;
            if(reset != null) ARFPDoCloseEnemy = null;
            break;
        }
        case 14: {
            ARFDoExecuteStep = reset;
            if(reset != null) ARFSDoExecuteStep = null;
            if(reset != null) ARFPDoExecuteStep = null;
            break;
        }
        case 13: {
            ARFDoCheckInAttack = reset;
            if(reset != null) ARFSDoCheckInAttack = null;
            if(reset != null) ARFPDoCheckInAttack = null;
            break;
        }
        case 4: {
            ARFDoSkill = reset;
            if(reset != null) ARFSDoSkill = null;
            if(reset != null) ARFPDoSkill = null;
            break;
        }
        default: {
            Resources.LogError("Unable to register reset forward for ID " + id + " - IsAction: " + (BLPlayerOnhook.IsAction(id)) + ", IsDecorator: " + (BLPlayerOnhook.IsDecorator(id)) + ".");
            return;
        }
    }
    }
    
    /// <summary>
    /// Registers the one-argument init handler, which receives only the sender tree. A non-null
    /// value clears the full init handler.
    /// </summary>
    public override void SetInitForward(Int32 id, TickForwardShort init) {
        switch(id) {
        case 11: {
            AIFSDoCloseEnemy = init;
            if(init != null) AIFDoCloseEnemy = null;
            break;
        }
        case 14: {
            AIFSDoExecuteStep = init;
            if(init != null) AIFDoExecuteStep = null;
            break;
        }
        case 13: {
            AIFSDoCheckInAttack = init;
            if(init != null) AIFDoCheckInAttack = null;
            break;
        }
        case 4: {
            AIFSDoSkill = init;
            if(init != null) AIFDoSkill = null;
            break;
        }
        default: {
            Resources.LogError("Unable to register init forward for ID " + id + " - IsAction: " + (BLPlayerOnhook.IsAction(id)) + ", IsDecorator: " + (BLPlayerOnhook.IsDecorator(id)) + ".");
            return;
        }
    }
    }
    
    /// <summary>
    /// Registers the one-argument tick handler, clearing the full and property tick handlers when
    /// non-null.
    /// </summary>
    public override void SetTickForward(Int32 id, TickForwardShort tick) {
        switch(id) {
        case 11: {
            ATFSDoCloseEnemy = tick;
            if(tick != null) ATFDoCloseEnemy = null;
            if(tick != null) ATFPDoCloseEnemy = null;
            break;
        }
        case 14: {
            ATFSDoExecuteStep = tick;
            if(tick != null) ATFDoExecuteStep = null;
            if(tick != null) ATFPDoExecuteStep = null;
            break;
        }
        case 13: {
            ATFSDoCheckInAttack = tick;
            if(tick != null) ATFDoCheckInAttack = null;
            if(tick != null) ATFPDoCheckInAttack = null;
            break;
        }
        case 4: {
            ATFSDoSkill = tick;
            if(tick != null) ATFDoSkill = null;
            if(tick != null) ATFPDoSkill = null;
            break;
        }
        default: {
            Resources.LogError("Unable to register tick forward for ID " + id + " - IsAction: " + (BLPlayerOnhook.IsAction(id)) + ", IsDecorator: " + (BLPlayerOnhook.IsDecorator(id)) + ".");
            return;
        }
    }
    }
    
    /// <summary>
    /// Registers the one-argument reset handler, clearing the full and property reset handlers when
    /// non-null.
    /// </summary>
    public override void SetResetForward(Int32 id, ResetForwardShort reset) {
        switch(id) {
        case 11: {
            ARFSDoCloseEnemy = reset;
            if(reset != null) ARFDoCloseEnemy = null;
            if(reset != null) ARFPDoCloseEnemy = null;
            break;
        }
        case 14: {
            ARFSDoExecuteStep = reset;
            if(reset != null) ARFDoExecuteStep = null;
            if(reset != null) ARFPDoExecuteStep = null;
            break;
        }
        case 13: {
            ARFSDoCheckInAttack = reset;
            if(reset != null) ARFDoCheckInAttack = null;
            if(reset != null) ARFPDoCheckInAttack = null;
            break;
        }
        case 4: {
            ARFSDoSkill = reset;
            if(reset != null) ARFDoSkill = null;
            if(reset != null) ARFPDoSkill = null;
            break;
        }
        default: {
            Resources.LogError("Unable to register reset forward for ID " + id + " - IsAction: " + (BLPlayerOnhook.IsAction(id)) + ", IsDecorator: " + (BLPlayerOnhook.IsDecorator(id)) + ".");
            return;
        }
    }
    }
    
    /// <summary>
    /// Registers a no-argument tick handler, as built from a property getter. A non-null value
    /// clears the other two tick handlers.
    /// </summary>
    public override void SetTickForward(Int32 id, TickForwardProperty tick) {
        switch(id) {
        case 11: {
            ATFPDoCloseEnemy = tick;
            if(tick != null) ATFDoCloseEnemy = null;
            if(tick != null) ATFSDoCloseEnemy = null;
            break;
        }
        case 14: {
            ATFPDoExecuteStep = tick;
            if(tick != null) ATFDoExecuteStep = null;
            if(tick != null) ATFSDoExecuteStep = null;
            break;
        }
        case 13: {
            ATFPDoCheckInAttack = tick;
            if(tick != null) ATFDoCheckInAttack = null;
            if(tick != null) ATFSDoCheckInAttack = null;
            break;
        }
        case 4: {
            ATFPDoSkill = tick;
            if(tick != null) ATFDoSkill = null;
            if(tick != null) ATFSDoSkill = null;
            break;
        }
        default: {
            Resources.LogError("Unable to register tick forward for ID " + id + " - IsAction: " + (BLPlayerOnhook.IsAction(id)) + ", IsDecorator: " + (BLPlayerOnhook.IsDecorator(id)) + ".");
            return;
        }
    }
    }
    
    /// <summary>
    /// Registers a reset handler that takes a BehaveResult, as built from a property setter;
    /// ResetAgent always passes Success. A non-null value clears the other two.
    /// </summary>
    public override void SetResetForward(Int32 id, ResetForwardProperty reset) {
        switch(id) {
        case 11: {
            ARFPDoCloseEnemy = reset;
            if(reset != null) ARFDoCloseEnemy = null;
            if(reset != null) ARFSDoCloseEnemy = null;
            break;
        }
        case 14: {
            ARFPDoExecuteStep = reset;
            if(reset != null) ARFDoExecuteStep = null;
            if(reset != null) ARFSDoExecuteStep = null;
            break;
        }
        case 13: {
            ARFPDoCheckInAttack = reset;
            if(reset != null) ARFDoCheckInAttack = null;
            if(reset != null) ARFSDoCheckInAttack = null;
            break;
        }
        case 4: {
            ARFPDoSkill = reset;
            if(reset != null) ARFDoSkill = null;
            if(reset != null) ARFSDoSkill = null;
            break;
        }
        default: {
            Resources.LogError("Unable to register reset forward for ID " + id + " - IsAction: " + (BLPlayerOnhook.IsAction(id)) + ", IsDecorator: " + (BLPlayerOnhook.IsDecorator(id)) + ".");
            return;
        }
    }
    }
    
    //--------------------------------------------------------------------
    public override void ReflectForwards(Object target) {
        // A null target binds nothing. For any handler the target lacks, the handler already
        // registered is kept, because the setters below run only for found members.
        if(target == null) return;
        Type type = target.GetType();
        // d0, d1 and d2 hold the init, tick and reset candidates. as0 and as2 mark init and reset
        // found with the one-argument signature, and gs0 marks the same for tick. gs1 and gs2 mark
        // tick and reset taken from a property getter and setter.
        System.Reflection.MethodInfo d0, d1, d2; System.Reflection.PropertyInfo p; Boolean as0 = false, as2 = false, gs0 = false, gs1 = false, gs2 = false;
        // Each action block first looks for public instance methods Init, Tick and Reset plus the
        // name and Action, with the full (Tree, String, Single, IAgent, Object) signature. A match
        // with the wrong return type is dropped as if absent.
        d0 = type.GetMethod("InitDoCloseEnemyAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree), typeof(String), typeof(Single), typeof(Behave.Runtime.IAgent), typeof(Object) }, null);
        if(d0 != null && d0.ReturnType != typeof(BehaveResult)) d0 = null;
        d1 = type.GetMethod("TickDoCloseEnemyAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree), typeof(String), typeof(Single), typeof(Behave.Runtime.IAgent), typeof(Object) }, null);
        if(d1 != null && d1.ReturnType != typeof(BehaveResult)) d1 = null;
        d2 = type.GetMethod("ResetDoCloseEnemyAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree), typeof(String), typeof(Single), typeof(Behave.Runtime.IAgent), typeof(Object) }, null);
        if(d2 != null && d2.ReturnType != typeof(void)) d2 = null;
        // The one-argument (Tree) overloads are tried only for slots still empty, so a full
        // overload wins when a type has both.
        if(d0 == null) { d0 = type.GetMethod("InitDoCloseEnemyAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree) }, null); if(d0 != null && d0.ReturnType != typeof(BehaveResult)) d0 = null; as0 = d0 != null; }
        if(d1 == null) { d1 = type.GetMethod("TickDoCloseEnemyAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree) }, null); if(d1 != null && d1.ReturnType != typeof(BehaveResult)) d1 = null; gs0 = d1 != null; }
        if(d2 == null) { d2 = type.GetMethod("ResetDoCloseEnemyAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree) }, null); if(d2 != null && d2.ReturnType != typeof(void)) d2 = null; as2 = d2 != null; }
        // A public BehaveResult property named after the action fills only the slots still empty
        // after both method searches: its getter becomes the tick handler and its setter the reset
        // handler. Example: a type with TickDoCloseEnemyAction(Tree) and a DoCloseEnemyAction
        // property gets the method as tick and the property setter as reset.
        p = type.GetProperty("DoCloseEnemyAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, typeof(BehaveResult), new Type[]{}, null);
        // gs1 and gs2 are set even if the property lacks that accessor. The accessor is then null,
        // and the null checks below skip that slot.
        if(p != null) { if(d1 == null) { d1 = p.GetGetMethod(); gs1 = true; } if(d2 == null) { d2 = p.GetSetMethod(); gs2 = true; } }
        // The delegate type is picked from the flags so it matches the signature found.
        // Registering through the setters also clears other handlers of the same kind for ID 11.
        if(d0 != null) { if(as0) SetInitForward(11, (TickForwardShort)System.Delegate.CreateDelegate(typeof(TickForwardShort), target, d0)); else SetInitForward(11, (TickForward)System.Delegate.CreateDelegate(typeof(TickForward), target, d0)); }
        if(d1 != null) { if(gs1) SetTickForward(11, (TickForwardProperty)System.Delegate.CreateDelegate(typeof(TickForwardProperty), target, d1)); else if(gs0) SetTickForward(11, (TickForwardShort)System.Delegate.CreateDelegate(typeof(TickForwardShort), target, d1)); else SetTickForward(11, (TickForward)System.Delegate.CreateDelegate(typeof(TickForward), target, d1)); }
        if(d2 != null) { if(gs2) SetResetForward(11, (ResetForwardProperty)System.Delegate.CreateDelegate(typeof(ResetForwardProperty), target, d2)); else if(as2) SetResetForward(11, (ResetForwardShort)System.Delegate.CreateDelegate(typeof(ResetForwardShort), target, d2)); else SetResetForward(11, (ResetForward)System.Delegate.CreateDelegate(typeof(ResetForward), target, d2)); }
        // Clears candidates and flags so nothing found for DoCloseEnemy carries into the next
        // action's choice of delegate type.
        d0 = null; d1 = null; d2 = null; p = null; as0 = false; as2 = false; gs0 = false; gs1 = false; gs2 = false;
        // Same search for DoExecuteStep, bound to ID 14.
        d0 = type.GetMethod("InitDoExecuteStepAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree), typeof(String), typeof(Single), typeof(Behave.Runtime.IAgent), typeof(Object) }, null);
        if(d0 != null && d0.ReturnType != typeof(BehaveResult)) d0 = null;
        d1 = type.GetMethod("TickDoExecuteStepAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree), typeof(String), typeof(Single), typeof(Behave.Runtime.IAgent), typeof(Object) }, null);
        if(d1 != null && d1.ReturnType != typeof(BehaveResult)) d1 = null;
        d2 = type.GetMethod("ResetDoExecuteStepAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree), typeof(String), typeof(Single), typeof(Behave.Runtime.IAgent), typeof(Object) }, null);
        if(d2 != null && d2.ReturnType != typeof(void)) d2 = null;
        if(d0 == null) { d0 = type.GetMethod("InitDoExecuteStepAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree) }, null); if(d0 != null && d0.ReturnType != typeof(BehaveResult)) d0 = null; as0 = d0 != null; }
        if(d1 == null) { d1 = type.GetMethod("TickDoExecuteStepAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree) }, null); if(d1 != null && d1.ReturnType != typeof(BehaveResult)) d1 = null; gs0 = d1 != null; }
        if(d2 == null) { d2 = type.GetMethod("ResetDoExecuteStepAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree) }, null); if(d2 != null && d2.ReturnType != typeof(void)) d2 = null; as2 = d2 != null; }
        p = type.GetProperty("DoExecuteStepAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, typeof(BehaveResult), new Type[]{}, null);
        if(p != null) { if(d1 == null) { d1 = p.GetGetMethod(); gs1 = true; } if(d2 == null) { d2 = p.GetSetMethod(); gs2 = true; } }
        if(d0 != null) { if(as0) SetInitForward(14, (TickForwardShort)System.Delegate.CreateDelegate(typeof(TickForwardShort), target, d0)); else SetInitForward(14, (TickForward)System.Delegate.CreateDelegate(typeof(TickForward), target, d0)); }
        if(d1 != null) { if(gs1) SetTickForward(14, (TickForwardProperty)System.Delegate.CreateDelegate(typeof(TickForwardProperty), target, d1)); else if(gs0) SetTickForward(14, (TickForwardShort)System.Delegate.CreateDelegate(typeof(TickForwardShort), target, d1)); else SetTickForward(14, (TickForward)System.Delegate.CreateDelegate(typeof(TickForward), target, d1)); }
        if(d2 != null) { if(gs2) SetResetForward(14, (ResetForwardProperty)System.Delegate.CreateDelegate(typeof(ResetForwardProperty), target, d2)); else if(as2) SetResetForward(14, (ResetForwardShort)System.Delegate.CreateDelegate(typeof(ResetForwardShort), target, d2)); else SetResetForward(14, (ResetForward)System.Delegate.CreateDelegate(typeof(ResetForward), target, d2)); }
        // Reset between actions, as above.
        d0 = null; d1 = null; d2 = null; p = null; as0 = false; as2 = false; gs0 = false; gs1 = false; gs2 = false;
        // Same search for DoCheckInAttack, bound to ID 13.
        d0 = type.GetMethod("InitDoCheckInAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree), typeof(String), typeof(Single), typeof(Behave.Runtime.IAgent), typeof(Object) }, null);
        if(d0 != null && d0.ReturnType != typeof(BehaveResult)) d0 = null;
        d1 = type.GetMethod("TickDoCheckInAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree), typeof(String), typeof(Single), typeof(Behave.Runtime.IAgent), typeof(Object) }, null);
        if(d1 != null && d1.ReturnType != typeof(BehaveResult)) d1 = null;
        d2 = type.GetMethod("ResetDoCheckInAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree), typeof(String), typeof(Single), typeof(Behave.Runtime.IAgent), typeof(Object) }, null);
        if(d2 != null && d2.ReturnType != typeof(void)) d2 = null;
        if(d0 == null) { d0 = type.GetMethod("InitDoCheckInAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree) }, null); if(d0 != null && d0.ReturnType != typeof(BehaveResult)) d0 = null; as0 = d0 != null; }
        if(d1 == null) { d1 = type.GetMethod("TickDoCheckInAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree) }, null); if(d1 != null && d1.ReturnType != typeof(BehaveResult)) d1 = null; gs0 = d1 != null; }
        if(d2 == null) { d2 = type.GetMethod("ResetDoCheckInAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree) }, null); if(d2 != null && d2.ReturnType != typeof(void)) d2 = null; as2 = d2 != null; }
        p = type.GetProperty("DoCheckInAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, typeof(BehaveResult), new Type[]{}, null);
        if(p != null) { if(d1 == null) { d1 = p.GetGetMethod(); gs1 = true; } if(d2 == null) { d2 = p.GetSetMethod(); gs2 = true; } }
        if(d0 != null) { if(as0) SetInitForward(13, (TickForwardShort)System.Delegate.CreateDelegate(typeof(TickForwardShort), target, d0)); else SetInitForward(13, (TickForward)System.Delegate.CreateDelegate(typeof(TickForward), target, d0)); }
        if(d1 != null) { if(gs1) SetTickForward(13, (TickForwardProperty)System.Delegate.CreateDelegate(typeof(TickForwardProperty), target, d1)); else if(gs0) SetTickForward(13, (TickForwardShort)System.Delegate.CreateDelegate(typeof(TickForwardShort), target, d1)); else SetTickForward(13, (TickForward)System.Delegate.CreateDelegate(typeof(TickForward), target, d1)); }
        if(d2 != null) { if(gs2) SetResetForward(13, (ResetForwardProperty)System.Delegate.CreateDelegate(typeof(ResetForwardProperty), target, d2)); else if(as2) SetResetForward(13, (ResetForwardShort)System.Delegate.CreateDelegate(typeof(ResetForwardShort), target, d2)); else SetResetForward(13, (ResetForward)System.Delegate.CreateDelegate(typeof(ResetForward), target, d2)); }
        // Reset between actions, as above.
        d0 = null; d1 = null; d2 = null; p = null; as0 = false; as2 = false; gs0 = false; gs1 = false; gs2 = false;
        // Same search for DoSkill, bound to ID 4.
        d0 = type.GetMethod("InitDoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree), typeof(String), typeof(Single), typeof(Behave.Runtime.IAgent), typeof(Object) }, null);
        if(d0 != null && d0.ReturnType != typeof(BehaveResult)) d0 = null;
        d1 = type.GetMethod("TickDoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree), typeof(String), typeof(Single), typeof(Behave.Runtime.IAgent), typeof(Object) }, null);
        if(d1 != null && d1.ReturnType != typeof(BehaveResult)) d1 = null;
        d2 = type.GetMethod("ResetDoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree), typeof(String), typeof(Single), typeof(Behave.Runtime.IAgent), typeof(Object) }, null);
        if(d2 != null && d2.ReturnType != typeof(void)) d2 = null;
        if(d0 == null) { d0 = type.GetMethod("InitDoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree) }, null); if(d0 != null && d0.ReturnType != typeof(BehaveResult)) d0 = null; as0 = d0 != null; }
        if(d1 == null) { d1 = type.GetMethod("TickDoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree) }, null); if(d1 != null && d1.ReturnType != typeof(BehaveResult)) d1 = null; gs0 = d1 != null; }
        if(d2 == null) { d2 = type.GetMethod("ResetDoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new Type[]{ typeof(Tree) }, null); if(d2 != null && d2.ReturnType != typeof(void)) d2 = null; as2 = d2 != null; }
        p = type.GetProperty("DoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, typeof(BehaveResult), new Type[]{}, null);
        if(p != null) { if(d1 == null) { d1 = p.GetGetMethod(); gs1 = true; } if(d2 == null) { d2 = p.GetSetMethod(); gs2 = true; } }
        if(d0 != null) { if(as0) SetInitForward(4, (TickForwardShort)System.Delegate.CreateDelegate(typeof(TickForwardShort), target, d0)); else SetInitForward(4, (TickForward)System.Delegate.CreateDelegate(typeof(TickForward), target, d0)); }
        if(d1 != null) { if(gs1) SetTickForward(4, (TickForwardProperty)System.Delegate.CreateDelegate(typeof(TickForwardProperty), target, d1)); else if(gs0) SetTickForward(4, (TickForwardShort)System.Delegate.CreateDelegate(typeof(TickForwardShort), target, d1)); else SetTickForward(4, (TickForward)System.Delegate.CreateDelegate(typeof(TickForward), target, d1)); }
        if(d2 != null) { if(gs2) SetResetForward(4, (ResetForwardProperty)System.Delegate.CreateDelegate(typeof(ResetForwardProperty), target, d2)); else if(as2) SetResetForward(4, (ResetForwardShort)System.Delegate.CreateDelegate(typeof(ResetForwardShort), target, d2)); else SetResetForward(4, (ResetForward)System.Delegate.CreateDelegate(typeof(ResetForward), target, d2)); }
    }
    /// <summary>
    /// Clears all 32 handler slots, eight for each of IDs 11, 14, 13 and 4, so every action falls
    /// back to the agent until handlers are set again. Calling this before ReflectForwards on a new
    /// target drops handlers the new target does not define.
    /// </summary>
    public override void ResetForwards() {
        AIFDoCloseEnemy = null;
        AIFSDoCloseEnemy = null;
        ATFDoCloseEnemy = null;
        ATFSDoCloseEnemy = null;
        ATFPDoCloseEnemy = null;
        ARFDoCloseEnemy = null;
        ARFSDoCloseEnemy = null;
        ARFPDoCloseEnemy = null;
        AIFDoExecuteStep = null;
        AIFSDoExecuteStep = null;
        ATFDoExecuteStep = null;
        ATFSDoExecuteStep = null;
        ATFPDoExecuteStep = null;
        ARFDoExecuteStep = null;
        ARFSDoExecuteStep = null;
        ARFPDoExecuteStep = null;
        AIFDoCheckInAttack = null;
        AIFSDoCheckInAttack = null;
        ATFDoCheckInAttack = null;
        ATFSDoCheckInAttack = null;
        ATFPDoCheckInAttack = null;
        ARFDoCheckInAttack = null;
        ARFSDoCheckInAttack = null;
        ARFPDoCheckInAttack = null;
        AIFDoSkill = null;
        AIFSDoSkill = null;
        ATFDoSkill = null;
        ATFSDoSkill = null;
        ATFPDoSkill = null;
        ARFDoSkill = null;
        ARFSDoSkill = null;
        ARFPDoSkill = null;
    }
    
    #region Predefine wrappers
    //--------------------------------------------------------------------
    
    private TickForward AIFDoCloseEnemy = null;
    /// <summary>
    /// The init handler above and this one are the full and short init handlers for ID 11. The
    /// three tick slots and three reset slots that follow hold at most one non-null handler each,
    /// as the setters enforce.
    /// </summary>
    private TickForwardShort AIFSDoCloseEnemy = null;
    private TickForward ATFDoCloseEnemy = null;
    private TickForwardShort ATFSDoCloseEnemy = null;
    private TickForwardProperty ATFPDoCloseEnemy = null;
    private ResetForward ARFDoCloseEnemy = null;
    private ResetForwardShort ARFSDoCloseEnemy = null;
    private ResetForwardProperty ARFPDoCloseEnemy = null;
    
    
    //--------------------------------------------------------------------
    
    private TickForward AIFDoExecuteStep = null;
    /// <summary>
    /// Handler slots for ID 14, laid out as for ID 11.
    /// </summary>
    private TickForwardShort AIFSDoExecuteStep = null;
    private TickForward ATFDoExecuteStep = null;
    private TickForwardShort ATFSDoExecuteStep = null;
    private TickForwardProperty ATFPDoExecuteStep = null;
    private ResetForward ARFDoExecuteStep = null;
    private ResetForwardShort ARFSDoExecuteStep = null;
    private ResetForwardProperty ARFPDoExecuteStep = null;
    
    
    //--------------------------------------------------------------------
    
    private TickForward AIFDoCheckInAttack = null;
    /// <summary>
    /// Handler slots for ID 13, laid out as for ID 11.
    /// </summary>
    private TickForwardShort AIFSDoCheckInAttack = null;
    private TickForward ATFDoCheckInAttack = null;
    private TickForwardShort ATFSDoCheckInAttack = null;
    private TickForwardProperty ATFPDoCheckInAttack = null;
    private ResetForward ARFDoCheckInAttack = null;
    private ResetForwardShort ARFSDoCheckInAttack = null;
    private ResetForwardProperty ARFPDoCheckInAttack = null;
    
    
    //--------------------------------------------------------------------
    
    private TickForward AIFDoSkill = null;
    /// <summary>
    /// Handler slots for ID 4, laid out as for ID 11.
    /// </summary>
    private TickForwardShort AIFSDoSkill = null;
    private TickForward ATFDoSkill = null;
    private TickForwardShort ATFSDoSkill = null;
    private TickForwardProperty ATFPDoSkill = null;
    private ResetForward ARFDoSkill = null;
    private ResetForwardShort ARFSDoSkill = null;
    private ResetForwardProperty ARFPDoSkill = null;
    
    
    //--------------------------------------------------------------------
    #endregion
    
    #region Tree Component Ticks & Resets
    private BehaveResult Tick0(Behave.Runtime.IAgent agent, Tree sender, System.Object data) {
        // Marks the sequence as needing a reset, so Reset0 only does work after at least one tick.
        rst0 = true;
        
        // Node 0 is the sequence itself. Each leaf tick then replaces the active component with
        // its own number.
        SetActiveComponent(0);
        BehaveResult treeResult;
        // idx0 picks the step: 0 runs Tick4 (ID 14), 1 Tick1 (ID 13), 2 Tick2 (ID 11) and 3 Tick3
        // (ID 4). Any other value resets the sequence and reports Success.
        switch(idx0) {
            case 0: treeResult = Tick4(agent, sender, data); break;
            case 1: treeResult = Tick1(agent, sender, data); break;
            case 2: treeResult = Tick2(agent, sender, data); break;
            case 3: treeResult = Tick3(agent, sender, data); break;
            default: {
                Reset0(agent, sender, data);
                return BehaveResult.Success;
            }
        }
        switch(treeResult) {
            case BehaveResult.Success: {
                // A finished step advances idx0, but the next step waits for the next call, so a
                // full pass takes at least four ticks. Example: four steps that each succeed at
                // once give Running, Running, Running and then Success, with idx0 going 1, 2, 3,
                // 4.
                idx0++;
                if(idx0 >= 4) {
                    Reset0(agent, sender, data);
                    return BehaveResult.Success;
                }
                return BehaveResult.Running;
            }
            // Any failing step ends the whole sequence with Failure, and Reset0 puts idx0 back to
            // 0 so the next run starts again at ID 14.
            case BehaveResult.Failure: {
                Reset0(agent, sender, data);
                return BehaveResult.Failure;
            }
            // Running leaves idx0 unchanged, so the same step is ticked on the next call.
            default: return BehaveResult.Running;
        }
    }
    
    /// <summary>
    /// Current step, from 0 to 3 while running; Reset0 puts it back to 0.
    /// </summary>
    private Int32 idx0 = 0;
    private Boolean rst0 = false;
    /// <summary>
    /// Restores the sequence and each leaf. A leaf that already reset itself on finishing, or was
    /// never ticked, returns at once because its rst flag is false, so no action is reset twice.
    /// Example: failure at step 1 resets ID 13 inside Tick1, so here every leaf returns without
    /// calling ResetAgent.
    /// </summary>
    private void Reset0(Behave.Runtime.IAgent agent, Tree sender, System.Object data) {
        if(!rst0) return;
        
        idx0 = 0;
        Reset4(agent, sender, data);
        Reset1(agent, sender, data);
        Reset2(agent, sender, data);
        Reset3(agent, sender, data);
        
        // Cleared last, so a second Reset0 before the next tick does nothing.
        rst0 = false;
    }
    
    //--------------------------------------------------------------------
    
    private BehaveResult Tick1(Behave.Runtime.IAgent agent, Tree sender, System.Object data) {
        // Leaf for ID 13, the second step. Setting rst1 first means Reset1 calls ResetAgent even
        // if the step is abandoned while Running.
        rst1 = true;
        
        SetActiveComponent(1);
        // Dispatches through sender rather than this, so when another tree is the sender, that
        // tree's TickAgent and handlers run ID 13.
        BehaveResult treeResult = sender.TickAgent(agent, 13, init1, sender, String.Empty, 0f, data);
        // Recorded on sender after the call, which also overwrites sender's LastTicked.
        sender.LastTickedAction = 13;
        // init1 is false only while the action is Running, so the next call continues it. Any
        // finished result makes the next call an init again. Example: an action that runs once and
        // then succeeds is ticked with init true, then false.
        init1 = (treeResult != BehaveResult.Running);
        // Both finished results reset the action at once and clear rst1, so the Reset0 that
        // follows skips this leaf.
        if(treeResult == BehaveResult.Success) {
            Reset1(agent, sender, data);
            return BehaveResult.Success;
        } else if(treeResult == BehaveResult.Failure) {
            Reset1(agent, sender, data);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    
    /// <summary>
    /// Starts true so the first tick of the step runs the init handler.
    /// </summary>
    private Boolean init1 = true;
    private Boolean rst1 = false;
    /// <summary>
    /// Runs the action's reset through sender and re-arms init, but only if the leaf was ticked
    /// since its last reset.
    /// </summary>
    private void Reset1(Behave.Runtime.IAgent agent, Tree sender, System.Object data) {
        if(!rst1) return;
        
        init1 = true;
        sender.ResetAgent(agent, 13, sender, String.Empty, 0f, data);
        
        rst1 = false;
    }
    
    //--------------------------------------------------------------------
    
    private BehaveResult Tick2(Behave.Runtime.IAgent agent, Tree sender, System.Object data) {
        // Leaf for ID 11, the third step, with the same flag handling as Tick1.
        rst2 = true;
        
        SetActiveComponent(2);
        // Runs ID 11 through sender's TickAgent with the current init flag.
        BehaveResult treeResult = sender.TickAgent(agent, 11, init2, sender, String.Empty, 0f, data);
        sender.LastTickedAction = 11;
        // Stays false only while ID 11 is Running.
        init2 = (treeResult != BehaveResult.Running);
        if(treeResult == BehaveResult.Success) {
            Reset2(agent, sender, data);
            return BehaveResult.Success;
        } else if(treeResult == BehaveResult.Failure) {
            Reset2(agent, sender, data);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    
    /// <summary>
    /// Starts true so the first tick of ID 11 runs its init handler.
    /// </summary>
    private Boolean init2 = true;
    private Boolean rst2 = false;
    /// <summary>
    /// Resets ID 11 through sender only when rst2 shows it was ticked since the last reset.
    /// </summary>
    private void Reset2(Behave.Runtime.IAgent agent, Tree sender, System.Object data) {
        if(!rst2) return;
        
        init2 = true;
        sender.ResetAgent(agent, 11, sender, String.Empty, 0f, data);
        
        rst2 = false;
    }
    
    //--------------------------------------------------------------------
    
    private BehaveResult Tick3(Behave.Runtime.IAgent agent, Tree sender, System.Object data) {
        // Leaf for ID 4, the last step; its Success is what lets Tick0 report Success.
        rst3 = true;
        
        SetActiveComponent(3);
        // Runs ID 4 through sender's TickAgent with the current init flag.
        BehaveResult treeResult = sender.TickAgent(agent, 4, init3, sender, String.Empty, 0f, data);
        sender.LastTickedAction = 4;
        // Stays false only while ID 4 is Running.
        init3 = (treeResult != BehaveResult.Running);
        if(treeResult == BehaveResult.Success) {
            Reset3(agent, sender, data);
            return BehaveResult.Success;
        } else if(treeResult == BehaveResult.Failure) {
            Reset3(agent, sender, data);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    
    /// <summary>
    /// Starts true so the first tick of ID 4 runs its init handler.
    /// </summary>
    private Boolean init3 = true;
    private Boolean rst3 = false;
    /// <summary>
    /// Resets ID 4 through sender only when rst3 shows it was ticked since the last reset.
    /// </summary>
    private void Reset3(Behave.Runtime.IAgent agent, Tree sender, System.Object data) {
        if(!rst3) return;
        
        init3 = true;
        sender.ResetAgent(agent, 4, sender, String.Empty, 0f, data);
        
        rst3 = false;
    }
    
    //--------------------------------------------------------------------
    
    private BehaveResult Tick4(Behave.Runtime.IAgent agent, Tree sender, System.Object data) {
        // Leaf for ID 14. It runs first in the sequence, at idx0 0, although it is numbered last
        // here.
        rst4 = true;
        
        SetActiveComponent(4);
        // Runs ID 14 through sender's TickAgent with the current init flag.
        BehaveResult treeResult = sender.TickAgent(agent, 14, init4, sender, String.Empty, 0f, data);
        sender.LastTickedAction = 14;
        // Stays false only while ID 14 is Running.
        init4 = (treeResult != BehaveResult.Running);
        if(treeResult == BehaveResult.Success) {
            Reset4(agent, sender, data);
            return BehaveResult.Success;
        } else if(treeResult == BehaveResult.Failure) {
            Reset4(agent, sender, data);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    
    /// <summary>
    /// Starts true so the first tick of ID 14 runs its init handler.
    /// </summary>
    private Boolean init4 = true;
    private Boolean rst4 = false;
    /// <summary>
    /// Resets ID 14 through sender only when rst4 shows it was ticked since the last reset; Reset0
    /// calls this first.
    /// </summary>
    private void Reset4(Behave.Runtime.IAgent agent, Tree sender, System.Object data) {
        if(!rst4) return;
        
        init4 = true;
        sender.ResetAgent(agent, 14, sender, String.Empty, 0f, data);
        
        rst4 = false;
    }
    
    //--------------------------------------------------------------------
    #endregion
}
////////////////////////////////////////////////////
