/*
 * Drives a fixed behaviour tree of decorator, action, selector and sequence nodes, one step per
 * call to Tick. Each node reports Success, Failure or Running back to its parent. Nodes that
 * finish are reset through ResetAgent. Every leaf is ticked through sender.TickAgent with an
 * integer action or decorator id. TickAgent routes that id to a registered init or tick delegate,
 * or to the sender's active agent when no delegate is set. Per-node idx, init and rst fields carry
 * progress from one Tick to the next, so a Running child resumes where it stopped. Reset clears
 * that progress and returns the tree to its first child.
 */
using System;
using Behave.Runtime;

/// <summary>
/// Registered forwards come in triples per id: an init forward, a tick forward and a reset forward.
/// These are filled by SetInitForward, SetTickForward and SetResetForward, or by ReflectForwards,
/// and are removed per target by ResetForwards.
/// </summary>
public class BTPlayerOnhookT4 : Tree {
	  /// <summary>
	  /// The active agent, data, string and float parameter are set only for the length of a Tick,
	  /// Reset, TickAgent or ResetAgent call, and are cleared again when the call returns.
	  /// </summary>
	  float activeFloatParameter;
	  IAgent activeAgent;
	  object activeData;
	  Tree activeReferenceTree;
	  float lastTickTime;
	  int lastTicked;
    /// <summary>
    /// True while Tick0 runs, so that a Reset arriving during evaluation is recorded in
    /// resetRequest instead of changing node state mid-tick.
    /// </summary>
    bool tickActive;
	  bool resetRequest;
	  bool init;

	  /// <summary>
	  /// Prefixes: A marks action forwards and D marks decorator forwards; IF, TF and RF mark the
	  /// init, tick and reset role. Any of them may be null, and TickAgent and ResetAgent then fall
	  /// back to the sender's active agent.
	  /// </summary>
	  TickForward AIFDoSkill;
	  TickForward ATFDoSkill;
    ResetForward ARFDoSkill;

	  TickForward AIFDoIdle;
	  TickForward ATFDoIdle;
    ResetForward ARFDoIdle;

    TickForward AIFDoMove;
    TickForward ATFDoMove;
    ResetForward ARFDoMove;

	  TickForward AIFDoCloseEnemy;
	  TickForward ATFDoCloseEnemy;
    ResetForward ARFDoCloseEnemy;

    TickForward AIFDoAnimation;
    TickForward ATFDoAnimation;
    ResetForward ARFDoAnimation;


	  TickForward DIFDeIdle;
	  TickForward DTFDeIdle;
    ResetForward DRFDeIdle;

	  TickForward DIFDeMove;
	  TickForward DTFDeMove;
    ResetForward DRFDeMove;

	  TickForward DIFDeAnimation;
	  TickForward DTFDeAnimation;
    ResetForward DRFDeAnimation;

	  /// <summary>
	  /// idx0 is the selector's current child index, from 0 to 3. Each rstN is set when node N is
	  /// ticked, and lets ResetN skip nodes that have not run since their last reset.
	  /// </summary>
	  int idx0;
	  bool rst0;
	  bool rst1;
	  bool rst2;
	  bool rst3;
	  bool rst4;
	  bool rst6;
	  bool rst7;
	  bool rst8;
	  bool rst9;

	  /// <summary>
	  /// A value of -1 means no component or id is active; SetActiveComponent and the end of
	  /// TickAgent and ResetAgent restore these values.
	  /// </summary>
	  int activeComponent = -1;
	  int activeID = -1;
	  string activeStringParameter = string.Empty;
    BLPlayerOnhook.ContextType activeContext = BLPlayerOnhook.ContextType.Unknown;
    BLPlayerOnhook.ActionType lastTickedAction = BLPlayerOnhook.ActionType.Unknown;
    BLPlayerOnhook.DecoratorType lastTickedDecorator = BLPlayerOnhook.DecoratorType.Unknown;
	  /// <summary>
	  /// Each initN starts true, so the first TickAgent call for node N passes init=true. It turns
	  /// false once the node reports Running, and returns to true when the node finishes or is
	  /// reset.
	  /// </summary>
	  bool init1 = true;
	  bool init2 = true;
	  bool init3 = true;
	  bool init4 = true;
	  int idx5 = 0;
	  bool rst5 = false;
	  bool init6 = true;
	  bool init7 = true;
    bool init8 = true;
    bool init9 = true;

  /// <summary>
  /// Core.Init runs before base.Init. When reflectAgent is true, the agent's own methods are also
  /// bound as forwards through ReflectForwards.
  /// </summary>
  internal BTPlayerOnhookT4(IAgent agent, bool reflectAgent) {
    Core.Init();
    base.Init(agent);
    if(reflectAgent) {
      ReflectForwards(agent);
    }
  }
  internal BTPlayerOnhookT4(IAgent agent) : this(agent, true) { }
  /// <summary>
  /// This overload binds no agent and reflects no forwards, so forwards must be registered later
  /// through the Set*Forward methods or ReflectForwards.
  /// </summary>
  internal BTPlayerOnhookT4() { Core.Init(); }
  public override System.Type LibraryActions { get { return typeof(BLPlayerOnhook.ActionType); } }
  public override bool TickActive { get { return tickActive; } }
  public override int ActiveContext { get { return (int)activeContext; } set { this.activeContext = (BLPlayerOnhook.ContextType) value; } }
  public override float Frequency { get { return 25f; } }
  public override int ActiveID { get { return activeID; } }
  public override string ActiveStringParameter { get { return activeStringParameter; } }
  public override float ActiveFloatParameter { get { return activeFloatParameter; } }
  public override IAgent ActiveAgent { get { return activeAgent; } }
  public override object ActiveData { get { return activeData; } }
  public override int LastTicked { get { return lastTicked; } }
  /// <summary>
  /// Both setters write the shared lastTicked field, so LastTicked holds whichever action or
  /// decorator id was written most recently.
  /// </summary>
  public override int LastTickedAction { get { return (int)lastTickedAction; } set { lastTickedAction = (BLPlayerOnhook.ActionType) value; lastTicked = (int)lastTickedAction; } } 
  public override int LastTickedDecorator { get { return (int)lastTickedDecorator; } set { lastTickedDecorator = (BLPlayerOnhook.DecoratorType) value; lastTicked = (int)lastTickedDecorator; } } 
  public override float LastTickTime { get { return lastTickTime; } }
  public override string Name { get { return "TaskNPCCollect/Start" ;} }
  public override string ToString() { return Name; }

  public override int ActiveComponent { get { return activeComponent; } }
  public override bool TickInit { get { return init; } }
  public override Tree ActiveReferenceTree { get { return activeReferenceTree; } }
  /// <summary>
  /// Clearing activeReferenceTree on each component switch keeps ActiveReferenceTree from pointing
  /// at a subtree left over from a previous node.
  /// </summary>
  void SetActiveComponent(int id) { activeComponent = id; activeReferenceTree = null; }
  public override int DataSize { get { return 81; } }
  public override bool DebugAvailable { get { return false; } }
  public override byte[] AssetData { get { return null; } }
  public override bool Plugged { get { return true;} set{ } }

	/// <summary>
	/// Stores the agent and data, records Resources.Time as lastTickTime, and runs one evaluation
	/// step from the root selector. The agent and data are cleared before any reset that was
	/// deferred during that step is carried out.
	/// </summary>
	public override BehaveResult Tick(IAgent agent, Tree sender, object data) {
    tickActive = true;
		activeAgent = agent;
		activeData = data;
		lastTickTime = Resources.Time;
		BehaveResult result = Tick0(sender);
		activeData = null;
		activeAgent = null;
    tickActive = false;
    // A Reset call made from inside Tick0 only set resetRequest. The reset is applied here, after
    // tickActive is false, so node state is not cleared while nodes are still being ticked.
    if(resetRequest) {
      Reset(agent, sender, data);
    }
		return result;
  }
	/// <summary>
	/// Walks Reset0 down the whole tree, then clears the last ticked action, last ticked decorator
	/// and context to Unknown.
	/// </summary>
	public override void Reset(IAgent agent, Tree sender, object data) {
	    // Called during a tick, the request is only recorded and the method returns with nothing
	    // reset; Tick performs the reset after Tick0 returns.
	    if(tickActive) {
			  resetRequest = true;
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

  /// <summary>
  /// Dispatches one node id. The init forward runs only when init is true; if it returns Running,
  /// that Running is the result and the tick forward is skipped. Otherwise the tick forward runs.
  /// If no tick forward is registered, the call falls back to sender.ActiveAgent.Tick. The active
  /// id and parameters are visible to forwards only during this call.
  /// </summary>
  public override BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter) {
    var result = BehaveResult.Success;
  	activeID = id; this.init = init; activeStringParameter = stringParameter; activeFloatParameter = floatParameter;
    var startR3 = id;
    // ActionType and DecoratorType values share one switch, so their integer values must all be
    // distinct, or the case labels would not compile.
    switch(startR3){
    case (int)BLPlayerOnhook.ActionType.DoSkillAction:
      // When the init forward returns Success or Failure, control continues in the same call to
      // the tick forward. For example, with init true and an init forward that returns Success,
      // the result comes from ATFDoSkill or the agent.
      if(init && AIFDoSkill != null && AIFDoSkill(sender) == BehaveResult.Running) {result = BehaveResult.Running; break;}
      if(ATFDoSkill != null) {
        result = ATFDoSkill(sender); break;
      }
      result = sender.ActiveAgent.Tick(sender);break;
    case (int)BLPlayerOnhook.ActionType.DoIdleAction:
      if(init && AIFDoIdle != null && AIFDoIdle(sender) == BehaveResult.Running) {result = BehaveResult.Running; break;}
      if(ATFDoIdle != null) {
        result = ATFDoIdle(sender); break;
      }
      result = sender.ActiveAgent.Tick(sender);break;
    case (int)BLPlayerOnhook.ActionType.DoMoveAction:
      if(init && AIFDoMove != null && AIFDoMove(sender) == BehaveResult.Running) {result = BehaveResult.Running; break;}
      if(ATFDoMove != null) {
        result = ATFDoMove(sender); break;
      }
      result = sender.ActiveAgent.Tick(sender);break;
    case (int)BLPlayerOnhook.ActionType.DoCloseEnemyAction:
      if(init && AIFDoCloseEnemy != null && AIFDoCloseEnemy(sender) == BehaveResult.Running) {result = BehaveResult.Running; break;}
      if(ATFDoCloseEnemy != null) {
        result = ATFDoCloseEnemy(sender); break;
      }
      result = sender.ActiveAgent.Tick(sender);break;
    case (int)BLPlayerOnhook.ActionType.DoAnimationAction:
      if(init && AIFDoAnimation != null && AIFDoAnimation(sender) == BehaveResult.Running) {result = BehaveResult.Running; break;}
      if(ATFDoAnimation != null) {
        result = ATFDoAnimation(sender); break;
      }
      result = sender.ActiveAgent.Tick(sender);break;

    case (int)BLPlayerOnhook.DecoratorType.DeIdleDecorator:
      if(init && DIFDeIdle != null && DIFDeIdle(sender) == BehaveResult.Running) {result = BehaveResult.Running; break;}
      if(DTFDeIdle != null) {
        result = DTFDeIdle(sender); break;
      }
      result = sender.ActiveAgent.Tick(sender);break;

    case (int)BLPlayerOnhook.DecoratorType.DeMoveDecorator:
      if(init && DIFDeMove != null && DIFDeMove(sender) == BehaveResult.Running) {result = BehaveResult.Running; break;}
      if(DTFDeMove != null) {
        result = DTFDeMove(sender); break;
      }
      result = sender.ActiveAgent.Tick(sender);break;

    case (int)BLPlayerOnhook.DecoratorType.DeAnimationDecorator:
      if(init && DIFDeAnimation != null && DIFDeAnimation(sender) == BehaveResult.Running) {result = BehaveResult.Running; break;}
      if(DTFDeAnimation != null) {
        result = DTFDeAnimation(sender); break;
      }
      result = sender.ActiveAgent.Tick(sender);break;

    // An id that matches no case is logged and yields Failure. No forward or agent is called.
    default: Resources.LogError("Tree evaluation error: " + "Invalid ID: " + id); result = BehaveResult.Failure; break;
    }
    // The id and parameters are cleared on every path through the switch, so they are never seen
    // outside this call.
    activeID = -1; activeStringParameter = string.Empty; activeFloatParameter = 0f;
    return result;
  }

  /// <summary>
  /// Calls the registered reset forward for the id if there is one. Otherwise, including for ids
  /// matching no case, it calls sender.ActiveAgent.Reset.
  /// </summary>
  public override void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter) {
  	activeID = id; activeStringParameter = stringParameter; activeFloatParameter = floatParameter;
    var startR6 = id;
    switch(startR6){
    case (int)BLPlayerOnhook.ActionType.DoSkillAction:
      if(ARFDoSkill != null) {
        // This early return clears only activeID. The string and float parameters keep the values
        // given to this call.
        ARFDoSkill(sender); activeID = -1; return;
      }
      break;
    case (int)BLPlayerOnhook.ActionType.DoIdleAction:
      if(ARFDoIdle != null) {
        ARFDoIdle(sender); activeID = -1; return;
      }
      break;
    case (int)BLPlayerOnhook.ActionType.DoMoveAction:
      if(ARFDoMove != null) {
        ARFDoMove(sender); activeID = -1; return;
      }
      break;
    case (int)BLPlayerOnhook.ActionType.DoCloseEnemyAction:
      if(ARFDoCloseEnemy != null) {
        ARFDoCloseEnemy(sender); activeID = -1; return;
      }
      break;
    case (int)BLPlayerOnhook.ActionType.DoAnimationAction:
      if(ARFDoAnimation != null) {
        ARFDoAnimation(sender); activeID = -1; return;
      }
      break;

    case (int)BLPlayerOnhook.DecoratorType.DeIdleDecorator:
      if(DRFDeIdle != null) {
        DRFDeIdle(sender); activeID = -1; return;
      }
      break;

    case (int)BLPlayerOnhook.DecoratorType.DeMoveDecorator:
      if(DRFDeMove != null) {
        DRFDeMove(sender); activeID = -1; return;
      }
      break;

    case (int)BLPlayerOnhook.DecoratorType.DeAnimationDecorator:
      if(DRFDeAnimation != null) {
        DRFDeAnimation(sender); activeID = -1; return;
      }
      break;
    }
    // This is reached when the id has no reset forward, or when the id is unknown; both end with
    // the agent's Reset.
    sender.ActiveAgent.Reset(sender);
    activeID = -1; activeStringParameter = string.Empty; activeFloatParameter = 0f;
  }

  /// <summary>
  /// Returns false, and stores nothing, for an id that matches no case. Passing null clears the
  /// init forward for that id.
  /// </summary>
  public override bool SetInitForward(int id, TickForward init) {
    var startR7 = id;
    switch(startR7){
    case (int)BLPlayerOnhook.ActionType.DoSkillAction: AIFDoSkill = init; break;
    case (int)BLPlayerOnhook.ActionType.DoIdleAction: AIFDoIdle = init; break;
    case (int)BLPlayerOnhook.ActionType.DoMoveAction: AIFDoMove = init; break;
    case (int)BLPlayerOnhook.ActionType.DoCloseEnemyAction: AIFDoCloseEnemy = init; break;
    case (int)BLPlayerOnhook.ActionType.DoAnimationAction: AIFDoAnimation = init; break;

    case (int)BLPlayerOnhook.DecoratorType.DeIdleDecorator: DIFDeIdle = init; break;

    case (int)BLPlayerOnhook.DecoratorType.DeMoveDecorator: DIFDeMove = init; break;

    case (int)BLPlayerOnhook.DecoratorType.DeAnimationDecorator: DIFDeAnimation = init; break;
    default: return false;
    }
    return true;
  }

  /// <summary>
  /// Same id mapping as SetInitForward, but it stores the delegate TickAgent calls on every tick.
  /// It returns false for unknown ids.
  /// </summary>
  public override bool SetTickForward(int id, TickForward tick) {
    var startR8 = id;
    switch(startR8){
    case (int)BLPlayerOnhook.ActionType.DoSkillAction: ATFDoSkill = tick; break;
    case (int)BLPlayerOnhook.ActionType.DoIdleAction: ATFDoIdle = tick; break;
    case (int)BLPlayerOnhook.ActionType.DoMoveAction: ATFDoMove = tick; break;
    case (int)BLPlayerOnhook.ActionType.DoCloseEnemyAction: ATFDoCloseEnemy = tick; break;
    case (int)BLPlayerOnhook.ActionType.DoAnimationAction: ATFDoAnimation = tick; break;

    case (int)BLPlayerOnhook.DecoratorType.DeIdleDecorator: DTFDeIdle = tick; break;

    case (int)BLPlayerOnhook.DecoratorType.DeMoveDecorator: DTFDeMove = tick; break;

    case (int)BLPlayerOnhook.DecoratorType.DeAnimationDecorator: DTFDeAnimation = tick; break;
    default: return false;
    }
    return true;
  }

  /// <summary>
  /// Stores the delegate ResetAgent prefers over the agent's Reset. It returns false for unknown
  /// ids.
  /// </summary>
  public override bool SetResetForward(int id, ResetForward reset) {
    var startR9 = id;
    switch(startR9){
    case (int)BLPlayerOnhook.ActionType.DoSkillAction: ARFDoSkill = reset; break;
    case (int)BLPlayerOnhook.ActionType.DoIdleAction: ARFDoIdle = reset; break;
    case (int)BLPlayerOnhook.ActionType.DoMoveAction: ARFDoMove = reset; break;
    case (int)BLPlayerOnhook.ActionType.DoCloseEnemyAction: ARFDoCloseEnemy = reset; break;
    case (int)BLPlayerOnhook.ActionType.DoAnimationAction: ARFDoAnimation = reset; break;

    case (int)BLPlayerOnhook.DecoratorType.DeIdleDecorator: DRFDeIdle = reset; break;

    case (int)BLPlayerOnhook.DecoratorType.DeMoveDecorator: DRFDeMove = reset; break;

    case (int)BLPlayerOnhook.DecoratorType.DeAnimationDecorator: DRFDeAnimation = reset; break;
    default: return false;
    }
    return true;
  }

  /// <summary>
  /// A null target binds nothing. Otherwise the base class is asked to bind each of the eight ids
  /// by its name.
  /// </summary>
  public override void ReflectForwards(object target) {
    if(target == null)
      return;
    base.ReflectForwards(target, (int)BLPlayerOnhook.ActionType.DoSkillAction, "DoSkillAction");
    base.ReflectForwards(target, (int)BLPlayerOnhook.ActionType.DoIdleAction, "DoIdleAction");
    base.ReflectForwards(target, (int)BLPlayerOnhook.ActionType.DoMoveAction, "DoMoveAction");
    base.ReflectForwards(target, (int)BLPlayerOnhook.ActionType.DoCloseEnemyAction, "DoCloseEnemyAction");
    base.ReflectForwards(target, (int)BLPlayerOnhook.ActionType.DoAnimationAction, "DoAnimationAction");
    base.ReflectForwards(target, (int)BLPlayerOnhook.DecoratorType.DeIdleDecorator, "DeIdleDecorator");
    base.ReflectForwards(target, (int)BLPlayerOnhook.DecoratorType.DeMoveDecorator, "DeMoveDecorator");
    base.ReflectForwards(target, (int)BLPlayerOnhook.DecoratorType.DeAnimationDecorator, "DeAnimationDecorator");
  }
	/// <summary>
	/// Clears all 24 forward fields with Resources.ClearDelegate, passing target, covering the
	/// three delegates for each of the eight ids.
	/// </summary>
	public override void ResetForwards(object target) {
    Resources.ClearDelegate<TickForward>(ref AIFDoSkill, target);
    Resources.ClearDelegate<TickForward>(ref ATFDoSkill, target);
    Resources.ClearDelegate<ResetForward>(ref ARFDoSkill, target);
    Resources.ClearDelegate<TickForward>(ref AIFDoIdle, target);
    Resources.ClearDelegate<TickForward>(ref ATFDoIdle, target);
    Resources.ClearDelegate<ResetForward>(ref ARFDoIdle, target);
    Resources.ClearDelegate<TickForward>(ref AIFDoMove, target);
    Resources.ClearDelegate<TickForward>(ref ATFDoMove, target);
    Resources.ClearDelegate<ResetForward>(ref ARFDoMove, target);
    Resources.ClearDelegate<TickForward>(ref AIFDoCloseEnemy, target);
    Resources.ClearDelegate<TickForward>(ref ATFDoCloseEnemy, target);
    Resources.ClearDelegate<ResetForward>(ref ARFDoCloseEnemy, target);
    Resources.ClearDelegate<TickForward>(ref AIFDoAnimation, target);
    Resources.ClearDelegate<TickForward>(ref ATFDoAnimation, target);
    Resources.ClearDelegate<ResetForward>(ref ARFDoAnimation, target);

    Resources.ClearDelegate<TickForward>(ref DIFDeIdle, target);
    Resources.ClearDelegate<TickForward>(ref DTFDeIdle, target);
    Resources.ClearDelegate<ResetForward>(ref DRFDeIdle, target);
    Resources.ClearDelegate<TickForward>(ref DIFDeMove, target);
    Resources.ClearDelegate<TickForward>(ref DTFDeMove, target);
    Resources.ClearDelegate<ResetForward>(ref DRFDeMove, target);
    Resources.ClearDelegate<TickForward>(ref DIFDeAnimation, target);
    Resources.ClearDelegate<TickForward>(ref DTFDeAnimation, target);
    Resources.ClearDelegate<ResetForward>(ref DRFDeAnimation, target);
  }

  //tree+selector
  BehaveResult Tick0(Tree sender) {
    // Selector over four children: the idle decorator, the move decorator, the
    // close-enemy-then-skill sequence and the animation decorator. It moves to the next child only
    // after a Failure, and it moves on the next Tick call, not in the same call.
    rst0 = true;SetActiveComponent(0);
    BehaveResult exit0;
    switch(idx0){
      case 0: exit0 = Tick1(sender); break;
      case 1: exit0 = Tick3(sender); break;
      case 2: exit0 = Tick5(sender); break;
      case 3: exit0 = Tick8(sender); break;
      // An idx0 outside 0..3 resets the selector and fails.
      default: Reset0(sender); return BehaveResult.Failure;
    }
    var sharpTree36 = exit0;
    switch(sharpTree36){
      case BehaveResult.Failure: 
        // Example: starting at idx0=0, a Failure from Tick1 makes idx0=1 and the selector returns
        // Running, so Tick3 runs on the next Tick. After a fourth Failure, idx0 reaches 4, the
        // selector resets and Failure is returned.
        idx0 ++;if(idx0 >= 4) { Reset0(sender);return BehaveResult.Failure; } else return BehaveResult.Running;
      // Any child's Success resets all four children, so the next Tick starts again from Tick1.
      case BehaveResult.Success: Reset0(sender);return BehaveResult.Success;
      default: return BehaveResult.Running;
    }
  }
  /// <summary>
  /// The rst0 guard makes repeated resets cheap and calls ResetAgent only for subtrees ticked since
  /// the last reset; each child reset has its own guard.
  /// </summary>
  void Reset0(Tree sender) { if(!rst0) return; idx0 = 0; Reset1(sender);Reset3(sender);Reset5(sender);Reset8(sender);rst0 = false;  }


  //tickdecorator1
  BehaveResult Tick1(Tree sender) {
    // Decorator node: it ticks DeIdleDecorator, and its child DoIdleAction runs in the same call
    // when the decorator returns Success or Running.
    rst1 = true;SetActiveComponent(1);
    var result1 = sender.TickAgent((int)BLPlayerOnhook.DecoratorType.DeIdleDecorator, init1, sender, string.Empty, 0f);
    sender.LastTickedDecorator = (int)BLPlayerOnhook.DecoratorType.DeIdleDecorator;
    var sharpTree37 = result1;
    switch(sharpTree37){
      case BehaveResult.Success: 
          switch(Tick2(sender)){
            case BehaveResult.Success: Reset1(sender);return BehaveResult.Success;
            case BehaveResult.Failure: Reset1(sender);return BehaveResult.Failure;
            default: init1 = false;return BehaveResult.Running;
          }
      // A failing decorator skips the child and reports Success upward. In Tick0 this resets the
      // selector and returns Success, so later children are not reached on that Tick.
      case BehaveResult.Failure: Reset1(sender);return BehaveResult.Success;
      default:
          // When the decorator is still Running, the child is ticked anyway. A finished child is
          // reset alone, so it restarts with init=true next time, while the decorator itself keeps
          // init1=false.
          switch(Tick2(sender)){
            case BehaveResult.Success:
            case BehaveResult.Failure:
              Reset2(sender);
              break;
          }
          init1 = false;return BehaveResult.Running;
    }
  }
  /// <summary>
  /// Resets the decorator through ResetAgent before its child, then clears rst1. After this the
  /// next Tick1 passes init=true again.
  /// </summary>
  void Reset1(Tree sender) { if(!rst1) return; init1 = true; sender.ResetAgent((int)BLPlayerOnhook.DecoratorType.DeIdleDecorator, sender, string.Empty, 0f);  Reset2(sender); rst1 = false; }



  //actionnode23
  BehaveResult Tick2(Tree sender) {
    // Action leaf for DoIdleAction. Running clears init2, so later ticks pass init=false and the
    // init forward is not run again until the action finishes or is reset.
    rst2 = true;SetActiveComponent(2);
    var sharpTreeCache83 = sender.TickAgent((int)BLPlayerOnhook.ActionType.DoIdleAction, init2, sender, string.Empty, 0f);
    sender.LastTickedAction = (int)BLPlayerOnhook.ActionType.DoIdleAction;
    var sharpTree38 = sharpTreeCache83;
    switch(sharpTree38){
      case BehaveResult.Running: init2 = false;return BehaveResult.Running;
      case BehaveResult.Success: Reset2(sender);init2 = true;return BehaveResult.Success;
      case BehaveResult.Failure: Reset2(sender);init2 = true;return BehaveResult.Failure;
      // A result outside the three known values is treated as Running, but init2 is set back to
      // true.
      default: init2 = true;return BehaveResult.Running;
    }
  }
  /// <summary>
  /// Calls ResetAgent for DoIdleAction only if Tick2 ran since the last reset.
  /// </summary>
  void Reset2(Tree sender) { if(!rst2) return; init2 = true; sender.ResetAgent((int)BLPlayerOnhook.ActionType.DoIdleAction, sender, string.Empty, 0f); rst2 = false;  }



  //tickdecorator4
  BehaveResult Tick3(Tree sender) {
    // Same decorator pattern as Tick1, with DeMoveDecorator guarding DoMoveAction; a decorator
    // Failure again reports Success.
    rst3 = true;SetActiveComponent(3);
    var result4 = sender.TickAgent((int)BLPlayerOnhook.DecoratorType.DeMoveDecorator, init3, sender, string.Empty, 0f);
    sender.LastTickedDecorator = (int)BLPlayerOnhook.DecoratorType.DeMoveDecorator;
    var sharpTree39 = result4;
    switch(sharpTree39){
      case BehaveResult.Success: 
          switch(Tick4(sender)){
            case BehaveResult.Success: Reset3(sender);return BehaveResult.Success;
            case BehaveResult.Failure: Reset3(sender);return BehaveResult.Failure;
            default: init3 = false;return BehaveResult.Running;
          }
      case BehaveResult.Failure: Reset3(sender);return BehaveResult.Success;
      default:
          switch(Tick4(sender)){
            case BehaveResult.Success:
            case BehaveResult.Failure:
              Reset4(sender);
              break;
          }
          init3 = false;return BehaveResult.Running;
    }
  }
  /// <summary>
  /// Resets DeMoveDecorator first and then its DoMoveAction child.
  /// </summary>
  void Reset3(Tree sender) { if(!rst3) return; init3 = true; sender.ResetAgent((int)BLPlayerOnhook.DecoratorType.DeMoveDecorator, sender, string.Empty, 0f);  Reset4(sender); rst3 = false; }



  //actionnode24
  BehaveResult Tick4(Tree sender) {
    // Action leaf for DoMoveAction, with the same init handling as Tick2.
    rst4 = true;SetActiveComponent(4);
    var sharpTreeCache84 = sender.TickAgent((int)BLPlayerOnhook.ActionType.DoMoveAction, init4, sender, string.Empty, 0f);
    sender.LastTickedAction = (int)BLPlayerOnhook.ActionType.DoMoveAction;
    var sharpTree40 = sharpTreeCache84;
    switch(sharpTree40){
      case BehaveResult.Running: init4 = false;return BehaveResult.Running;
      case BehaveResult.Success: Reset4(sender);init4 = true;return BehaveResult.Success;
      case BehaveResult.Failure: Reset4(sender);init4 = true;return BehaveResult.Failure;
      default: init4 = true;return BehaveResult.Running;
    }
  }
  void Reset4(Tree sender) { if(!rst4) return; init4 = true; sender.ResetAgent((int)BLPlayerOnhook.ActionType.DoMoveAction, sender, string.Empty, 0f); rst4 = false;  }



  //sequencenode53
  BehaveResult Tick5(Tree sender) {
    // Sequence: DoCloseEnemyAction first, then DoSkillAction. Each Success moves to the next child
    // on the following Tick, and any Failure fails the whole sequence.
    rst5 = true;SetActiveComponent(5);
    BehaveResult exit5;
    switch(idx5){
      case 0: exit5 = Tick6(sender); break;
      case 1: exit5 = Tick7(sender); break;
      // An idx5 outside 0..1 resets the sequence and reports Success.
      default: Reset5(sender); return BehaveResult.Success;
    }
    var sharpTree41 = exit5;
    switch(sharpTree41){
      case BehaveResult.Success: 
        // Example: idx5=0 and Tick6 succeeds, so idx5 becomes 1 and Running is returned. On the
        // next Tick, Tick7 succeeds, idx5 becomes 2, and the sequence resets and returns Success.
        idx5 ++;if(idx5 >= 2) { Reset5(sender);return BehaveResult.Success; } else return BehaveResult.Running;
      case BehaveResult.Failure: Reset5(sender);return BehaveResult.Failure;
      default: return BehaveResult.Running;
    }
  }
  /// <summary>
  /// Setting idx5 back to 0 makes the next run start again at DoCloseEnemyAction; both leaves are
  /// reset through their own guards.
  /// </summary>
  void Reset5(Tree sender) { if(!rst5) return; idx5 = 0; Reset6(sender);Reset7(sender);rst5 = false;  }



  //actionnode25
  BehaveResult Tick6(Tree sender) {
    // Action leaf for DoCloseEnemyAction, the first step of the sequence, with the same init
    // handling as Tick2.
    rst6 = true;SetActiveComponent(6);
    var sharpTreeCache85 = sender.TickAgent((int)BLPlayerOnhook.ActionType.DoCloseEnemyAction, init6, sender, string.Empty, 0f);
    sender.LastTickedAction = (int)BLPlayerOnhook.ActionType.DoCloseEnemyAction;
    var sharpTree42 = sharpTreeCache85;
    switch(sharpTree42){
      case BehaveResult.Running: init6 = false;return BehaveResult.Running;
      case BehaveResult.Success: Reset6(sender);init6 = true;return BehaveResult.Success;
      case BehaveResult.Failure: Reset6(sender);init6 = true;return BehaveResult.Failure;
      default: init6 = true;return BehaveResult.Running;
    }
  }
  void Reset6(Tree sender) { if(!rst6) return; init6 = true; sender.ResetAgent((int)BLPlayerOnhook.ActionType.DoCloseEnemyAction, sender, string.Empty, 0f); rst6 = false;  }



  //actionnode26
  BehaveResult Tick7(Tree sender) {
    // Action leaf for DoSkillAction. It is ticked only after DoCloseEnemyAction has succeeded in
    // an earlier Tick.
    rst7 = true;SetActiveComponent(7);
    var sharpTreeCache86 = sender.TickAgent((int)BLPlayerOnhook.ActionType.DoSkillAction, init7, sender, string.Empty, 0f);
    sender.LastTickedAction = (int)BLPlayerOnhook.ActionType.DoSkillAction;
    var sharpTree43 = sharpTreeCache86;
    switch(sharpTree43){
      case BehaveResult.Running: init7 = false;return BehaveResult.Running;
      case BehaveResult.Success: Reset7(sender);init7 = true;return BehaveResult.Success;
      case BehaveResult.Failure: Reset7(sender);init7 = true;return BehaveResult.Failure;
      default: init7 = true;return BehaveResult.Running;
    }
  }
  void Reset7(Tree sender) { if(!rst7) return; init7 = true; sender.ResetAgent((int)BLPlayerOnhook.ActionType.DoSkillAction, sender, string.Empty, 0f); rst7 = false;  }

  //tickdecorator6
  BehaveResult Tick8(Tree sender) {
    // Same decorator pattern, with DeAnimationDecorator guarding DoAnimationAction. As the last
    // selector child, its Failure is the only one that can make Tick0 fail.
    rst8 = true;SetActiveComponent(8);
    var result6 = sender.TickAgent((int)BLPlayerOnhook.DecoratorType.DeAnimationDecorator, init8, sender, string.Empty, 0f);
    sender.LastTickedDecorator = (int)BLPlayerOnhook.DecoratorType.DeAnimationDecorator;
    var sharpTree44 = result6;
    switch(sharpTree44){
      case BehaveResult.Success: 
          switch(Tick9(sender)){
            case BehaveResult.Success: Reset8(sender);return BehaveResult.Success;
            case BehaveResult.Failure: Reset8(sender);return BehaveResult.Failure;
            default: init8 = false;return BehaveResult.Running;
          }
      // As in Tick1, a failing decorator reports Success, which ends the selector with Success.
      case BehaveResult.Failure: Reset8(sender);return BehaveResult.Success;
      default:
          switch(Tick9(sender)){
            case BehaveResult.Success:
            case BehaveResult.Failure:
              Reset9(sender);
              break;
          }
          init8 = false;return BehaveResult.Running;
    }
  }
  void Reset8(Tree sender) { if(!rst8) return; init8 = true; sender.ResetAgent((int)BLPlayerOnhook.DecoratorType.DeAnimationDecorator, sender, string.Empty, 0f);  Reset9(sender); rst8 = false; }



  //actionnode27
  BehaveResult Tick9(Tree sender) {
    // Action leaf for DoAnimationAction, with the same init handling as Tick2.
    rst9 = true;SetActiveComponent(9);
    var sharpTreeCache87 = sender.TickAgent((int)BLPlayerOnhook.ActionType.DoAnimationAction, init9, sender, string.Empty, 0f);
    sender.LastTickedAction = (int)BLPlayerOnhook.ActionType.DoAnimationAction;
    var sharpTree45 = sharpTreeCache87;
    switch(sharpTree45){
      case BehaveResult.Running: init9 = false;return BehaveResult.Running;
      case BehaveResult.Success: Reset9(sender);init9 = true;return BehaveResult.Success;
      case BehaveResult.Failure: Reset9(sender);init9 = true;return BehaveResult.Failure;
      default: init9 = true;return BehaveResult.Running;
    }
  }
  /// <summary>
  /// Calls ResetAgent for DoAnimationAction only if Tick9 ran since the last reset, then clears
  /// rst9.
  /// </summary>
  void Reset9(Tree sender) { if(!rst9) return; init9 = true; sender.ResetAgent((int)BLPlayerOnhook.ActionType.DoAnimationAction, sender, string.Empty, 0f); rst9 = false;  }
}
