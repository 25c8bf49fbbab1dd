/*
 * Runs a fixed behaviour tree whose root ticks three branches side by side: a follow action, a
 * talk action, and a fallback over idle, move and wait actions. The root succeeds once any of the
 * three branches stops running. Each numbered TickN/ResetN pair owns one node, and Tick always
 * enters at Tick0. Per-node flags (compN, initN, rstN, idx3) keep progress between calls, so a
 * running node resumes on the next tick. Action nodes call the sender tree's TickAgent and
 * ResetAgent with a fixed action ID, which route to delegates bound through the Set*Forward
 * methods or ReflectForwards, or otherwise to the sender's active agent.
 */
using Behave.Runtime;


public class BTPlayerOnhookT2 : Tree
{

    /// <summary>
    /// Core.Init runs before Init(agent). When reflectAgent is true, the agent's methods with the
    /// names listed in ReflectForwards are then bound as forwards for all five action IDs.
    /// </summary>
    internal BTPlayerOnhookT2(IAgent agent, bool reflectAgent) {
        // Initialize the library
        Core.Init();
        // Check if anonymous variables has to be reset from last execution
        if (resetRequest) {
        }
        // Initialize the tree
        Init(agent);
        if(reflectAgent)
            ReflectForwards(agent);
    }

    /// <summary>
    /// Reflects the agent's forwards by default.
    /// </summary>
    internal BTPlayerOnhookT2(IAgent agent) : this(agent, true) {}

    /// <summary>
    /// Holds -1 until the first tick. After that SetActiveComponent leaves it at the number of the
    /// last node entered, from 0 to 6.
    /// </summary>
    internal int activeComponent = -1;
    /// <summary>
    /// Holds an action ID only while TickAgent or ResetAgent is dispatching; both put it back to -1
    /// afterwards.
    /// </summary>
    internal int activeID = -1;
    internal string activeStringParameter = string.Empty;
    internal float activeFloatParameter = 0f;
    internal IAgent activeAgent;
    internal object activeData;
    internal Tree activeReferenceTree;
    internal float lastTickTime;
    internal int lastTicked;
    internal bool tickActive;
    /// <summary>
    /// Set by Reset when it arrives while tickActive is true. Tick then performs the deferred reset
    /// after the traversal finishes.
    /// </summary>
    internal bool resetRequest;
    internal bool init;
    internal BLPlayerOnhook.ContextType activeContext = BLPlayerOnhook.ContextType.Unknown;
    internal BLPlayerOnhook.ActionType lastTickedAction = BLPlayerOnhook.ActionType.Unknown;
    internal BLPlayerOnhook.DecoratorType lastTickedDecorator = BLPlayerOnhook.DecoratorType.Unknown;

    /// <summary>
    /// There are three forwards per action. The AIF forward runs only on a tick whose init flag is
    /// true, the ATF forward replaces the agent's own Tick, and the ARF forward replaces the
    /// agent's Reset. Any null forward falls back to the sender's active agent.
    /// </summary>
    TickForward AIFDoFollow;
    TickForward ATFDoFollow;
    ResetForward ARFDoFollow;
    TickForward AIFDoTalk;
    TickForward ATFDoTalk;
    ResetForward ARFDoTalk;
    TickForward AIFDoIdle;
    TickForward ATFDoIdle;
    ResetForward ARFDoIdle;
    TickForward AIFDoMove;
    TickForward ATFDoMove;
    ResetForward ARFDoMove;
    TickForward AIFDoWait;
    TickForward ATFDoWait;
    ResetForward ARFDoWait;

    /// <summary>
    /// Initialize instance.
    /// </summary>
    internal BTPlayerOnhookT2() {
        // Initialize the library
        Core.Init();
    }
    public override System.Type LibraryActions {
        get {return typeof(BLPlayerOnhook.ActionType);}
    }
    public override bool TickActive {get {return tickActive;}}
    public override int ActiveContext {get {return ((int)(activeContext));} set {activeContext = (BLPlayerOnhook.ContextType)value;}}
    public override float Frequency {get{return 2f;}}
    public override int ActiveID {get {return activeID;}}
    public override string ActiveStringParameter {get {return activeStringParameter;}}
    public override float ActiveFloatParameter {get {return activeFloatParameter;}}
    public override IAgent ActiveAgent {get {return activeAgent;}}
    public override object ActiveData {get {return activeData;}}
    public override int LastTicked {get {return lastTicked;}}
    /// <summary>
    /// Writing LastTickedAction also overwrites lastTicked, and so does writing
    /// LastTickedDecorator. LastTicked therefore reports whichever of the two was set most
    /// recently.
    /// </summary>
    public override int LastTickedAction {get {return ((int)(lastTickedAction));} set {lastTickedAction = (BLPlayerOnhook.ActionType)value; lastTicked = ((int)(lastTickedAction));}}
    public override int LastTickedDecorator {get {return ((int)(lastTickedDecorator));} set {lastTickedDecorator = (BLPlayerOnhook.DecoratorType)value; lastTicked = ((int)(lastTickedDecorator));}}
    public override float LastTickTime {get {return lastTickTime;}}
    public override string Name {get {return "NPCTownCollect/Start";}}
    public override string ToString() {return Name;}
    public override int ActiveComponent {get {return activeComponent;}}
    public override bool TickInit {get {return init;}}
    public override Tree ActiveReferenceTree {get {return activeReferenceTree;}}
    public override int DataSize{get{return 65;}}
    public override bool DebugAvailable {get {return false;}}
    public override byte[] AssetData {get {return null;}}
    public override bool Plugged {get {return true;} set {}}

    /// <summary>
    /// Set the active component.
    /// </summary>
    /// <param name="id">Component ID to be activated</param>
    internal void SetActiveComponent(int id) {
        // Nothing in this class gives activeReferenceTree any value other than null, so every node
        // entry clears it.
        activeComponent = id;
        int d = id;
        activeReferenceTree = null;
    }
    /// <summary>
    /// Tick the tree agent.
    /// </summary>
    /// <returns>Execution result state.</returns>
    /// <param name="agent">The communication light instance</param>
    /// <param name="sender">The behaviour tree link</param>
    public override BehaveResult Tick(IAgent agent, Tree sender, object data) {
        // tickActive marks the span in which a Reset must be deferred. The agent and data are
        // exposed only for the length of Tick0 and are cleared afterwards.
        tickActive = true;
        activeAgent = agent;
        activeData = data;
        lastTickTime = Resources.Time;
        BehaveResult val_ret = Tick0(sender);
        activeData = null;
        activeAgent = null;
        tickActive = false;
        // A reset requested during Tick0 is applied here, after tickActive is false again, so
        // Reset0 never runs in the middle of a traversal.
        if(resetRequest)
            Reset(agent, sender, data);
        return val_ret;
    }
    /// <summary>
    /// Reset the tree agent.
    /// </summary>
    /// <param name="agent">The communication light instance.</param>
    /// <param name="sender">The behaviour tree link.</param>
    public override void Reset(IAgent agent, Tree sender, object data) {
        // If this is called from inside a tick, it only records the request and returns; Tick
        // carries it out once the traversal ends.
        if(tickActive) {
            resetRequest = true;
            return;
        }
        resetRequest = false;
        activeAgent = agent;
        activeData = data;
        // Reset0 does nothing when rst0 is false, that is, when the root has not been ticked since
        // its last reset.
        Reset0(sender);
        activeData = null;
        activeAgent = null;
        // Clears the last action, decorator and context so they read Unknown until the next tick.
        lastTickedAction = BLPlayerOnhook.ActionType.Unknown;
        lastTickedDecorator = BLPlayerOnhook.DecoratorType.Unknown;
        activeContext = BLPlayerOnhook.ContextType.Unknown;
    }

    /// <summary>
    /// Invoke an agent node callback for initialization.
    /// </summary>
    /// <returns>The execution result.</returns>
    /// <param name="id">The node ID.</param>
    /// <param name="sender">The tree link.</param>
    public override BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter) {
        // Example for id 8 with init true. AIFDoFollow runs first, and if it returns Failure the
        // method returns Failure without ticking. Otherwise ATFDoFollow's result is returned if
        // that forward is set, and if not, sender.ActiveAgent.Tick's result is returned. A
        // non-Failure result from the init forward is discarded.
        BehaveResult val = BehaveResult.Success;
        activeID = id;
        this.init = init;
        activeStringParameter = stringParameter;
        activeFloatParameter = floatParameter;
        int d = id;
        // IDs 8, 16, 10, 11 and 17 are the follow, talk, idle, move and wait actions. The
        // Set*Forward methods, ReflectForwards and the Tick1–Tick6 nodes use the same mapping.
        switch(d) {
            case 8:
            {
                 
                if(init && AIFDoFollow != null) {
                    if(AIFDoFollow(sender) == BehaveResult.Failure) {
                        val = BehaveResult.Failure;
                        break;
                    } 
                } 
                if(ATFDoFollow != null) {
                    val = ATFDoFollow(sender);
                    break;
                } 
                val = sender.ActiveAgent.Tick(sender);
                break;
            }
            case 16:
            {
                 
                if(init && AIFDoTalk != null) {
                    if(AIFDoTalk(sender) == BehaveResult.Failure) {
                        val = BehaveResult.Failure;
                        break;
                    } 
                } 
                if(ATFDoTalk != null) {
                    val = ATFDoTalk(sender);
                    break;
                } 
                val = sender.ActiveAgent.Tick(sender);
                break;
            }
            case 10:
            {
                 
                if(init && AIFDoIdle != null) {
                    if(AIFDoIdle(sender) == BehaveResult.Failure) {
                        val = BehaveResult.Failure;
                        break;
                    } 
                } 
                if(ATFDoIdle != null) {
                    val = ATFDoIdle(sender);
                    break;
                } 
                val = sender.ActiveAgent.Tick(sender);
                break;
            }
            case 11:
            {
                 
                if(init && AIFDoMove != null) {
                    if(AIFDoMove(sender) == BehaveResult.Failure) {
                        val = BehaveResult.Failure;
                        break;
                    } 
                } 
                if(ATFDoMove != null) {
                    val = ATFDoMove(sender);
                    break;
                } 
                val = sender.ActiveAgent.Tick(sender);
                break;
            }
            case 17:
            {
                 
                if(init && AIFDoWait != null) {
                    if(AIFDoWait(sender) == BehaveResult.Failure) {
                        val = BehaveResult.Failure;
                        break;
                    } 
                } 
                if(ATFDoWait != null) {
                    val = ATFDoWait(sender);
                    break;
                } 
                val = sender.ActiveAgent.Tick(sender);
                break;
            }
            // Any other ID is logged and treated as Failure, so the calling node resets itself.
            default:
                Resources.LogError("Tree evaluation error: Invalid ID: " + id);
                val = BehaveResult.Failure;
                break;
        }
        // The ID and parameters are cleared after dispatch, so callbacks can read them only while
        // they run.
        activeID = -1;
        activeStringParameter = string.Empty;
        activeFloatParameter = 0f;
        return val;
    }

    /// <summary>
    /// Invoke an agent node callback for removal.
    /// </summary>
    /// <param name="id">The node ID.</param>
    /// <param name="sender">The tree link.</param>
    public override void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter) {
        // When a reset forward exists for the ID, it replaces the agent's Reset, and the method
        // returns right after clearing activeID. When there is no forward, or the ID is not one of
        // the five (there is no default case), the switch falls through to
        // sender.ActiveAgent.Reset.
        activeID = id;
        activeStringParameter = stringParameter;
        activeFloatParameter = floatParameter;
        int d = id;
        switch(d) {
            case 8:
            {
                if(ARFDoFollow != null) {
                    ARFDoFollow(sender);
                    activeID = -1;
                    return;
                } 
                break;
            }
            case 16:
            {
                if(ARFDoTalk != null) {
                    ARFDoTalk(sender);
                    activeID = -1;
                    return;
                } 
                break;
            }
            case 10:
            {
                if(ARFDoIdle != null) {
                    ARFDoIdle(sender);
                    activeID = -1;
                    return;
                } 
                break;
            }
            case 11:
            {
                if(ARFDoMove != null) {
                    ARFDoMove(sender);
                    activeID = -1;
                    return;
                } 
                break;
            }
            case 17:
            {
                if(ARFDoWait != null) {
                    ARFDoWait(sender);
                    activeID = -1;
                    return;
                } 
                break;
            }
        }
        // Reached for every ID without a bound reset forward, including IDs this tree does not
        // use.
        sender.ActiveAgent.Reset(sender);
        activeID = -1;
        activeStringParameter = string.Empty;
        activeFloatParameter = 0f;
    }

    /// <summary>
    /// Returns false and changes nothing for an ID outside the five actions. Passing null for a
    /// valid ID removes that forward, so TickAgent falls back to the agent's Tick.
    /// </summary>
    public override bool SetInitForward(int id, TickForward init) {
        int d = id;
        switch(d) {
            case 8: AIFDoFollow = init; break;
            case 16: AIFDoTalk = init; break;
            case 10: AIFDoIdle = init; break;
            case 11: AIFDoMove = init; break;
            case 17: AIFDoWait = init; break;
            default: return false;
        }
        return true;
    }

    /// <summary>
    /// Same ID mapping as SetInitForward; this one binds the forward that replaces the agent's
    /// Tick.
    /// </summary>
    public override bool SetTickForward(int id, TickForward tick) {
        int d = id;
        switch(d) {
            case 8: ATFDoFollow = tick; break;
            case 16: ATFDoTalk = tick; break;
            case 10: ATFDoIdle = tick; break;
            case 11: ATFDoMove = tick; break;
            case 17: ATFDoWait = tick; break;
            default: return false;
        }
        return true;
    }

    /// <summary>
    /// Same ID mapping; this one binds the forward that ResetAgent calls instead of the agent's
    /// Reset.
    /// </summary>
    public override bool SetResetForward(int id, ResetForward reset) {
        int d = id;
        switch(d) {
            case 8: ARFDoFollow = reset; break;
            case 16: ARFDoTalk = reset; break;
            case 10: ARFDoIdle = reset; break;
            case 11: ARFDoMove = reset; break;
            case 17: ARFDoWait = reset; break;
            default: return false;
        }
        return true;
    }

    /// <summary>
    /// Reflects forwards from specified target object or method names.
    /// </summary>
    public override void ReflectForwards(object target) {
        // A null target binds nothing. Otherwise each action ID is paired with a method name for
        // the base-class overload to bind on the target.
        if(target != null) {
            ReflectForwards(target, 8, "DoFollowAction");
            ReflectForwards(target, 16, "DoTalkAction");
            ReflectForwards(target, 10, "DoIdleAction");
            ReflectForwards(target, 11, "DoMoveAction");
            ReflectForwards(target, 17, "DoWaitAction");
        }
    }

    // Resets all forwards by specified target.
    public override void ResetForwards(object target) {
        {
            // All fifteen forward fields, three per action, are passed to Resources.ClearDelegate
            // with the same target.
            Resources.ClearDelegate<TickForward>(ref AIFDoFollow, target);
            Resources.ClearDelegate<TickForward>(ref ATFDoFollow, target);
            Resources.ClearDelegate<ResetForward>(ref ARFDoFollow, target);
        }
        {
            Resources.ClearDelegate<TickForward>(ref AIFDoTalk, target);
            Resources.ClearDelegate<TickForward>(ref ATFDoTalk, target);
            Resources.ClearDelegate<ResetForward>(ref ARFDoTalk, target);
        }
        {
            Resources.ClearDelegate<TickForward>(ref AIFDoIdle, target);
            Resources.ClearDelegate<TickForward>(ref ATFDoIdle, target);
            Resources.ClearDelegate<ResetForward>(ref ARFDoIdle, target);
        }
        {
            Resources.ClearDelegate<TickForward>(ref AIFDoMove, target);
            Resources.ClearDelegate<TickForward>(ref ATFDoMove, target);
            Resources.ClearDelegate<ResetForward>(ref ARFDoMove, target);
        }
        {
            Resources.ClearDelegate<TickForward>(ref AIFDoWait, target);
            Resources.ClearDelegate<TickForward>(ref ATFDoWait, target);
            Resources.ClearDelegate<ResetForward>(ref ARFDoWait, target);
        }
    }

    // Tick composite selector 0
    bool comp0_0 = false;
    /// <summary>
    /// Each comp0 flag latches true once its child returns anything other than Running. A latched
    /// child is not ticked again until Reset0 clears the flags.
    /// </summary>
    bool comp0_1 = false;
    bool comp0_2 = false;
    /// <summary>
    /// True once Tick0 has run since the last Reset0. Reset0 checks it to skip work when nothing is
    /// live.
    /// </summary>
    internal bool rst0 = false;
    /// <summary>
    /// Example: on the first call follow returns Running and talk returns Failure, so comp0_1
    /// becomes true. The root then resets all three children, which ends follow and the fallback
    /// even though they were still running, and returns Success. The children's own results never
    /// change the outcome; only whether one has finished does.
    /// </summary>
    BehaveResult Tick0(Tree sender) {
        rst0 = true;
        SetActiveComponent(0);
        if(!comp0_0)
            comp0_0 = Tick1(sender) != BehaveResult.Running;
        if(!comp0_1)
            comp0_1 = Tick2(sender) != BehaveResult.Running;
        if(!comp0_2)
            comp0_2 = Tick3(sender) != BehaveResult.Running;
        if(comp0_0 || comp0_1 || comp0_2) {
            Reset0(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Each child reset is guarded by the child's own rst flag. So ResetAgent is called only for
    /// action nodes ticked since their last reset.
    /// </summary>
    void Reset0(Tree sender) {
        if(!rst0)
            return;
        comp0_0 = false;
        comp0_1 = false;
        comp0_2 = false;
        Reset1(sender);
        Reset2(sender);
        Reset3(sender);
        rst0 = false;
    }

    // Tick agent 1
    bool init1 = true;
    internal bool rst1 = false;
    /// <summary>
    /// On the first tick of a run, init1 is true, so TickAgent runs the init forward. A Running
    /// result turns init1 off so the next call continues without re-initialising. Success or
    /// Failure resets the node, which restores init1 and calls ResetAgent(8).
    /// </summary>
    BehaveResult Tick1(Tree sender) {
        rst1 = true;
        SetActiveComponent(1);
        BehaveResult res = sender.TickAgent(8, init1, sender, string.Empty, 0f);
        sender.LastTickedAction = 8;
        // Must be updated before the reset below, because Reset1 sets init1 back to true anyway
        // and a later tick has to start a fresh run.
        init1 = res != BehaveResult.Running;
        if(res == BehaveResult.Success) {
            Reset1(sender);
            return BehaveResult.Success;
        }
        if(res == BehaveResult.Failure) {
            Reset1(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Skips the ResetAgent call when the node has not been ticked since its last reset, so an
    /// agent is never reset twice in a row.
    /// </summary>
    void Reset1(Tree sender) {
        if(!rst1)
            return;
        init1 = true;
        sender.ResetAgent(8, sender, string.Empty, 0f);
        rst1 = false;
    }

    // Tick agent 2
    bool init2 = true;
    internal bool rst2 = false;
    /// <summary>
    /// Same pattern as Tick1 for the talk action, ID 16.
    /// </summary>
    BehaveResult Tick2(Tree sender) {
        rst2 = true;
        SetActiveComponent(2);
        BehaveResult res = sender.TickAgent(16, init2, sender, string.Empty, 0f);
        sender.LastTickedAction = 16;
        init2 = res != BehaveResult.Running;
        if(res == BehaveResult.Success) {
            Reset2(sender);
            return BehaveResult.Success;
        }
        if(res == BehaveResult.Failure) {
            Reset2(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    void Reset2(Tree sender) {
        if(!rst2)
            return;
        init2 = true;
        sender.ResetAgent(16, sender, string.Empty, 0f);
        rst2 = false;
    }

    // Tick selector 3
    internal bool rst3 = false;
    int idx3 = 0;
    /// <summary>
    /// A fallback that moves on to the next child only on the next call. Example: idle fails, so
    /// idx3 becomes 1 and Running is returned. Move fails, so idx3 becomes 2. Wait then fails, idx3
    /// reaches 3, the node resets and returns Failure. Any child's Success resets the node and
    /// returns Success at once.
    /// </summary>
    BehaveResult Tick3(Tree sender) {
        rst3 = true;
        SetActiveComponent(3);
        BehaveResult val = BehaveResult.Failure;
        switch(idx3) {
            case 0: val = Tick4(sender); break;
            case 1: val = Tick5(sender); break;
            case 2: val = Tick6(sender); break;
            // Guards an idx3 outside 0–2 by resetting and failing.
            default: {
                Reset3(sender);
                return BehaveResult.Failure;
            }
        }
        if(val == BehaveResult.Failure) {
            // A failed child has already reset itself inside its own Tick method, so only the
            // index moves here.
            if (++idx3 >= 3) {
                Reset3(sender);
                return BehaveResult.Failure;
            }
        } else if(val == BehaveResult.Success) {
            Reset3(sender);
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Setting idx3 to 0 makes the next run start again from idle, and each child is reset if it
    /// was live.
    /// </summary>
    void Reset3(Tree sender) {
        if(!rst3)
            return;
        idx3 = 0;
        Reset4(sender);
        Reset5(sender);
        Reset6(sender);
        rst3 = false;
    }

    // Tick agent 4
    bool init4 = true;
    internal bool rst4 = false;
    /// <summary>
    /// Same pattern as Tick1 for the idle action, ID 10, the first choice of the fallback.
    /// </summary>
    BehaveResult Tick4(Tree sender) {
        rst4 = true;
        SetActiveComponent(4);
        BehaveResult res = sender.TickAgent(10, init4, sender, string.Empty, 0f);
        sender.LastTickedAction = 10;
        init4 = res != BehaveResult.Running;
        if(res == BehaveResult.Success) {
            Reset4(sender);
            return BehaveResult.Success;
        }
        if(res == BehaveResult.Failure) {
            Reset4(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    void Reset4(Tree sender) {
        if(!rst4)
            return;
        init4 = true;
        sender.ResetAgent(10, sender, string.Empty, 0f);
        rst4 = false;
    }

    // Tick agent 5
    bool init5 = true;
    internal bool rst5 = false;
    /// <summary>
    /// Same pattern for the move action, ID 11, tried only after idle has failed.
    /// </summary>
    BehaveResult Tick5(Tree sender) {
        rst5 = true;
        SetActiveComponent(5);
        BehaveResult res = sender.TickAgent(11, init5, sender, string.Empty, 0f);
        sender.LastTickedAction = 11;
        init5 = res != BehaveResult.Running;
        if(res == BehaveResult.Success) {
            Reset5(sender);
            return BehaveResult.Success;
        }
        if(res == BehaveResult.Failure) {
            Reset5(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    void Reset5(Tree sender) {
        if(!rst5)
            return;
        init5 = true;
        sender.ResetAgent(11, sender, string.Empty, 0f);
        rst5 = false;
    }

    // Tick agent 6
    bool init6 = true;
    internal bool rst6 = false;
    /// <summary>
    /// Same pattern for the wait action, ID 17, the last choice; its Failure makes the whole
    /// fallback fail.
    /// </summary>
    BehaveResult Tick6(Tree sender) {
        rst6 = true;
        SetActiveComponent(6);
        BehaveResult res = sender.TickAgent(17, init6, sender, string.Empty, 0f);
        sender.LastTickedAction = 17;
        init6 = res != BehaveResult.Running;
        if(res == BehaveResult.Success) {
            Reset6(sender);
            return BehaveResult.Success;
        }
        if(res == BehaveResult.Failure) {
            Reset6(sender);
            return BehaveResult.Failure;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Restores init6 and resets the wait agent only if the node was ticked since its last reset.
    /// </summary>
    void Reset6(Tree sender) {
        if(!rst6)
            return;
        init6 = true;
        sender.ResetAgent(17, sender, string.Empty, 0f);
        rst6 = false;
    }
}
