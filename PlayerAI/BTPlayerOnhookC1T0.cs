/*
 * Runs a small fixed behaviour tree and routes each of its handler ids to delegates bound from an
 * agent. The Tick0 to Tick9 methods walk the tree: a root that tries four branches in turn, three
 * of them a decorator guarding one action and one a two-step sequence, and each decorator or
 * action node calls sender.TickAgent with a numeric handler id. TickAgent and ResetAgent map those
 * ids to stored delegates and fall back to agent.Tick or agent.Reset when no delegate is stored.
 * ReflectForwards fills the delegate slots by looking up public methods and properties on the
 * agent by name, and stores them through the Set*Forward setters. The per-node idx, init and rst
 * fields carry state between calls, so a node that returned Running resumes on the next Tick.
 */
using System;
using System.Reflection;

using Behave.Assets;
using Behave.Runtime;
using Tree = Behave.Runtime.Tree;

/// <summary>
/// Holds the state of one run of the tree: delegate slots for eight handler ids (4, 9, 10, 11, 12,
/// 18, 19, 20), debug bookkeeping, and the node fields used by the Tick/Reset pairs. All of these
/// are instance fields, so two callers ticking the same instance share one idx, init and rst state.
/// </summary>
public class BTPlayerOnhookC1T0 : Tree
{
    /// <summary>
    /// Set from Resources.Time at the start of every Tick call and exposed through LastTickTime.
    /// Reset does not clear it, so it still holds the time of the last tick after a run ends.
    /// </summary>
    private float lastTickTime;
    /// <summary>
    /// Written by both the LastTickedAction and LastTickedDecorator setters, so LastTicked reports
    /// whichever handler id was set most recently, action or decorator. Reset clears the two typed
    /// fields but not this one.
    /// </summary>
    private int lastTicked;
    /// <summary>
    /// Copied from sender.ActiveContext on each Tick and put back to Unknown by Reset;
    /// ActiveContext returns it cast to int.
    /// </summary>
    private BLPlayerOnhook.ContextType activeContext;


    /// <summary>
    /// Holds the init flag passed to the latest TickAgent call and is exposed as TickInit. Unlike
    /// activeID, it is not put back when TickAgent returns.
    /// </summary>
    private bool m_Init;
    /// <summary>
    /// Full constructor: sets up the runtime, registers with the debugger, runs the base Init for
    /// the agent and then, when reflectAgent is true, binds the agent's handler methods into the
    /// delegate slots. Reflection runs after Init, so forwards bound here are in place before the
    /// first Tick.
    /// </summary>
    internal BTPlayerOnhookC1T0(IAgent agent, bool reflectAgent)
    {
        Core.Init();

        // Registering here and then setting m_DidRegisterDebug is what later lets
        // SetActiveComponent push Debugging.Update calls for every node entered.
        Debugging.Register(this, agent);
        m_DidRegisterDebug = true;

        Init(agent);

        // With reflectAgent false no delegate slot is filled, so every handler id falls through to
        // agent.Tick and agent.Reset until Set*Forward or ReflectForwards is called.
        if (reflectAgent)
        {
            ReflectForwards(agent);
        }
    }
    /// <summary>
    /// Shorthand that reflects the agent's handlers.
    /// </summary>
    internal BTPlayerOnhookC1T0(IAgent agent) : this(agent, true) { }
    /// <summary>
    /// Bare constructor: only Core.Init runs. Nothing is registered with Debugging, so
    /// m_DidRegisterDebug stays false and SetActiveComponent does not call Debugging.Update; no
    /// agent is bound and every delegate slot starts null.
    /// </summary>
    internal BTPlayerOnhookC1T0()
    {
        Core.Init();

    }

    #region ITree

    /// <summary>
    /// True only after the full constructor registered this tree with Debugging; it guards the
    /// Debugging.Update call in SetActiveComponent.
    /// </summary>
    private bool m_DidRegisterDebug;

    /// <summary>
    /// Context recorded by the last Tick, as an int; Unknown after Reset.
    /// </summary>
    public override int ActiveContext
    {
        get { return (int)activeContext; }
    }

    /// <summary>
    /// Constant reported to the runtime; nothing in this class reads it.
    /// </summary>
    public override float Frequency
    { get { return 25f; } }

    // Actions
    private TickForward AIFDoSkill;
    /// <summary>
    /// Slots for handler id 4. Each id has eight delegate fields: two init slots (TickForward,
    /// TickForwardShort), three tick slots (TickForward, TickForwardShort, TickForwardProperty) and
    /// three reset slots (ResetForward, ResetForwardShort, ResetForwardProperty). The Set*Forward
    /// setters keep at most one slot of each group non-null, and TickAgent and ResetAgent call
    /// whichever is set.
    /// </summary>
    private TickForwardShort AIFSDoSkill;
    private TickForward ATFDoSkill;
    private TickForwardShort ATFSDoSkill;
    private TickForwardProperty ATFPDoSkill;
    private ResetForward ARFDoSkill;
    private ResetForwardShort ARFSDoSkill;
    private ResetForwardProperty ARFPDoSkill;
    // Actions
    private TickForward AIFDoIdle;
    /// <summary>
    /// Slots for handler id 9, same layout and rules as id 4.
    /// </summary>
    private TickForwardShort AIFSDoIdle;
    private TickForward ATFDoIdle;
    private TickForwardShort ATFSDoIdle;
    private TickForwardProperty ATFPDoIdle;
    private ResetForward ARFDoIdle;
    private ResetForwardShort ARFSDoIdle;
    private ResetForwardProperty ARFPDoIdle;
    // Actions
    private TickForward AIFDoMove;
    /// <summary>
    /// Slots for handler id 10, same layout and rules as id 4.
    /// </summary>
    private TickForwardShort AIFSDoMove;
    private TickForward ATFDoMove;
    private TickForwardShort ATFSDoMove;
    private TickForwardProperty ATFPDoMove;
    private ResetForward ARFDoMove;
    private ResetForwardShort ARFSDoMove;
    private ResetForwardProperty ARFPDoMove;
    // Actions
    private TickForward AIFDoCloseEnemy;
    /// <summary>
    /// Slots for handler id 11, same layout and rules as id 4.
    /// </summary>
    private TickForwardShort AIFSDoCloseEnemy;
    private TickForward ATFDoCloseEnemy;
    private TickForwardShort ATFSDoCloseEnemy;
    private TickForwardProperty ATFPDoCloseEnemy;
    private ResetForward ARFDoCloseEnemy;
    private ResetForwardShort ARFSDoCloseEnemy;
    private ResetForwardProperty ARFPDoCloseEnemy;
    // Actions
    private TickForward AIFDoAnimation;
    /// <summary>
    /// Slots for handler id 12, the last action id.
    /// </summary>
    private TickForwardShort AIFSDoAnimation;
    private TickForward ATFDoAnimation;
    private TickForwardShort ATFSDoAnimation;
    private TickForwardProperty ATFPDoAnimation;
    private ResetForward ARFDoAnimation;
    private ResetForwardShort ARFSDoAnimation;
    private ResetForwardProperty ARFPDoAnimation;
    // Decorators
    private TickForward DIFDeIdle;
    /// <summary>
    /// Decorator slots for id 18. Layout and setter rules match the action slots; only the member
    /// names that ReflectForwards looks up differ.
    /// </summary>
    private TickForwardShort DIFSDeIdle;
    private TickForward DTFDeIdle;
    private TickForwardShort DTFSDeIdle;
    private TickForwardProperty DTFPDeIdle;
    private ResetForward DRFDeIdle;
    private ResetForwardShort DRFSDeIdle;
    private ResetForwardProperty DRFPDeIdle;
    // Decorators
    private TickForward DIFDeMove;
    /// <summary>
    /// Decorator slots for id 19.
    /// </summary>
    private TickForwardShort DIFSDeMove;
    private TickForward DTFDeMove;
    private TickForwardShort DTFSDeMove;
    private TickForwardProperty DTFPDeMove;
    private ResetForward DRFDeMove;
    private ResetForwardShort DRFSDeMove;
    private ResetForwardProperty DRFPDeMove;
    // Decorators
    private TickForward DIFDeAnimation;
    /// <summary>
    /// Decorator slots for id 20.
    /// </summary>
    private TickForwardShort DIFSDeAnimation;
    private TickForward DTFDeAnimation;
    private TickForwardShort DTFSDeAnimation;
    private TickForwardProperty DTFPDeAnimation;
    private ResetForward DRFDeAnimation;
    private ResetForwardShort DRFSDeAnimation;
    private ResetForwardProperty DRFPDeAnimation;

    /// <summary>
    /// Handler id being dispatched by TickAgent or ResetAgent, or -1 between calls.
    /// </summary>
    public override int ActiveID
    { get { return activeID; } }
    public override int LastTicked
    { get { return lastTicked; } }
    public override int LastTickedAction
    {
        get { return (int)lastTickedAction; }
        // Example: setting 10 stores 10 both in lastTickedAction (as an ActionType) and in
        // lastTicked; a later LastTickedDecorator = 19 changes lastTicked to 19 but leaves
        // lastTickedAction at 10.
        set { lastTicked = (int)(lastTickedAction = (BLPlayerOnhook.ActionType)value); }
    }
    public override int LastTickedDecorator
    {
        get { return (int)lastTickedDecorator; }
        // Same as the action setter but for decorator ids; it also overwrites lastTicked.
        set { lastTicked = (int)(lastTickedDecorator = (BLPlayerOnhook.DecoratorType)value); }
    }
    public override float LastTickTime
    { get { return lastTickTime; } }

    /// <summary>
    /// Fixed display name, also returned by ToString.
    /// </summary>
    public override string Name
    { get { return "TaskNPCCollect.Start"; } }
    public override string ToString()
    { return Name; }

    #endregion

    #region AssetTree

    /// <summary>
    /// Index into the asset's Components of the node last entered by a TickN method, or -1 before
    /// any tick.
    /// </summary>
    public override int ActiveComponent
    { get { return activeComponent; } }
    /// <summary>
    /// Mirrors m_Init: whether the latest TickAgent call was an init call.
    /// </summary>
    public override bool TickInit
    { get { return m_Init; } }
    /// <summary>
    /// Constant reported to the runtime; this class does not read it.
    /// </summary>
    public override int DataSize
    { get { return 120; } }

    /// <summary>
    /// Finalizer removes this tree from Debugging.
    /// </summary>
    ~BTPlayerOnhookC1T0()
    {
        Debugging.Unregister(this);
    }

    /// <summary>
    /// Constant true for this tree.
    /// </summary>
    public override bool DebugAvailable
    { get { return true; } }
    /// <summary>
    /// Calls BLPlayerOnhook.TreeAssetData on every read; SetActiveComponent reads it each time a
    /// node with a non-negative id is entered and casts it to Behave.Assets.Tree to index
    /// Components.
    /// </summary>
    public override object AssetData
    { get { return BLPlayerOnhook.TreeAssetData(1, 0, this); } }
    /// <summary>
    /// Asset component matching activeComponent, or null when activeComponent is -1.
    /// </summary>
    public override object ActiveAssetComponent
    { get { return m_ActiveAssetComponent; } }

    private Component m_ActiveAssetComponent;
    /// <summary>
    /// Nothing in this class sets the backing field to anything but null; SetActiveComponent clears
    /// it on each node change.
    /// </summary>
    public override object ActiveReferenceTree
    { get { return m_ActiveReferenceTree; } }
    private Tree m_ActiveReferenceTree;

    /// <summary>
    /// -1 means no node has been entered; SetActiveComponent keeps this value and
    /// m_ActiveAssetComponent in step.
    /// </summary>
    private int activeComponent = -1;
    /// <summary>
    /// -1 outside TickAgent and ResetAgent; those two set it to the id for the length of the call.
    /// </summary>
    private int activeID = -1;

    /// <summary>
    /// Both start as Unknown and return to Unknown on Reset; they change through the
    /// LastTickedAction and LastTickedDecorator setters.
    /// </summary>
    private BLPlayerOnhook.ActionType lastTickedAction = BLPlayerOnhook.ActionType.Unknown;
    private BLPlayerOnhook.DecoratorType lastTickedDecorator = BLPlayerOnhook.DecoratorType.Unknown;

    /// <summary>
    /// Called at the top of each TickN with its own N, the node's index in the asset's Components
    /// (0 for the root up to 9). For node 3, say, it stores 3, looks up Components[3] from
    /// AssetData and clears the reference tree; an id of -1 skips the lookup and stores null.
    /// </summary>
    private void SetActiveComponent(int id)
    {
        activeComponent = id;
        m_ActiveAssetComponent = id == -1 ? null : ((Behave.Assets.Tree)AssetData).Components[id];
        int assetID = id;
        // The reference tree is cleared on every node change, and no node in this tree sets it.
        m_ActiveReferenceTree = null;

        // Debug updates only for trees built through the registering constructor.
        if (m_DidRegisterDebug)
        {
            Behave.Runtime.Debugging.Update(this);
        }
    }

    /// <summary>
    /// Entry point for one step of the tree. It records context and time, runs the root through
    /// Tick0 and, when the root finished with Success or Failure and this tree is its own sender,
    /// resets every node so the next Tick starts from the first branch. When another tree is the
    /// sender, Tick does not reset here.
    /// </summary>
    public override BehaveResult Tick(IAgent agent, Tree sender, object data)
    {
        // When this tree is its own sender the assignment reads back activeContext itself, so the
        // value changes only through Reset or a different sender.
        activeContext = (BLPlayerOnhook.ContextType)sender.ActiveContext;
        // Resources.Time is read once per Tick, before any node runs.
        lastTickTime = Resources.Time;
        BehaveResult res = Tick0(agent, sender, data);
        // A Running result leaves the idx, init and rst fields as they are so the running node is
        // resumed on the next Tick.
        if (res != BehaveResult.Running && sender == this) { Reset(agent, sender, data); }
        return res;
    }
    /// <summary>
    /// Clears the last-ticked and context markers, then Reset0 walks the tree and resets each node
    /// ticked since the last reset, which calls ResetAgent for those handlers.
    /// </summary>
    public override void Reset(IAgent agent, Tree sender, object data)
    {
        lastTickedAction = BLPlayerOnhook.ActionType.Unknown;
        lastTickedDecorator = BLPlayerOnhook.DecoratorType.Unknown;
        activeContext = BLPlayerOnhook.ContextType.Unknown;
        // Reset0 does nothing if the root has not been ticked since its last reset, so calling
        // Reset twice in a row costs no handler calls.
        Reset0(agent, sender, data);
    }

    /// <summary>
    /// Runs the handler with the given id for one step. On an init call the init delegate runs
    /// first, and only a Failure from it stops the step: Success or Running from init is ignored
    /// and the tick delegate runs. The first non-null tick delegate's result is returned; if none
    /// is set, or the id is not one of the eight listed, agent.Tick(sender, init) decides the
    /// result. activeID is put back to -1 on every return path.
    /// </summary>
    public override BehaveResult TickAgent(IAgent agent, int id, bool init, Tree sender, string stringParameter, float floatParameter, object data)
    {
        activeID = id;
        // m_Init is set before the switch, so TickInit reflects this call even while the delegate
        // runs.
        m_Init = init;

        switch (id)
        {
            // Example for id 4 with init true, a full init delegate returning Success and only a
            // short tick delegate set: init passes, ATFDoSkill is null, so ATFSDoSkill(sender)
            // runs and its result is returned with activeID back at -1.
            case 4: // Actions.DoSkill
                if (init)
                {
                    // The full-signature init is tried before the short one; the setters already
                    // keep only one of them non-null, so at most one runs.
                    if (AIFDoSkill != null) { if (AIFDoSkill(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) { activeID = -1; return BehaveResult.Failure; } }
                    else if (AIFSDoSkill != null) { if (AIFSDoSkill(sender) == BehaveResult.Failure) { activeID = -1; return BehaveResult.Failure; } }
                }
                // The property-style tick takes no arguments, so sender, the string and float
                // parameters and data are not passed to it.
                if (ATFDoSkill != null) { BehaveResult res = ATFDoSkill(sender, stringParameter, floatParameter, agent, data); activeID = -1; return res; }
                else if (ATFSDoSkill != null) { BehaveResult res = ATFSDoSkill(sender); activeID = -1; return res; }
                else if (ATFPDoSkill != null) { BehaveResult res = ATFPDoSkill(); activeID = -1; return res; }
                // Reached when no tick delegate is set for id 4: control goes to the agent's own
                // Tick, after any init delegate above has already run with this same init flag.
                goto default;
            // Same init-then-tick path as id 4, for the idle action.
            case 9: // Actions.DoIdle
                if (init)
                {
                    if (AIFDoIdle != null) { if (AIFDoIdle(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) { activeID = -1; return BehaveResult.Failure; } }
                    else if (AIFSDoIdle != null) { if (AIFSDoIdle(sender) == BehaveResult.Failure) { activeID = -1; return BehaveResult.Failure; } }
                }
                if (ATFDoIdle != null) { BehaveResult res = ATFDoIdle(sender, stringParameter, floatParameter, agent, data); activeID = -1; return res; }
                else if (ATFSDoIdle != null) { BehaveResult res = ATFSDoIdle(sender); activeID = -1; return res; }
                else if (ATFPDoIdle != null) { BehaveResult res = ATFPDoIdle(); activeID = -1; return res; }
                goto default;
            case 10: // Actions.DoMove
                if (init)
                {
                    if (AIFDoMove != null) { if (AIFDoMove(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) { activeID = -1; return BehaveResult.Failure; } }
                    else if (AIFSDoMove != null) { if (AIFSDoMove(sender) == BehaveResult.Failure) { activeID = -1; return BehaveResult.Failure; } }
                }
                if (ATFDoMove != null) { BehaveResult res = ATFDoMove(sender, stringParameter, floatParameter, agent, data); activeID = -1; return res; }
                else if (ATFSDoMove != null) { BehaveResult res = ATFSDoMove(sender); activeID = -1; return res; }
                else if (ATFPDoMove != null) { BehaveResult res = ATFPDoMove(); activeID = -1; return res; }
                goto default;
            case 11: // Actions.DoCloseEnemy
                if (init)
                {
                    if (AIFDoCloseEnemy != null) { if (AIFDoCloseEnemy(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) { activeID = -1; return BehaveResult.Failure; } }
                    else if (AIFSDoCloseEnemy != null) { if (AIFSDoCloseEnemy(sender) == BehaveResult.Failure) { activeID = -1; return BehaveResult.Failure; } }
                }
                if (ATFDoCloseEnemy != null) { BehaveResult res = ATFDoCloseEnemy(sender, stringParameter, floatParameter, agent, data); activeID = -1; return res; }
                else if (ATFSDoCloseEnemy != null) { BehaveResult res = ATFSDoCloseEnemy(sender); activeID = -1; return res; }
                else if (ATFPDoCloseEnemy != null) { BehaveResult res = ATFPDoCloseEnemy(); activeID = -1; return res; }
                goto default;
            case 12: // Actions.DoAnimation
                if (init)
                {
                    if (AIFDoAnimation != null) { if (AIFDoAnimation(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) { activeID = -1; return BehaveResult.Failure; } }
                    else if (AIFSDoAnimation != null) { if (AIFSDoAnimation(sender) == BehaveResult.Failure) { activeID = -1; return BehaveResult.Failure; } }
                }
                if (ATFDoAnimation != null) { BehaveResult res = ATFDoAnimation(sender, stringParameter, floatParameter, agent, data); activeID = -1; return res; }
                else if (ATFSDoAnimation != null) { BehaveResult res = ATFSDoAnimation(sender); activeID = -1; return res; }
                else if (ATFPDoAnimation != null) { BehaveResult res = ATFPDoAnimation(); activeID = -1; return res; }
                goto default;
            // Decorator ids take the same init-then-tick path as actions; the value returned here
            // is what the decorator node reads as the decorator's verdict.
            case 18: // Decorators.DeIdle
                if (init)
                {
                    if (DIFDeIdle != null) { if (DIFDeIdle(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) { activeID = -1; return BehaveResult.Failure; } }
                    else if (DIFSDeIdle != null) { if (DIFSDeIdle(sender) == BehaveResult.Failure) { activeID = -1; return BehaveResult.Failure; } }
                }
                if (DTFDeIdle != null) { BehaveResult res = DTFDeIdle(sender, stringParameter, floatParameter, agent, data); activeID = -1; return res; }
                else if (DTFSDeIdle != null) { BehaveResult res = DTFSDeIdle(sender); activeID = -1; return res; }
                else if (DTFPDeIdle != null) { BehaveResult res = DTFPDeIdle(); activeID = -1; return res; }
                goto default;
            case 19: // Decorators.DeMove
                if (init)
                {
                    if (DIFDeMove != null) { if (DIFDeMove(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) { activeID = -1; return BehaveResult.Failure; } }
                    else if (DIFSDeMove != null) { if (DIFSDeMove(sender) == BehaveResult.Failure) { activeID = -1; return BehaveResult.Failure; } }
                }
                if (DTFDeMove != null) { BehaveResult res = DTFDeMove(sender, stringParameter, floatParameter, agent, data); activeID = -1; return res; }
                else if (DTFSDeMove != null) { BehaveResult res = DTFSDeMove(sender); activeID = -1; return res; }
                else if (DTFPDeMove != null) { BehaveResult res = DTFPDeMove(); activeID = -1; return res; }
                goto default;
            case 20: // Decorators.DeAnimation
                if (init)
                {
                    if (DIFDeAnimation != null) { if (DIFDeAnimation(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) { activeID = -1; return BehaveResult.Failure; } }
                    else if (DIFSDeAnimation != null) { if (DIFSDeAnimation(sender) == BehaveResult.Failure) { activeID = -1; return BehaveResult.Failure; } }
                }
                if (DTFDeAnimation != null) { BehaveResult res = DTFDeAnimation(sender, stringParameter, floatParameter, agent, data); activeID = -1; return res; }
                else if (DTFSDeAnimation != null) { BehaveResult res = DTFSDeAnimation(sender); activeID = -1; return res; }
                else if (DTFPDeAnimation != null) { BehaveResult res = DTFPDeAnimation(); activeID = -1; return res; }
                goto default;
            default:
                // Fallback for unknown ids and for known ids without a tick delegate; the agent
                // receives only sender and init, not the string, float or data arguments.
                BehaveResult r = agent.Tick(sender, init);
                activeID = -1;
                return r;
        }
    }
    /// <summary>
    /// Reset counterpart of TickAgent: calls the one reset delegate stored for the id, or
    /// agent.Reset(sender) when there is none or the id is unknown. A property-style reset is a
    /// property setter, so it is invoked with BehaveResult.Success as the value.
    /// </summary>
    public override void ResetAgent(IAgent agent, int id, Tree sender, string stringParameter, float floatParameter, object data)
    {
        activeID = id;
        switch (id)
        {
            case 4: // Actions.DoSkill
                // The full reset delegate gets every argument; the short one only sender; the
                // property one only the fixed Success value.
                if (ARFDoSkill != null) { ARFDoSkill(sender, stringParameter, floatParameter, agent, data); activeID = -1; return; }
                else if (ARFSDoSkill != null) { ARFSDoSkill(sender); activeID = -1; return; }
                else if (ARFPDoSkill != null) { ARFPDoSkill(BehaveResult.Success); activeID = -1; return; }
                // No reset delegate for id 4: the agent's own Reset is used.
                goto default;
            case 9: // Actions.DoIdle
                if (ARFDoIdle != null) { ARFDoIdle(sender, stringParameter, floatParameter, agent, data); activeID = -1; return; }
                else if (ARFSDoIdle != null) { ARFSDoIdle(sender); activeID = -1; return; }
                else if (ARFPDoIdle != null) { ARFPDoIdle(BehaveResult.Success); activeID = -1; return; }
                goto default;
            case 10: // Actions.DoMove
                if (ARFDoMove != null) { ARFDoMove(sender, stringParameter, floatParameter, agent, data); activeID = -1; return; }
                else if (ARFSDoMove != null) { ARFSDoMove(sender); activeID = -1; return; }
                else if (ARFPDoMove != null) { ARFPDoMove(BehaveResult.Success); activeID = -1; return; }
                goto default;
            case 11: // Actions.DoCloseEnemy
                if (ARFDoCloseEnemy != null) { ARFDoCloseEnemy(sender, stringParameter, floatParameter, agent, data); activeID = -1; return; }
                else if (ARFSDoCloseEnemy != null) { ARFSDoCloseEnemy(sender); activeID = -1; return; }
                else if (ARFPDoCloseEnemy != null) { ARFPDoCloseEnemy(BehaveResult.Success); activeID = -1; return; }
                goto default;
            case 12: // Actions.DoAnimation
                if (ARFDoAnimation != null) { ARFDoAnimation(sender, stringParameter, floatParameter, agent, data); activeID = -1; return; }
                else if (ARFSDoAnimation != null) { ARFSDoAnimation(sender); activeID = -1; return; }
                else if (ARFPDoAnimation != null) { ARFPDoAnimation(BehaveResult.Success); activeID = -1; return; }
                goto default;
            case 18: // Decorators.DeIdle
                if (DRFDeIdle != null) { DRFDeIdle(sender, stringParameter, floatParameter, agent, data); activeID = -1; return; }
                else if (DRFSDeIdle != null) { DRFSDeIdle(sender); activeID = -1; return; }
                else if (DRFPDeIdle != null) { DRFPDeIdle(BehaveResult.Success); activeID = -1; return; }
                goto default;
            case 19: // Decorators.DeMove
                if (DRFDeMove != null) { DRFDeMove(sender, stringParameter, floatParameter, agent, data); activeID = -1; return; }
                else if (DRFSDeMove != null) { DRFSDeMove(sender); activeID = -1; return; }
                else if (DRFPDeMove != null) { DRFPDeMove(BehaveResult.Success); activeID = -1; return; }
                goto default;
            case 20: // Decorators.DeAnimation
                if (DRFDeAnimation != null) { DRFDeAnimation(sender, stringParameter, floatParameter, agent, data); activeID = -1; return; }
                else if (DRFSDeAnimation != null) { DRFSDeAnimation(sender); activeID = -1; return; }
                else if (DRFPDeAnimation != null) { DRFPDeAnimation(BehaveResult.Success); activeID = -1; return; }
                goto default;
            default:
                // The agent's Reset receives only sender; the id and the other arguments are not
                // passed on.
                agent.Reset(sender);
                activeID = -1;
                return;
        }
    }

    /// <summary>
    /// Stores a full-signature init delegate for one handler id. A non-null value clears the short
    /// init slot for that id, so TickAgent never sees both; storing null clears only this slot and
    /// leaves a short one in place. An id outside the eight handled here is logged through
    /// Resources.LogError together with BLPlayerOnhook.IsAction and IsDecorator, and nothing is
    /// stored.
    /// </summary>
    public override void SetInitForward(int id, TickForward init)
    {
        switch (id)
        {
            case 4: // Actions.DoSkill
                AIFDoSkill = init;
                // Example: after SetInitForward(4, f) with f non-null, the short slot is null; a
                // later SetInitForward(4, (TickForward)null) leaves both null, so init calls for
                // id 4 then run no init delegate and go straight to the tick step.
                if (init != null) { AIFSDoSkill = null; }
                break;
            case 9: // Actions.DoIdle
                AIFDoIdle = init;
                if (init != null) { AIFSDoIdle = null; }
                break;
            case 10: // Actions.DoMove
                AIFDoMove = init;
                if (init != null) { AIFSDoMove = null; }
                break;
            case 11: // Actions.DoCloseEnemy
                AIFDoCloseEnemy = init;
                if (init != null) { AIFSDoCloseEnemy = null; }
                break;
            case 12: // Actions.DoAnimation
                AIFDoAnimation = init;
                if (init != null) { AIFSDoAnimation = null; }
                break;
            case 18: // Decorators.DeIdle
                DIFDeIdle = init;
                if (init != null) { DIFSDeIdle = null; }
                break;
            case 19: // Decorators.DeMove
                DIFDeMove = init;
                if (init != null) { DIFSDeMove = null; }
                break;
            case 20: // Decorators.DeAnimation
                DIFDeAnimation = init;
                if (init != null) { DIFSDeAnimation = null; }
                break;
            default:
                // Any id other than the eight handled here ends up logged, not stored.
                Resources.LogError("Unable to register init forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + ".");
                break;
        }
    }
    /// <summary>
    /// Full tick setter: a non-null delegate clears both the short and property tick slots for the
    /// id, while null clears only this slot. Unknown ids are logged and ignored.
    /// </summary>
    public override void SetTickForward(int id, TickForward tick)
    {
        switch (id)
        {
            case 4: // Actions.DoSkill
                ATFDoSkill = tick;
                // The two checks clear the sibling slots only when tick is non-null, so storing
                // null never removes a short or property tick that is already set.
                if (tick != null) { ATFSDoSkill = null; }
                if (tick != null) { ATFPDoSkill = null; }
                break;
            case 9: // Actions.DoIdle
                ATFDoIdle = tick;
                if (tick != null) { ATFSDoIdle = null; }
                if (tick != null) { ATFPDoIdle = null; }
                break;
            case 10: // Actions.DoMove
                ATFDoMove = tick;
                if (tick != null) { ATFSDoMove = null; }
                if (tick != null) { ATFPDoMove = null; }
                break;
            case 11: // Actions.DoCloseEnemy
                ATFDoCloseEnemy = tick;
                if (tick != null) { ATFSDoCloseEnemy = null; }
                if (tick != null) { ATFPDoCloseEnemy = null; }
                break;
            case 12: // Actions.DoAnimation
                ATFDoAnimation = tick;
                if (tick != null) { ATFSDoAnimation = null; }
                if (tick != null) { ATFPDoAnimation = null; }
                break;
            case 18: // Decorators.DeIdle
                DTFDeIdle = tick;
                if (tick != null) { DTFSDeIdle = null; }
                if (tick != null) { DTFPDeIdle = null; }
                break;
            case 19: // Decorators.DeMove
                DTFDeMove = tick;
                if (tick != null) { DTFSDeMove = null; }
                if (tick != null) { DTFPDeMove = null; }
                break;
            case 20: // Decorators.DeAnimation
                DTFDeAnimation = tick;
                if (tick != null) { DTFSDeAnimation = null; }
                if (tick != null) { DTFPDeAnimation = null; }
                break;
            default:
                Resources.LogError("Unable to register tick forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + ".");
                break;
        }
    }
    /// <summary>
    /// Full reset setter, with the same clearing rule as the tick setters applied to the three
    /// reset slots.
    /// </summary>
    public override void SetResetForward(int id, ResetForward reset)
    {
        switch (id)
        {
            case 4: // Actions.DoSkill
                ARFDoSkill = reset;
                if (reset != null) { ARFSDoSkill = null; }
                if (reset != null) { ARFPDoSkill = null; }
                break;
            case 9: // Actions.DoIdle
                ARFDoIdle = reset;
                if (reset != null) { ARFSDoIdle = null; }
                if (reset != null) { ARFPDoIdle = null; }
                break;
            case 10: // Actions.DoMove
                ARFDoMove = reset;
                if (reset != null) { ARFSDoMove = null; }
                if (reset != null) { ARFPDoMove = null; }
                break;
            case 11: // Actions.DoCloseEnemy
                ARFDoCloseEnemy = reset;
                if (reset != null) { ARFSDoCloseEnemy = null; }
                if (reset != null) { ARFPDoCloseEnemy = null; }
                break;
            case 12: // Actions.DoAnimation
                ARFDoAnimation = reset;
                if (reset != null) { ARFSDoAnimation = null; }
                if (reset != null) { ARFPDoAnimation = null; }
                break;
            case 18: // Decorators.DeIdle
                DRFDeIdle = reset;
                if (reset != null) { DRFSDeIdle = null; }
                if (reset != null) { DRFPDeIdle = null; }
                break;
            case 19: // Decorators.DeMove
                DRFDeMove = reset;
                if (reset != null) { DRFSDeMove = null; }
                if (reset != null) { DRFPDeMove = null; }
                break;
            case 20: // Decorators.DeAnimation
                DRFDeAnimation = reset;
                if (reset != null) { DRFSDeAnimation = null; }
                if (reset != null) { DRFPDeAnimation = null; }
                break;
            default:
                Resources.LogError("Unable to register reset forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + ".");
                break;
        }
    }

    /// <summary>
    /// Short init setter: mirror of the full one, clearing the full init slot on a non-null value.
    /// </summary>
    public override void SetInitForward(int id, TickForwardShort init)
    {
        switch (id)
        {
            case 4: // Actions.DoSkill
                AIFSDoSkill = init;
                if (init != null) { AIFDoSkill = null; }
                break;
            case 9: // Actions.DoIdle
                AIFSDoIdle = init;
                if (init != null) { AIFDoIdle = null; }
                break;
            case 10: // Actions.DoMove
                AIFSDoMove = init;
                if (init != null) { AIFDoMove = null; }
                break;
            case 11: // Actions.DoCloseEnemy
                AIFSDoCloseEnemy = init;
                if (init != null) { AIFDoCloseEnemy = null; }
                break;
            case 12: // Actions.DoAnimation
                AIFSDoAnimation = init;
                if (init != null) { AIFDoAnimation = null; }
                break;
            case 18: // Decorators.DeIdle
                DIFSDeIdle = init;
                if (init != null) { DIFDeIdle = null; }
                break;
            case 19: // Decorators.DeMove
                DIFSDeMove = init;
                if (init != null) { DIFDeMove = null; }
                break;
            case 20: // Decorators.DeAnimation
                DIFSDeAnimation = init;
                if (init != null) { DIFDeAnimation = null; }
                break;
            default:
                Resources.LogError("Unable to register init forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + ".");
                break;
        }
    }
    /// <summary>
    /// Short tick setter: clears the full and property tick slots when tick is non-null.
    /// </summary>
    public override void SetTickForward(int id, TickForwardShort tick)
    {
        switch (id)
        {
            case 4: // Actions.DoSkill
                ATFSDoSkill = tick;
                if (tick != null) { ATFDoSkill = null; }
                if (tick != null) { ATFPDoSkill = null; }
                break;
            case 9: // Actions.DoIdle
                ATFSDoIdle = tick;
                if (tick != null) { ATFDoIdle = null; }
                if (tick != null) { ATFPDoIdle = null; }
                break;
            case 10: // Actions.DoMove
                ATFSDoMove = tick;
                if (tick != null) { ATFDoMove = null; }
                if (tick != null) { ATFPDoMove = null; }
                break;
            case 11: // Actions.DoCloseEnemy
                ATFSDoCloseEnemy = tick;
                if (tick != null) { ATFDoCloseEnemy = null; }
                if (tick != null) { ATFPDoCloseEnemy = null; }
                break;
            case 12: // Actions.DoAnimation
                ATFSDoAnimation = tick;
                if (tick != null) { ATFDoAnimation = null; }
                if (tick != null) { ATFPDoAnimation = null; }
                break;
            case 18: // Decorators.DeIdle
                DTFSDeIdle = tick;
                if (tick != null) { DTFDeIdle = null; }
                if (tick != null) { DTFPDeIdle = null; }
                break;
            case 19: // Decorators.DeMove
                DTFSDeMove = tick;
                if (tick != null) { DTFDeMove = null; }
                if (tick != null) { DTFPDeMove = null; }
                break;
            case 20: // Decorators.DeAnimation
                DTFSDeAnimation = tick;
                if (tick != null) { DTFDeAnimation = null; }
                if (tick != null) { DTFPDeAnimation = null; }
                break;
            default:
                Resources.LogError("Unable to register tick forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + ".");
                break;
        }
    }
    /// <summary>
    /// Short reset setter: clears the full and property reset slots when reset is non-null.
    /// </summary>
    public override void SetResetForward(int id, ResetForwardShort reset)
    {
        switch (id)
        {
            case 4: // Actions.DoSkill
                ARFSDoSkill = reset;
                if (reset != null) { ARFDoSkill = null; }
                if (reset != null) { ARFPDoSkill = null; }
                break;
            case 9: // Actions.DoIdle
                ARFSDoIdle = reset;
                if (reset != null) { ARFDoIdle = null; }
                if (reset != null) { ARFPDoIdle = null; }
                break;
            case 10: // Actions.DoMove
                ARFSDoMove = reset;
                if (reset != null) { ARFDoMove = null; }
                if (reset != null) { ARFPDoMove = null; }
                break;
            case 11: // Actions.DoCloseEnemy
                ARFSDoCloseEnemy = reset;
                if (reset != null) { ARFDoCloseEnemy = null; }
                if (reset != null) { ARFPDoCloseEnemy = null; }
                break;
            case 12: // Actions.DoAnimation
                ARFSDoAnimation = reset;
                if (reset != null) { ARFDoAnimation = null; }
                if (reset != null) { ARFPDoAnimation = null; }
                break;
            case 18: // Decorators.DeIdle
                DRFSDeIdle = reset;
                if (reset != null) { DRFDeIdle = null; }
                if (reset != null) { DRFPDeIdle = null; }
                break;
            case 19: // Decorators.DeMove
                DRFSDeMove = reset;
                if (reset != null) { DRFDeMove = null; }
                if (reset != null) { DRFPDeMove = null; }
                break;
            case 20: // Decorators.DeAnimation
                DRFSDeAnimation = reset;
                if (reset != null) { DRFDeAnimation = null; }
                if (reset != null) { DRFPDeAnimation = null; }
                break;
            default:
                Resources.LogError("Unable to register reset forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + ".");
                break;
        }
    }
    /// <summary>
    /// Property tick setter. There is no property init slot, so only tick and reset have three
    /// variants. A non-null value clears the full and short tick slots.
    /// </summary>
    public override void SetTickForward(int id, TickForwardProperty tick)
    {
        switch (id)
        {
            case 4: // Actions.DoSkill
                ATFPDoSkill = tick;
                if (tick != null) { ATFDoSkill = null; }
                if (tick != null) { ATFSDoSkill = null; }
                break;
            case 9: // Actions.DoIdle
                ATFPDoIdle = tick;
                if (tick != null) { ATFDoIdle = null; }
                if (tick != null) { ATFSDoIdle = null; }
                break;
            case 10: // Actions.DoMove
                ATFPDoMove = tick;
                if (tick != null) { ATFDoMove = null; }
                if (tick != null) { ATFSDoMove = null; }
                break;
            case 11: // Actions.DoCloseEnemy
                ATFPDoCloseEnemy = tick;
                if (tick != null) { ATFDoCloseEnemy = null; }
                if (tick != null) { ATFSDoCloseEnemy = null; }
                break;
            case 12: // Actions.DoAnimation
                ATFPDoAnimation = tick;
                if (tick != null) { ATFDoAnimation = null; }
                if (tick != null) { ATFSDoAnimation = null; }
                break;
            case 18: // Decorators.DeIdle
                DTFPDeIdle = tick;
                if (tick != null) { DTFDeIdle = null; }
                if (tick != null) { DTFSDeIdle = null; }
                break;
            case 19: // Decorators.DeMove
                DTFPDeMove = tick;
                if (tick != null) { DTFDeMove = null; }
                if (tick != null) { DTFSDeMove = null; }
                break;
            case 20: // Decorators.DeAnimation
                DTFPDeAnimation = tick;
                if (tick != null) { DTFDeAnimation = null; }
                if (tick != null) { DTFSDeAnimation = null; }
                break;
            default:
                Resources.LogError("Unable to register tick forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + ".");
                break;
        }
    }
    /// <summary>
    /// Property reset setter; ResetAgent later invokes the stored delegate with
    /// BehaveResult.Success.
    /// </summary>
    public override void SetResetForward(int id, ResetForwardProperty reset)
    {
        switch (id)
        {
            case 4: // Actions.DoSkill
                ARFPDoSkill = reset;
                if (reset != null) { ARFDoSkill = null; }
                if (reset != null) { ARFSDoSkill = null; }
                break;
            case 9: // Actions.DoIdle
                ARFPDoIdle = reset;
                if (reset != null) { ARFDoIdle = null; }
                if (reset != null) { ARFSDoIdle = null; }
                break;
            case 10: // Actions.DoMove
                ARFPDoMove = reset;
                if (reset != null) { ARFDoMove = null; }
                if (reset != null) { ARFSDoMove = null; }
                break;
            case 11: // Actions.DoCloseEnemy
                ARFPDoCloseEnemy = reset;
                if (reset != null) { ARFDoCloseEnemy = null; }
                if (reset != null) { ARFSDoCloseEnemy = null; }
                break;
            case 12: // Actions.DoAnimation
                ARFPDoAnimation = reset;
                if (reset != null) { ARFDoAnimation = null; }
                if (reset != null) { ARFSDoAnimation = null; }
                break;
            case 18: // Decorators.DeIdle
                DRFPDeIdle = reset;
                if (reset != null) { DRFDeIdle = null; }
                if (reset != null) { DRFSDeIdle = null; }
                break;
            case 19: // Decorators.DeMove
                DRFPDeMove = reset;
                if (reset != null) { DRFDeMove = null; }
                if (reset != null) { DRFSDeMove = null; }
                break;
            case 20: // Decorators.DeAnimation
                DRFPDeAnimation = reset;
                if (reset != null) { DRFDeAnimation = null; }
                if (reset != null) { DRFSDeAnimation = null; }
                break;
            default:
                Resources.LogError("Unable to register reset forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + ".");
                break;
        }
    }

    /// <summary>
    /// Binds handler delegates from target by name. For each of the eight handlers it looks for a
    /// public instance method with the full signature (Tree, string, float, IAgent, object), then
    /// for one taking only a Tree, and, for tick and reset only, for a public BehaveResult property
    /// whose getter serves as tick and whose setter serves as reset. Candidates with the wrong
    /// return type are dropped. Each member found becomes a delegate bound to target and is stored
    /// through the matching Set*Forward; a handler with nothing found keeps whatever slots it
    /// already had.
    /// </summary>
    public override void ReflectForwards(object target)
    {
        // A null target binds nothing and leaves the existing delegate slots as they are.
        if (target != null)
        {
            // Lookups use the runtime type of target, so public members inherited from a base
            // class of the agent are found as well.
            Type type = target.GetType();
            MethodInfo init;
            MethodInfo tick;
            MethodInfo reset;
            PropertyInfo prop;
            // These flags record which form was found for the current handler and choose the
            // delegate type below; they are set back to false before each later handler block.
            bool short_init = false;
            bool short_tick = false;
            bool short_reset = false;
            bool prop_tick = false;
            bool prop_reset = false;

            // Actions.DoSkill [4]
            init = type.GetMethod("InitDoSkillAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            // A method with the right name and parameters but a return type other than
            // BehaveResult is treated as absent, so the short form is tried next.
            if (init != null && init.ReturnType != typeof(BehaveResult)) { init = null; }
            tick = type.GetMethod("TickDoSkillAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (tick != null && tick.ReturnType != typeof(BehaveResult)) { tick = null; }
            reset = type.GetMethod("ResetDoSkillAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            // Reset methods must return void; any other return type discards the match.
            if (reset != null && reset.ReturnType != typeof(void)) { reset = null; }
            // The short Tree-only form is tried only when no full-signature method qualified, so a
            // type defining both gets the full one.
            if (init == null)
            {
                init = type.GetMethod("InitDoSkillAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (init != null && init.ReturnType != typeof(BehaveResult)) { init = null; }
                short_init = init != null;
            }
            if (tick == null)
            {
                tick = type.GetMethod("TickDoSkillAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (tick != null && tick.ReturnType != typeof(BehaveResult)) { tick = null; }
                short_tick = tick != null;
            }
            if (reset == null)
            {
                reset = type.GetMethod("ResetDoSkillAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (reset != null && reset.ReturnType != typeof(void)) { reset = null; }
                short_reset = reset != null;
            }
            // Property fallback: a public instance property named DoSkillAction of type
            // BehaveResult with no index parameters. It is used for tick or reset only when both
            // method forms failed for that role.
            prop = type.GetProperty("DoSkillAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, typeof(BehaveResult), new Type[0], null);
            if (prop != null)
            {
                if (tick == null)
                {
                    // GetGetMethod returns only a public getter; if the property has none, tick
                    // stays null with prop_tick set, and nothing is stored for the tick role.
                    tick = prop.GetGetMethod();
                    prop_tick = true;
                }
                if (reset == null)
                {
                    // Likewise a property without a public setter leaves reset null and unstored;
                    // a get-only DoSkillAction property, for example, yields a tick forward but no
                    // reset forward.
                    reset = prop.GetSetMethod();
                    prop_reset = true;
                }
            }
            // Init has no property form, so it is bound as short or full only.
            if (init != null)
            {
                if (short_init)
                {
                    // Delegate.CreateDelegate binds the method to target as an instance delegate;
                    // the delegate type has to match the method's signature for the call to
                    // succeed.
                    SetInitForward(4, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, init));
                }
                else
                {
                    SetInitForward(4, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, init));
                }
            }
            if (tick != null)
            {
                // prop_tick is checked before short_tick, and the two cannot both be true because
                // the property is used only when the short lookup left tick null.
                if (prop_tick)
                {
                    SetTickForward(4, (TickForwardProperty)Delegate.CreateDelegate(typeof(TickForwardProperty), target, tick));
                }
                else if (short_tick)
                {
                    SetTickForward(4, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, tick));
                }
                else
                {
                    SetTickForward(4, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, tick));
                }
            }
            if (reset != null)
            {
                if (prop_reset)
                {
                    // This setter delegate later receives BehaveResult.Success from ResetAgent.
                    SetResetForward(4, (ResetForwardProperty)Delegate.CreateDelegate(typeof(ResetForwardProperty), target, reset));
                }
                else if (short_reset)
                {
                    SetResetForward(4, (ResetForwardShort)Delegate.CreateDelegate(typeof(ResetForwardShort), target, reset));
                }
                else
                {
                    SetResetForward(4, (ResetForward)Delegate.CreateDelegate(typeof(ResetForward), target, reset));
                }
            }
            // Actions.DoIdle [9]
            short_init = false;
            // Flags from the DoSkill block have to be cleared here; a short or property flag left
            // true would make the code below pick the wrong delegate type for DoIdle.
            short_tick = false;
            short_reset = false;
            prop_tick = false;
            prop_reset = false;
            init = type.GetMethod("InitDoIdleAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (init != null && init.ReturnType != typeof(BehaveResult)) { init = null; }
            tick = type.GetMethod("TickDoIdleAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (tick != null && tick.ReturnType != typeof(BehaveResult)) { tick = null; }
            reset = type.GetMethod("ResetDoIdleAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (reset != null && reset.ReturnType != typeof(void)) { reset = null; }
            if (init == null)
            {
                init = type.GetMethod("InitDoIdleAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (init != null && init.ReturnType != typeof(BehaveResult)) { init = null; }
                short_init = init != null;
            }
            if (tick == null)
            {
                tick = type.GetMethod("TickDoIdleAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (tick != null && tick.ReturnType != typeof(BehaveResult)) { tick = null; }
                short_tick = tick != null;
            }
            if (reset == null)
            {
                reset = type.GetMethod("ResetDoIdleAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (reset != null && reset.ReturnType != typeof(void)) { reset = null; }
                short_reset = reset != null;
            }
            // Same name pattern for id 9: InitDoIdleAction, TickDoIdleAction, ResetDoIdleAction
            // and a DoIdleAction property.
            prop = type.GetProperty("DoIdleAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, typeof(BehaveResult), new Type[0], null);
            if (prop != null)
            {
                if (tick == null)
                {
                    tick = prop.GetGetMethod();
                    prop_tick = true;
                }
                if (reset == null)
                {
                    reset = prop.GetSetMethod();
                    prop_reset = true;
                }
            }
            if (init != null)
            {
                if (short_init)
                {
                    SetInitForward(9, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, init));
                }
                else
                {
                    SetInitForward(9, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, init));
                }
            }
            if (tick != null)
            {
                if (prop_tick)
                {
                    SetTickForward(9, (TickForwardProperty)Delegate.CreateDelegate(typeof(TickForwardProperty), target, tick));
                }
                else if (short_tick)
                {
                    SetTickForward(9, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, tick));
                }
                else
                {
                    SetTickForward(9, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, tick));
                }
            }
            if (reset != null)
            {
                if (prop_reset)
                {
                    SetResetForward(9, (ResetForwardProperty)Delegate.CreateDelegate(typeof(ResetForwardProperty), target, reset));
                }
                else if (short_reset)
                {
                    SetResetForward(9, (ResetForwardShort)Delegate.CreateDelegate(typeof(ResetForwardShort), target, reset));
                }
                else
                {
                    SetResetForward(9, (ResetForward)Delegate.CreateDelegate(typeof(ResetForward), target, reset));
                }
            }
            // Actions.DoMove [10]
            short_init = false;
            // DoMove block for id 10, with the same lookup order and return-type checks.
            short_tick = false;
            short_reset = false;
            prop_tick = false;
            prop_reset = false;
            init = type.GetMethod("InitDoMoveAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (init != null && init.ReturnType != typeof(BehaveResult)) { init = null; }
            tick = type.GetMethod("TickDoMoveAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (tick != null && tick.ReturnType != typeof(BehaveResult)) { tick = null; }
            reset = type.GetMethod("ResetDoMoveAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (reset != null && reset.ReturnType != typeof(void)) { reset = null; }
            if (init == null)
            {
                init = type.GetMethod("InitDoMoveAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (init != null && init.ReturnType != typeof(BehaveResult)) { init = null; }
                short_init = init != null;
            }
            if (tick == null)
            {
                tick = type.GetMethod("TickDoMoveAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (tick != null && tick.ReturnType != typeof(BehaveResult)) { tick = null; }
                short_tick = tick != null;
            }
            if (reset == null)
            {
                reset = type.GetMethod("ResetDoMoveAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (reset != null && reset.ReturnType != typeof(void)) { reset = null; }
                short_reset = reset != null;
            }
            // A DoMoveAction property stands in only for tick or reset roles left empty by the
            // method lookups.
            prop = type.GetProperty("DoMoveAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, typeof(BehaveResult), new Type[0], null);
            if (prop != null)
            {
                if (tick == null)
                {
                    tick = prop.GetGetMethod();
                    prop_tick = true;
                }
                if (reset == null)
                {
                    reset = prop.GetSetMethod();
                    prop_reset = true;
                }
            }
            if (init != null)
            {
                if (short_init)
                {
                    SetInitForward(10, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, init));
                }
                else
                {
                    SetInitForward(10, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, init));
                }
            }
            if (tick != null)
            {
                if (prop_tick)
                {
                    SetTickForward(10, (TickForwardProperty)Delegate.CreateDelegate(typeof(TickForwardProperty), target, tick));
                }
                else if (short_tick)
                {
                    SetTickForward(10, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, tick));
                }
                else
                {
                    SetTickForward(10, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, tick));
                }
            }
            if (reset != null)
            {
                if (prop_reset)
                {
                    SetResetForward(10, (ResetForwardProperty)Delegate.CreateDelegate(typeof(ResetForwardProperty), target, reset));
                }
                else if (short_reset)
                {
                    SetResetForward(10, (ResetForwardShort)Delegate.CreateDelegate(typeof(ResetForwardShort), target, reset));
                }
                else
                {
                    SetResetForward(10, (ResetForward)Delegate.CreateDelegate(typeof(ResetForward), target, reset));
                }
            }
            // Actions.DoCloseEnemy [11]
            short_init = false;
            // DoCloseEnemy block for id 11.
            short_tick = false;
            short_reset = false;
            prop_tick = false;
            prop_reset = false;
            init = type.GetMethod("InitDoCloseEnemyAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (init != null && init.ReturnType != typeof(BehaveResult)) { init = null; }
            tick = type.GetMethod("TickDoCloseEnemyAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (tick != null && tick.ReturnType != typeof(BehaveResult)) { tick = null; }
            reset = type.GetMethod("ResetDoCloseEnemyAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (reset != null && reset.ReturnType != typeof(void)) { reset = null; }
            if (init == null)
            {
                init = type.GetMethod("InitDoCloseEnemyAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (init != null && init.ReturnType != typeof(BehaveResult)) { init = null; }
                short_init = init != null;
            }
            if (tick == null)
            {
                tick = type.GetMethod("TickDoCloseEnemyAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (tick != null && tick.ReturnType != typeof(BehaveResult)) { tick = null; }
                short_tick = tick != null;
            }
            if (reset == null)
            {
                reset = type.GetMethod("ResetDoCloseEnemyAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (reset != null && reset.ReturnType != typeof(void)) { reset = null; }
                short_reset = reset != null;
            }
            prop = type.GetProperty("DoCloseEnemyAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, typeof(BehaveResult), new Type[0], null);
            if (prop != null)
            {
                if (tick == null)
                {
                    tick = prop.GetGetMethod();
                    prop_tick = true;
                }
                if (reset == null)
                {
                    reset = prop.GetSetMethod();
                    prop_reset = true;
                }
            }
            if (init != null)
            {
                if (short_init)
                {
                    SetInitForward(11, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, init));
                }
                else
                {
                    SetInitForward(11, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, init));
                }
            }
            if (tick != null)
            {
                if (prop_tick)
                {
                    SetTickForward(11, (TickForwardProperty)Delegate.CreateDelegate(typeof(TickForwardProperty), target, tick));
                }
                else if (short_tick)
                {
                    SetTickForward(11, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, tick));
                }
                else
                {
                    SetTickForward(11, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, tick));
                }
            }
            if (reset != null)
            {
                if (prop_reset)
                {
                    SetResetForward(11, (ResetForwardProperty)Delegate.CreateDelegate(typeof(ResetForwardProperty), target, reset));
                }
                else if (short_reset)
                {
                    SetResetForward(11, (ResetForwardShort)Delegate.CreateDelegate(typeof(ResetForwardShort), target, reset));
                }
                else
                {
                    SetResetForward(11, (ResetForward)Delegate.CreateDelegate(typeof(ResetForward), target, reset));
                }
            }
            // Actions.DoAnimation [12]
            short_init = false;
            // DoAnimation block for id 12, the last of the action handlers.
            short_tick = false;
            short_reset = false;
            prop_tick = false;
            prop_reset = false;
            init = type.GetMethod("InitDoAnimationAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (init != null && init.ReturnType != typeof(BehaveResult)) { init = null; }
            tick = type.GetMethod("TickDoAnimationAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (tick != null && tick.ReturnType != typeof(BehaveResult)) { tick = null; }
            reset = type.GetMethod("ResetDoAnimationAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (reset != null && reset.ReturnType != typeof(void)) { reset = null; }
            if (init == null)
            {
                init = type.GetMethod("InitDoAnimationAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (init != null && init.ReturnType != typeof(BehaveResult)) { init = null; }
                short_init = init != null;
            }
            if (tick == null)
            {
                tick = type.GetMethod("TickDoAnimationAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (tick != null && tick.ReturnType != typeof(BehaveResult)) { tick = null; }
                short_tick = tick != null;
            }
            if (reset == null)
            {
                reset = type.GetMethod("ResetDoAnimationAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (reset != null && reset.ReturnType != typeof(void)) { reset = null; }
                short_reset = reset != null;
            }
            prop = type.GetProperty("DoAnimationAction", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, typeof(BehaveResult), new Type[0], null);
            if (prop != null)
            {
                if (tick == null)
                {
                    tick = prop.GetGetMethod();
                    prop_tick = true;
                }
                if (reset == null)
                {
                    reset = prop.GetSetMethod();
                    prop_reset = true;
                }
            }
            if (init != null)
            {
                if (short_init)
                {
                    SetInitForward(12, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, init));
                }
                else
                {
                    SetInitForward(12, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, init));
                }
            }
            if (tick != null)
            {
                if (prop_tick)
                {
                    SetTickForward(12, (TickForwardProperty)Delegate.CreateDelegate(typeof(TickForwardProperty), target, tick));
                }
                else if (short_tick)
                {
                    SetTickForward(12, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, tick));
                }
                else
                {
                    SetTickForward(12, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, tick));
                }
            }
            if (reset != null)
            {
                if (prop_reset)
                {
                    SetResetForward(12, (ResetForwardProperty)Delegate.CreateDelegate(typeof(ResetForwardProperty), target, reset));
                }
                else if (short_reset)
                {
                    SetResetForward(12, (ResetForwardShort)Delegate.CreateDelegate(typeof(ResetForwardShort), target, reset));
                }
                else
                {
                    SetResetForward(12, (ResetForward)Delegate.CreateDelegate(typeof(ResetForward), target, reset));
                }
            }
            // Decorators.DeIdle [18]
            short_init = false;
            // Decorator blocks start here: names end in Decorator rather than Action, for example
            // InitDeIdleDecorator and a DeIdleDecorator property, and the results are stored under
            // id 18.
            short_tick = false;
            short_reset = false;
            prop_tick = false;
            prop_reset = false;
            init = type.GetMethod("InitDeIdleDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (init != null && init.ReturnType != typeof(BehaveResult)) { init = null; }
            tick = type.GetMethod("TickDeIdleDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (tick != null && tick.ReturnType != typeof(BehaveResult)) { tick = null; }
            reset = type.GetMethod("ResetDeIdleDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (reset != null && reset.ReturnType != typeof(void)) { reset = null; }
            if (init == null)
            {
                init = type.GetMethod("InitDeIdleDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (init != null && init.ReturnType != typeof(BehaveResult)) { init = null; }
                short_init = init != null;
            }
            if (tick == null)
            {
                tick = type.GetMethod("TickDeIdleDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (tick != null && tick.ReturnType != typeof(BehaveResult)) { tick = null; }
                short_tick = tick != null;
            }
            if (reset == null)
            {
                reset = type.GetMethod("ResetDeIdleDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (reset != null && reset.ReturnType != typeof(void)) { reset = null; }
                short_reset = reset != null;
            }
            prop = type.GetProperty("DeIdleDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, typeof(BehaveResult), new Type[0], null);
            if (prop != null)
            {
                if (tick == null)
                {
                    tick = prop.GetGetMethod();
                    prop_tick = true;
                }
                if (reset == null)
                {
                    reset = prop.GetSetMethod();
                    prop_reset = true;
                }
            }
            if (init != null)
            {
                if (short_init)
                {
                    SetInitForward(18, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, init));
                }
                else
                {
                    SetInitForward(18, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, init));
                }
            }
            if (tick != null)
            {
                if (prop_tick)
                {
                    SetTickForward(18, (TickForwardProperty)Delegate.CreateDelegate(typeof(TickForwardProperty), target, tick));
                }
                else if (short_tick)
                {
                    SetTickForward(18, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, tick));
                }
                else
                {
                    SetTickForward(18, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, tick));
                }
            }
            if (reset != null)
            {
                if (prop_reset)
                {
                    SetResetForward(18, (ResetForwardProperty)Delegate.CreateDelegate(typeof(ResetForwardProperty), target, reset));
                }
                else if (short_reset)
                {
                    SetResetForward(18, (ResetForwardShort)Delegate.CreateDelegate(typeof(ResetForwardShort), target, reset));
                }
                else
                {
                    SetResetForward(18, (ResetForward)Delegate.CreateDelegate(typeof(ResetForward), target, reset));
                }
            }
            // Decorators.DeMove [19]
            short_init = false;
            // DeMove decorator block for id 19.
            short_tick = false;
            short_reset = false;
            prop_tick = false;
            prop_reset = false;
            init = type.GetMethod("InitDeMoveDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (init != null && init.ReturnType != typeof(BehaveResult)) { init = null; }
            tick = type.GetMethod("TickDeMoveDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (tick != null && tick.ReturnType != typeof(BehaveResult)) { tick = null; }
            reset = type.GetMethod("ResetDeMoveDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (reset != null && reset.ReturnType != typeof(void)) { reset = null; }
            if (init == null)
            {
                init = type.GetMethod("InitDeMoveDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (init != null && init.ReturnType != typeof(BehaveResult)) { init = null; }
                short_init = init != null;
            }
            if (tick == null)
            {
                tick = type.GetMethod("TickDeMoveDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (tick != null && tick.ReturnType != typeof(BehaveResult)) { tick = null; }
                short_tick = tick != null;
            }
            if (reset == null)
            {
                reset = type.GetMethod("ResetDeMoveDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (reset != null && reset.ReturnType != typeof(void)) { reset = null; }
                short_reset = reset != null;
            }
            prop = type.GetProperty("DeMoveDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, typeof(BehaveResult), new Type[0], null);
            if (prop != null)
            {
                if (tick == null)
                {
                    tick = prop.GetGetMethod();
                    prop_tick = true;
                }
                if (reset == null)
                {
                    reset = prop.GetSetMethod();
                    prop_reset = true;
                }
            }
            if (init != null)
            {
                if (short_init)
                {
                    SetInitForward(19, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, init));
                }
                else
                {
                    SetInitForward(19, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, init));
                }
            }
            if (tick != null)
            {
                if (prop_tick)
                {
                    SetTickForward(19, (TickForwardProperty)Delegate.CreateDelegate(typeof(TickForwardProperty), target, tick));
                }
                else if (short_tick)
                {
                    SetTickForward(19, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, tick));
                }
                else
                {
                    SetTickForward(19, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, tick));
                }
            }
            if (reset != null)
            {
                if (prop_reset)
                {
                    SetResetForward(19, (ResetForwardProperty)Delegate.CreateDelegate(typeof(ResetForwardProperty), target, reset));
                }
                else if (short_reset)
                {
                    SetResetForward(19, (ResetForwardShort)Delegate.CreateDelegate(typeof(ResetForwardShort), target, reset));
                }
                else
                {
                    SetResetForward(19, (ResetForward)Delegate.CreateDelegate(typeof(ResetForward), target, reset));
                }
            }
            // Decorators.DeAnimation [20]
            short_init = false;
            // DeAnimation decorator block for id 20, the last block.
            short_tick = false;
            short_reset = false;
            prop_tick = false;
            prop_reset = false;
            init = type.GetMethod("InitDeAnimationDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (init != null && init.ReturnType != typeof(BehaveResult)) { init = null; }
            tick = type.GetMethod("TickDeAnimationDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (tick != null && tick.ReturnType != typeof(BehaveResult)) { tick = null; }
            reset = type.GetMethod("ResetDeAnimationDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
            if (reset != null && reset.ReturnType != typeof(void)) { reset = null; }
            if (init == null)
            {
                init = type.GetMethod("InitDeAnimationDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (init != null && init.ReturnType != typeof(BehaveResult)) { init = null; }
                short_init = init != null;
            }
            if (tick == null)
            {
                tick = type.GetMethod("TickDeAnimationDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (tick != null && tick.ReturnType != typeof(BehaveResult)) { tick = null; }
                short_tick = tick != null;
            }
            if (reset == null)
            {
                reset = type.GetMethod("ResetDeAnimationDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, new Type[] { typeof(Tree) }, null);
                if (reset != null && reset.ReturnType != typeof(void)) { reset = null; }
                short_reset = reset != null;
            }
            prop = type.GetProperty("DeAnimationDecorator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, typeof(BehaveResult), new Type[0], null);
            if (prop != null)
            {
                if (tick == null)
                {
                    tick = prop.GetGetMethod();
                    prop_tick = true;
                }
                if (reset == null)
                {
                    reset = prop.GetSetMethod();
                    prop_reset = true;
                }
            }
            if (init != null)
            {
                if (short_init)
                {
                    SetInitForward(20, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, init));
                }
                else
                {
                    SetInitForward(20, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, init));
                }
            }
            if (tick != null)
            {
                if (prop_tick)
                {
                    SetTickForward(20, (TickForwardProperty)Delegate.CreateDelegate(typeof(TickForwardProperty), target, tick));
                }
                else if (short_tick)
                {
                    SetTickForward(20, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, tick));
                }
                else
                {
                    SetTickForward(20, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, tick));
                }
            }
            if (reset != null)
            {
                if (prop_reset)
                {
                    SetResetForward(20, (ResetForwardProperty)Delegate.CreateDelegate(typeof(ResetForwardProperty), target, reset));
                }
                else if (short_reset)
                {
                    SetResetForward(20, (ResetForwardShort)Delegate.CreateDelegate(typeof(ResetForwardShort), target, reset));
                }
                else
                {
                    SetResetForward(20, (ResetForward)Delegate.CreateDelegate(typeof(ResetForward), target, reset));
                }
            }
        }
    }
    /// <summary>
    /// Nulls all 64 delegate slots, eight per handler id. Afterwards every TickAgent and ResetAgent
    /// call falls back to the agent's own Tick and Reset until forwards are set again.
    /// </summary>
    public override void ResetForwards()
    {
        AIFDoSkill = null;
        AIFSDoSkill = null;
        ATFDoSkill = null;
        ATFSDoSkill = null;
        ATFPDoSkill = null;
        ARFDoSkill = null;
        ARFSDoSkill = null;
        ARFPDoSkill = null;
        AIFDoIdle = null;
        AIFSDoIdle = null;
        ATFDoIdle = null;
        ATFSDoIdle = null;
        ATFPDoIdle = null;
        ARFDoIdle = null;
        ARFSDoIdle = null;
        ARFPDoIdle = null;
        AIFDoMove = null;
        AIFSDoMove = null;
        ATFDoMove = null;
        ATFSDoMove = null;
        ATFPDoMove = null;
        ARFDoMove = null;
        ARFSDoMove = null;
        ARFPDoMove = null;
        AIFDoCloseEnemy = null;
        AIFSDoCloseEnemy = null;
        ATFDoCloseEnemy = null;
        ATFSDoCloseEnemy = null;
        ATFPDoCloseEnemy = null;
        ARFDoCloseEnemy = null;
        ARFSDoCloseEnemy = null;
        ARFPDoCloseEnemy = null;
        AIFDoAnimation = null;
        AIFSDoAnimation = null;
        ATFDoAnimation = null;
        ATFSDoAnimation = null;
        ATFPDoAnimation = null;
        ARFDoAnimation = null;
        ARFSDoAnimation = null;
        ARFPDoAnimation = null;
        DIFDeIdle = null;
        DIFSDeIdle = null;
        DTFDeIdle = null;
        DTFSDeIdle = null;
        DTFPDeIdle = null;
        DRFDeIdle = null;
        DRFSDeIdle = null;
        DRFPDeIdle = null;
        DIFDeMove = null;
        DIFSDeMove = null;
        DTFDeMove = null;
        DTFSDeMove = null;
        DTFPDeMove = null;
        DRFDeMove = null;
        DRFSDeMove = null;
        DRFPDeMove = null;
        DIFDeAnimation = null;
        DIFSDeAnimation = null;
        DTFDeAnimation = null;
        DTFSDeAnimation = null;
        DTFPDeAnimation = null;
        DRFDeAnimation = null;
        DRFSDeAnimation = null;
        DRFPDeAnimation = null;
    }
    #endregion

    #region Behave/Generated
    // C1 T0  "TaskNPCCollect"
    private int idx0;
    /// <summary>
    /// Root state: idx0 is the branch the root is on (0 to 3), and rst0 marks that the root was
    /// ticked since its last reset.
    /// </summary>
    private bool rst0;

    /// <summary>
    /// Per-node pairs: rstN is set when node N is ticked and cleared by ResetN, so a reset calls
    /// ResetAgent only for handlers actually ticked; initN starts true so the first TickAgent call
    /// for that node is an init call.
    /// </summary>
    private bool rst1;
    private bool init1 = true;

    private bool rst2;
    private bool init2 = true;
    private bool rst3;
    private bool init3 = true;

    private bool rst4;
    private bool init4 = true;
    private bool rst5;
    private bool init5 = true;

    /// <summary>
    /// Sequence state for node 6: idx6 selects DoCloseEnemy (0) or DoSkill (1).
    /// </summary>
    private int idx6;
    private bool rst6;
    private bool rst7;
    private bool init7 = true;

    private bool rst8;
    private bool init8 = true;
    private bool rst9;
    private bool init9 = true;

    /// <summary>
    /// Root node: tries its four branches in order (DeIdle-guarded idle, DeMove-guarded move, the
    /// close-enemy-then-skill sequence, DeAnimation-guarded animation) and stops at the first that
    /// succeeds. A failing branch moves idx0 on but returns Running, so the next branch is ticked
    /// on the next Tick, not in this one. Example: branch 0 fails, so idx0 becomes 1 and Running is
    /// returned; on the next Tick branch 1 succeeds, so Reset0 runs and Success is returned.
    /// </summary>
    private BehaveResult Tick0(IAgent agent, Tree sender, object data)
    {
        // Setting rst0 first means Reset0 does its work even if this tick ends in Success or
        // Failure right away.
        rst0 = true;
        // Component 0 is the root; each TickN passes its own N.
        SetActiveComponent(0);
        BehaveResult res;
        // idx0 stays within 0 to 3 here because reaching 4 resets it; any other value resets the
        // root and returns Failure.
        switch (idx0)
        {
            case 0:
                res = Tick1(agent, sender, data);
                break;
            case 1:
                res = Tick3(agent, sender, data);
                break;
            case 2:
                res = Tick6(agent, sender, data);
                break;
            case 3:
                res = Tick8(agent, sender, data);
                break;
            default:
                Reset0(agent, sender, data); return BehaveResult.Failure;
        }
        switch (res)
        {
            case BehaveResult.Failure:
                // With four branches, the fourth failure (idx0 reaching 4) ends the root with
                // Failure and resets it.
                if (++idx0 >= 4)
                {
                    Reset0(agent, sender, data);
                    return BehaveResult.Failure;
                }
                else
                {
                    return BehaveResult.Running;
                }
            // A branch success ends the whole run; the remaining branches are not tried.
            case BehaveResult.Success:
                Reset0(agent, sender, data);
                return BehaveResult.Success;
            // Running keeps idx0, so the same branch is resumed on the next Tick.
            default:
                return BehaveResult.Running;
        }
    }
    /// <summary>
    /// Resets all four branches; each child Reset returns at once if that child was not ticked
    /// since its last reset. The rst0 guard makes a second Reset0 without a tick in between do
    /// nothing.
    /// </summary>
    private void Reset0(IAgent agent, Tree sender, object data)
    {
        if (!rst0) { return; }
        idx0 = 0;
        Reset1(agent, sender, data);
        Reset3(agent, sender, data);
        Reset6(agent, sender, data);
        Reset8(agent, sender, data);
        rst0 = false;
    }
    // Decorators.DeIdle [C1 T0  "TaskNPCCollect"][18]
    private BehaveResult Tick1(IAgent agent, Tree sender, object data)
    {
        // Decorator node for id 18 guarding DoIdle (node 2). Decorator Success: the child is
        // ticked and its result passed up. Decorator Failure: the branch reports Success and is
        // reset without ticking the child. Any other decorator result, such as Running: the child
        // is ticked anyway, and if the child finishes it is reset to start over while the branch
        // still reports Running.
        rst1 = true;
        SetActiveComponent(1);
        // init1 stays true until the branch returns Running once, so the decorator gets an init
        // call on its first tick and after each reset.
        BehaveResult res = sender.TickAgent(agent, 18, init1, sender, string.Empty, 0f, data);
        // Recorded on sender, which is this tree when it runs on its own.
        sender.LastTickedDecorator = 18;
        switch (res)
        {
            case BehaveResult.Success:
                switch (Tick2(agent, sender, data))
                {
                    case BehaveResult.Success:
                        Reset1(agent, sender, data);
                        return BehaveResult.Success;
                    case BehaveResult.Failure:
                        Reset1(agent, sender, data);
                        return BehaveResult.Failure;
                    default:
                        init1 = false;
                        return BehaveResult.Running;
                }
            case BehaveResult.Failure:
                Reset1(agent, sender, data);
                // Decorator Failure becomes branch Success, which makes the root succeed at once:
                // while id 18 fails, the root does not reach branches 1 to 3.
                return BehaveResult.Success;
            default:
                // While the decorator is Running the child's Success or Failure is not passed up:
                // Reset2 restarts DoIdle and Running is returned, so only a later decorator
                // Success lets the child's result through.
                switch (Tick2(agent, sender, data))
                {
                    case BehaveResult.Success:
                        Reset2(agent, sender, data);
                        break;
                    case BehaveResult.Failure:
                        // Failure takes the Success handling, resetting the child in the same way.
                        goto case BehaveResult.Success;
                }
                // Cleared on every Running return so the decorator's next TickAgent call is not an
                // init call.
                init1 = false;
                return BehaveResult.Running;
        }
    }
    /// <summary>
    /// Sets init1 back, resets the decorator handler through sender.ResetAgent, then resets the
    /// child; the decorator is reset before the child.
    /// </summary>
    private void Reset1(IAgent agent, Tree sender, object data)
    {
        if (!rst1) { return; }
        init1 = true;
        sender.ResetAgent(agent, 18, sender, string.Empty, 0f, data);
        Reset2(agent, sender, data);
        rst1 = false;
    }
    // Actions.DoIdle [C1 T0  "TaskNPCCollect"][9]
    private BehaveResult Tick2(IAgent agent, Tree sender, object data)
    {
        // Action leaf for id 9. init2 becomes false while the handler keeps returning Running and
        // true again once it finishes, so the next call after a finish is an init call; Success
        // and Failure both reset the node and are returned unchanged.
        rst2 = true;
        SetActiveComponent(2);
        BehaveResult res = sender.TickAgent(agent, 9, init2, sender, string.Empty, 0f, data);
        sender.LastTickedAction = 9;
        init2 = res != BehaveResult.Running;
        switch (res)
        {
            case BehaveResult.Success:
                Reset2(agent, sender, data);
                return BehaveResult.Success;
            case BehaveResult.Failure:
                Reset2(agent, sender, data);
                return BehaveResult.Failure;
            default:
                return BehaveResult.Running;
        }
    }
    /// <summary>
    /// Resets only if node 2 was ticked since its last reset; ResetAgent with id 9 then reaches the
    /// DoIdle reset delegate or agent.Reset.
    /// </summary>
    private void Reset2(IAgent agent, Tree sender, object data)
    {
        if (!rst2) { return; }
        init2 = true;
        sender.ResetAgent(agent, 9, sender, string.Empty, 0f, data);
        rst2 = false;
    }
    // Decorators.DeMove [C1 T0  "TaskNPCCollect"][19]
    private BehaveResult Tick3(IAgent agent, Tree sender, object data)
    {
        // Decorator for id 19 guarding DoMove (node 4), with the same rules as node 1: decorator
        // Failure turns into branch Success, and while the decorator runs a finished child is
        // reset and Running returned.
        rst3 = true;
        SetActiveComponent(3);
        BehaveResult res = sender.TickAgent(agent, 19, init3, sender, string.Empty, 0f, data);
        sender.LastTickedDecorator = 19;
        switch (res)
        {
            case BehaveResult.Success:
                switch (Tick4(agent, sender, data))
                {
                    case BehaveResult.Success:
                        Reset3(agent, sender, data);
                        return BehaveResult.Success;
                    case BehaveResult.Failure:
                        Reset3(agent, sender, data);
                        return BehaveResult.Failure;
                    default:
                        init3 = false;
                        return BehaveResult.Running;
                }
            // Reached only after branch 0 failed on an earlier Tick; a DeMove failure here ends
            // the root with Success.
            case BehaveResult.Failure:
                Reset3(agent, sender, data);
                return BehaveResult.Success;
            default:
                switch (Tick4(agent, sender, data))
                {
                    case BehaveResult.Success:
                        Reset4(agent, sender, data);
                        break;
                    case BehaveResult.Failure:
                        goto case BehaveResult.Success;
                }
                init3 = false;
                return BehaveResult.Running;
        }
    }
    /// <summary>
    /// The id 19 decorator is reset first, then DoMove.
    /// </summary>
    private void Reset3(IAgent agent, Tree sender, object data)
    {
        if (!rst3) { return; }
        init3 = true;
        sender.ResetAgent(agent, 19, sender, string.Empty, 0f, data);
        Reset4(agent, sender, data);
        rst3 = false;
    }
    // Actions.DoMove [C1 T0  "TaskNPCCollect"][10]
    private BehaveResult Tick4(IAgent agent, Tree sender, object data)
    {
        // Action leaf for DoMove, id 10, with the same init and reset handling as node 2.
        rst4 = true;
        SetActiveComponent(4);
        BehaveResult res = sender.TickAgent(agent, 10, init4, sender, string.Empty, 0f, data);
        sender.LastTickedAction = 10;
        init4 = res != BehaveResult.Running;
        switch (res)
        {
            case BehaveResult.Success:
                Reset4(agent, sender, data);
                return BehaveResult.Success;
            case BehaveResult.Failure:
                Reset4(agent, sender, data);
                return BehaveResult.Failure;
            default:
                return BehaveResult.Running;
        }
    }
    /// <summary>
    /// ResetAgent with id 10 goes to the DoMove reset delegate or agent.Reset.
    /// </summary>
    private void Reset4(IAgent agent, Tree sender, object data)
    {
        if (!rst4) { return; }
        init4 = true;
        sender.ResetAgent(agent, 10, sender, string.Empty, 0f, data);
        rst4 = false;
    }
    // Actions.DoSkill [C1 T0  "TaskNPCCollect"][4]
    private BehaveResult Tick5(IAgent agent, Tree sender, object data)
    {
        // Action leaf for DoSkill, id 4, the second step of sequence node 6; it is ticked only
        // after DoCloseEnemy succeeded on an earlier Tick.
        rst5 = true;
        SetActiveComponent(5);
        BehaveResult res = sender.TickAgent(agent, 4, init5, sender, string.Empty, 0f, data);
        sender.LastTickedAction = 4;
        init5 = res != BehaveResult.Running;
        switch (res)
        {
            case BehaveResult.Success:
                Reset5(agent, sender, data);
                return BehaveResult.Success;
            case BehaveResult.Failure:
                Reset5(agent, sender, data);
                return BehaveResult.Failure;
            default:
                return BehaveResult.Running;
        }
    }
    /// <summary>
    /// Also called by Reset6, so a failed or finished sequence restarts DoSkill with an init call.
    /// </summary>
    private void Reset5(IAgent agent, Tree sender, object data)
    {
        if (!rst5) { return; }
        init5 = true;
        sender.ResetAgent(agent, 4, sender, string.Empty, 0f, data);
        rst5 = false;
    }
    /// <summary>
    /// Sequence node: DoCloseEnemy then DoSkill. Each success advances idx6 and, until both are
    /// done, returns Running, so DoSkill starts on the Tick after DoCloseEnemy succeeds. Example:
    /// on one Tick DoCloseEnemy succeeds, so idx6 becomes 1 and Running is returned; on the next
    /// Tick DoSkill succeeds, so idx6 becomes 2, Reset6 runs and Success is returned. Any failure
    /// resets the sequence and returns Failure, which moves the root on to branch 3.
    /// </summary>
    private BehaveResult Tick6(IAgent agent, Tree sender, object data)
    {
        rst6 = true;
        SetActiveComponent(6);
        BehaveResult res;
        switch (idx6)
        {
            case 0:
                res = Tick7(agent, sender, data);
                break;
            case 1:
                res = Tick5(agent, sender, data);
                break;
            // idx6 stays in 0 to 1 here because reaching 2 resets it; any other value resets the
            // node and reports Success.
            default:
                Reset6(agent, sender, data); return BehaveResult.Success;
        }
        switch (res)
        {
            case BehaveResult.Success:
                // With two steps, the second success (idx6 reaching 2) completes the sequence.
                if (++idx6 >= 2)
                {
                    Reset6(agent, sender, data);
                    return BehaveResult.Success;
                }
                else
                {
                    return BehaveResult.Running;
                }
            // A failure of either step abandons the sequence; after the reset the next run starts
            // again at DoCloseEnemy.
            case BehaveResult.Failure:
                Reset6(agent, sender, data);
                return BehaveResult.Failure;
            default:
                return BehaveResult.Running;
        }
    }
    /// <summary>
    /// Resets the close-enemy step before the skill step and puts idx6 back to 0.
    /// </summary>
    private void Reset6(IAgent agent, Tree sender, object data)
    {
        if (!rst6) { return; }
        idx6 = 0;
        Reset7(agent, sender, data);
        Reset5(agent, sender, data);
        rst6 = false;
    }
    // Actions.DoCloseEnemy [C1 T0  "TaskNPCCollect"][11]
    private BehaveResult Tick7(IAgent agent, Tree sender, object data)
    {
        // Action leaf for DoCloseEnemy, id 11, the first step of the sequence.
        rst7 = true;
        SetActiveComponent(7);
        BehaveResult res = sender.TickAgent(agent, 11, init7, sender, string.Empty, 0f, data);
        sender.LastTickedAction = 11;
        init7 = res != BehaveResult.Running;
        switch (res)
        {
            case BehaveResult.Success:
                Reset7(agent, sender, data);
                return BehaveResult.Success;
            case BehaveResult.Failure:
                Reset7(agent, sender, data);
                return BehaveResult.Failure;
            default:
                return BehaveResult.Running;
        }
    }
    /// <summary>
    /// ResetAgent with id 11 reaches the DoCloseEnemy reset delegate or agent.Reset.
    /// </summary>
    private void Reset7(IAgent agent, Tree sender, object data)
    {
        if (!rst7) { return; }
        init7 = true;
        sender.ResetAgent(agent, 11, sender, string.Empty, 0f, data);
        rst7 = false;
    }
    // Decorators.DeAnimation [C1 T0  "TaskNPCCollect"][20]
    private BehaveResult Tick8(IAgent agent, Tree sender, object data)
    {
        // Decorator for id 20 guarding DoAnimation (node 9), the last branch. A DeAnimation
        // failure still yields branch Success, so the root reports Failure only when this branch's
        // action fails under a succeeding decorator.
        rst8 = true;
        SetActiveComponent(8);
        BehaveResult res = sender.TickAgent(agent, 20, init8, sender, string.Empty, 0f, data);
        sender.LastTickedDecorator = 20;
        switch (res)
        {
            case BehaveResult.Success:
                switch (Tick9(agent, sender, data))
                {
                    case BehaveResult.Success:
                        Reset8(agent, sender, data);
                        return BehaveResult.Success;
                    case BehaveResult.Failure:
                        Reset8(agent, sender, data);
                        return BehaveResult.Failure;
                    default:
                        init8 = false;
                        return BehaveResult.Running;
                }
            // Decorator failure here also counts as branch Success and ends the root with Success.
            case BehaveResult.Failure:
                Reset8(agent, sender, data);
                return BehaveResult.Success;
            default:
                switch (Tick9(agent, sender, data))
                {
                    case BehaveResult.Success:
                        Reset9(agent, sender, data);
                        break;
                    case BehaveResult.Failure:
                        goto case BehaveResult.Success;
                }
                init8 = false;
                return BehaveResult.Running;
        }
    }
    /// <summary>
    /// The id 20 decorator is reset first, then DoAnimation.
    /// </summary>
    private void Reset8(IAgent agent, Tree sender, object data)
    {
        if (!rst8) { return; }
        init8 = true;
        sender.ResetAgent(agent, 20, sender, string.Empty, 0f, data);
        Reset9(agent, sender, data);
        rst8 = false;
    }
    // Actions.DoAnimation [C1 T0  "TaskNPCCollect"][12]
    private BehaveResult Tick9(IAgent agent, Tree sender, object data)
    {
        // Action leaf for DoAnimation, id 12, with the same init and reset handling as the other
        // action leaves.
        rst9 = true;
        SetActiveComponent(9);
        BehaveResult res = sender.TickAgent(agent, 12, init9, sender, string.Empty, 0f, data);
        sender.LastTickedAction = 12;
        init9 = res != BehaveResult.Running;
        switch (res)
        {
            case BehaveResult.Success:
                Reset9(agent, sender, data);
                return BehaveResult.Success;
            case BehaveResult.Failure:
                Reset9(agent, sender, data);
                return BehaveResult.Failure;
            default:
                return BehaveResult.Running;
        }
    }
    /// <summary>
    /// ResetAgent with id 12 reaches the DoAnimation reset delegate or agent.Reset.
    /// </summary>
    private void Reset9(IAgent agent, Tree sender, object data)
    {
        if (!rst9) { return; }
        init9 = true;
        sender.ResetAgent(agent, 12, sender, string.Empty, 0f, data);
        rst9 = false;
    }

    #endregion
}
