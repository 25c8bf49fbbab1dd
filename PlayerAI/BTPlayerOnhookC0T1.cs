/*
 * Runs a fixed behaviour tree for one agent on the Behave runtime and hands each of its six leaf
 * actions to callbacks bound by action id. A call to Tick walks a root sequence. The sequence
 * first runs DoPickItem and DoFindTarget side by side until both succeed. It then tries
 * DoSelfHealing, DoSkill, DoAttack and DoCometoEnemy in turn until one succeeds. Leaves reach
 * their actions through sender.TickAgent and sender.ResetAgent with ids 3 to 8, which call the
 * delegates stored by the Set*Forward overloads or fall back to the agent. ReflectForwards fills
 * those delegates from a target object's members found by name. Progress is kept in per-node
 * fields between calls, so the order of ticks and resets decides where the next call resumes.
 */
using System;
using Behave.Runtime;
using Behave.Runtime.Logic;
using Behave.Assets;

/// <summary>
/// Every node is a TickN/ResetN pair over private instance fields, so one instance holds the walk
/// state of one run. Ticking the same instance for two agents at once would mix their progress.
/// </summary>
public class BTPlayerOnhookC0T1 : Behave.Runtime.Tree
{
  #region Context
  /// <summary>
  /// Written from Behave.Runtime.Resources.Time at the start of each Tick call and exposed as
  /// LastTickTime. Reset does not clear it, so it keeps the time of the last pass.
  /// </summary>
  private float lastTickTime;
  /// <summary>
  /// Holds whichever of the action or decorator id was last written through the LastTickedAction or
  /// LastTickedDecorator setters. Reset writes the backing fields directly, not through the
  /// setters, so this value survives a reset.
  /// </summary>
  private int lastTicked;
  /// <summary>
  /// Copied from the sender's ActiveContext on each Tick, so a tree ticked by another tree reports
  /// that tree's context. Reset puts it back to Unknown.
  /// </summary>
  private BLPlayerOnhook.ContextType activeContext;
  #endregion
  #region Forward Fields
  /// <summary>
  /// Init slots for id 3, which Tick0 ticks. The two setters keep at most one of the pair non-null,
  /// because storing a non-null value in one clears the other.
  /// </summary>
  private Behave.Runtime.TickForward AIFDoFindTarget;
  private Behave.Runtime.TickForwardShort AIFSDoFindTarget;
  
  /// <summary>
  /// Tick slots for id 3. Every setter that stores a non-null value clears the other two, and
  /// TickAgent tries them in the order full, short, property.
  /// </summary>
  private Behave.Runtime.TickForward ATFDoFindTarget;
  private Behave.Runtime.TickForwardShort ATFSDoFindTarget;
  private Behave.Runtime.TickForwardProperty ATFPDoFindTarget;
  
  /// <summary>
  /// Reset slots for id 3, used only by ResetAgent. The setters keep at most one of the three
  /// non-null, just as they do for the tick slots.
  /// </summary>
  private Behave.Runtime.ResetForward ARFDoFindTarget;
  private Behave.Runtime.ResetForwardShort ARFSDoFindTarget;
  private Behave.Runtime.ResetForwardProperty ARFPDoFindTarget;
  /// <summary>
  /// Same eight-slot layout (two init, three tick, three reset) for id 4, which Tick1 ticks as the
  /// second choice of the selector.
  /// </summary>
  private Behave.Runtime.TickForward AIFDoSkill;
  private Behave.Runtime.TickForwardShort AIFSDoSkill;
  
  private Behave.Runtime.TickForward ATFDoSkill;
  private Behave.Runtime.TickForwardShort ATFSDoSkill;
  private Behave.Runtime.TickForwardProperty ATFPDoSkill;
  
  private Behave.Runtime.ResetForward ARFDoSkill;
  private Behave.Runtime.ResetForwardShort ARFSDoSkill;
  private Behave.Runtime.ResetForwardProperty ARFPDoSkill;
  /// <summary>
  /// Slots for id 5, which Tick2 ticks as the first member of the side-by-side pair in Tick8.
  /// </summary>
  private Behave.Runtime.TickForward AIFDoPickItem;
  private Behave.Runtime.TickForwardShort AIFSDoPickItem;
  
  private Behave.Runtime.TickForward ATFDoPickItem;
  private Behave.Runtime.TickForwardShort ATFSDoPickItem;
  private Behave.Runtime.TickForwardProperty ATFPDoPickItem;
  
  private Behave.Runtime.ResetForward ARFDoPickItem;
  private Behave.Runtime.ResetForwardShort ARFSDoPickItem;
  private Behave.Runtime.ResetForwardProperty ARFPDoPickItem;
  /// <summary>
  /// Slots for id 6, which Tick3 ticks as the third choice of the selector.
  /// </summary>
  private Behave.Runtime.TickForward AIFDoAttack;
  private Behave.Runtime.TickForwardShort AIFSDoAttack;
  
  private Behave.Runtime.TickForward ATFDoAttack;
  private Behave.Runtime.TickForwardShort ATFSDoAttack;
  private Behave.Runtime.TickForwardProperty ATFPDoAttack;
  
  private Behave.Runtime.ResetForward ARFDoAttack;
  private Behave.Runtime.ResetForwardShort ARFSDoAttack;
  private Behave.Runtime.ResetForwardProperty ARFPDoAttack;
  /// <summary>
  /// Slots for id 7, which Tick4 ticks as the last choice of the selector.
  /// </summary>
  private Behave.Runtime.TickForward AIFDoCometoEnemy;
  private Behave.Runtime.TickForwardShort AIFSDoCometoEnemy;
  
  private Behave.Runtime.TickForward ATFDoCometoEnemy;
  private Behave.Runtime.TickForwardShort ATFSDoCometoEnemy;
  private Behave.Runtime.TickForwardProperty ATFPDoCometoEnemy;
  
  private Behave.Runtime.ResetForward ARFDoCometoEnemy;
  private Behave.Runtime.ResetForwardShort ARFSDoCometoEnemy;
  private Behave.Runtime.ResetForwardProperty ARFPDoCometoEnemy;
  /// <summary>
  /// Slots for id 8, which Tick7 ticks as the first choice of the selector.
  /// </summary>
  private Behave.Runtime.TickForward AIFDoSelfHealing;
  private Behave.Runtime.TickForwardShort AIFSDoSelfHealing;
  
  private Behave.Runtime.TickForward ATFDoSelfHealing;
  private Behave.Runtime.TickForwardShort ATFSDoSelfHealing;
  private Behave.Runtime.TickForwardProperty ATFPDoSelfHealing;
  
  private Behave.Runtime.ResetForward ARFDoSelfHealing;
  private Behave.Runtime.ResetForwardShort ARFSDoSelfHealing;
  private Behave.Runtime.ResetForwardProperty ARFPDoSelfHealing;
  #endregion
  /// <summary>
  /// Index into the asset's Components list for the node entered most recently. It is -1 only until
  /// the first SetActiveComponent call, because every TickN passes an index from 0 to 8 and nothing
  /// here writes -1 again.
  /// </summary>
  private int activeComponent = -1;
  /// <summary>
  /// Holds -1 outside TickAgent and ResetAgent. Both methods restore -1 on each return path, so
  /// ActiveID shows an action id only while that action's delegate or the agent fallback is
  /// running.
  /// </summary>
  private int activeID = -1;
  /// <summary>
  /// Set to Unknown by Reset and written through the LastTickedAction setter by each leaf after its
  /// TickAgent call returns.
  /// </summary>
  private BLPlayerOnhook.ActionType lastTickedAction = BLPlayerOnhook.ActionType.Unknown;
  /// <summary>
  /// None of the TickN methods writes this field. Only Reset and the public setter change it.
  /// </summary>
  private BLPlayerOnhook.DecoratorType lastTickedDecorator = BLPlayerOnhook.DecoratorType.Unknown;
  /// <summary>
  /// Init flag of the latest TickAgent call, exposed as TickInit. It is not cleared when the call
  /// returns.
  /// </summary>
  private bool m_Init;
  /// <summary>
  /// True only for instances built by the agent constructor. SetActiveComponent checks it before
  /// Debugging.Update, so instances from the parameterless constructor never send debug updates.
  /// </summary>
  private bool m_DidRegisterDebug;
  /// <summary>
  /// Asset component that matches activeComponent, looked up in SetActiveComponent. It is null when
  /// the index is -1.
  /// </summary>
  private Behave.Assets.Component m_ActiveAssetComponent;
  
  /// <summary>
  /// Order matters here. The runtime is initialised and the tree registered for debugging before
  /// Init(agent) runs. ReflectForwards comes last, so each member it finds on the agent goes
  /// through the Set*Forward overloads and replaces whatever variant that id already held.
  /// </summary>
  internal BTPlayerOnhookC0T1(Behave.Runtime.IAgent agent, bool reflectAgent)
  {
    Behave.Runtime.Core.Init();
    Behave.Runtime.Debugging.Register(this, agent);
    // Set straight after registering, so SetActiveComponent sends debug updates for this instance
    // from its first tick.
    m_DidRegisterDebug = true;
    this.Init(agent);
    // With reflectAgent false this constructor binds no delegates. Actions then use agent.Tick and
    // agent.Reset unless forwards are registered some other way.
    if(reflectAgent)
    {
      // The agent is reflected as a plain object, so methods on its runtime type are found, not
      // only members of IAgent.
      this.ReflectForwards(((object)(agent)));
    }
  }
  
  /// <summary>
  /// Convenience overload that always reflects the agent for forwards.
  /// </summary>
  internal BTPlayerOnhookC0T1(Behave.Runtime.IAgent agent) : this(agent, true)
  {
  }
  
  /// <summary>
  /// Builds a tree without an agent. There is no debug registration, no Init call and no
  /// reflection, so m_DidRegisterDebug stays false and every forward slot starts null.
  /// </summary>
  internal BTPlayerOnhookC0T1()
  {
    Behave.Runtime.Core.Init();
  }
  
  /// <summary>
  /// Exposes the context copied from the sender in Tick as an int. It reads Unknown after Reset.
  /// </summary>
  public override int ActiveContext
  {
    get
    {
      return ((int)(this.activeContext));
    }
  }
  
  /// <summary>
  /// Fixed value read through the Tree base type. Nothing in this class reads it.
  /// </summary>
  public override float Frequency
  {
    get
    {
      return 25.0f;
    }
  }
  
  public override int ActiveID
  {
    get
    {
      return this.activeID;
    }
  }
  
  public override int LastTicked
  {
    get
    {
      return this.lastTicked;
    }
  }
  
  /// <summary>
  /// The setter writes both the typed field and lastTicked, so whichever of this and
  /// LastTickedDecorator was set last wins in LastTicked. Leaves set it on the sender, so when
  /// another tree ticks this one, the value lands on that tree.
  /// </summary>
  public override int LastTickedAction
  {
    get
    {
      return ((int)(this.lastTickedAction));
    }
    set
    {
      this.lastTickedAction = ((BLPlayerOnhook.ActionType)(value));
      this.lastTicked = ((int)(this.lastTickedAction));
    }
  }
  
  /// <summary>
  /// Writes the typed decorator field and mirrors it into lastTicked, overwriting any action id
  /// stored there.
  /// </summary>
  public override int LastTickedDecorator
  {
    get
    {
      return ((int)(this.lastTickedDecorator));
    }
    set
    {
      this.lastTickedDecorator = ((BLPlayerOnhook.DecoratorType)(value));
      this.lastTicked = ((int)(this.lastTickedDecorator));
    }
  }
  
  public override float LastTickTime
  {
    get
    {
      return this.lastTickTime;
    }
  }
  
  /// <summary>
  /// Fixed name string, which ToString also returns.
  /// </summary>
  public override string Name
  {
    get
    {
      return "HookBaseCollect.Killing";
    }
  }
  
  public override string ToString()
  {
    return this.Name;
  }
  
  /// <summary>
  /// Reports -1 before the first tick. After that it holds the component index from the most recent
  /// SetActiveComponent call.
  /// </summary>
  public override int ActiveComponent
  {
    get
    {
      return this.activeComponent;
    }
  }
  
  /// <summary>
  /// Returns the init flag passed to the latest TickAgent call, not to the current leaf.
  /// </summary>
  public override bool TickInit
  {
    get
    {
      return this.m_Init;
    }
  }
  
  /// <summary>
  /// Fixed value reported through the Tree base type. No code here reads it.
  /// </summary>
  public override int DataSize
  {
    get
    {
      return 103;
    }
  }
  
  /// <summary>
  /// Unregisters this tree from debugging when the garbage collector finalizes the instance.
  /// </summary>
  ~BTPlayerOnhookC0T1()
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
  /// Fetched from BLPlayerOnhook on every read, with fixed arguments and this tree.
  /// SetActiveComponent reads it once per node entered, so a single pass can read it several times.
  /// </summary>
  public override object AssetData
  {
    get
    {
      return (object)BLPlayerOnhook.TreeAssetData(0, 1, this);
    }
  }
  
  public override object ActiveAssetComponent
  {
    get
    {
      return this.m_ActiveAssetComponent;
    }
  }
  
  /// <summary>
  /// Returns the backing field that SetActiveComponent sets to null each time the active node
  /// changes.
  /// </summary>
  public override object ActiveReferenceTree
  {
    get
    {
      return this.m_ActiveReferenceTree;
    }
  }
  /// <summary>
  /// Called first in every TickN with that node's component index, so ActiveComponent ends on the
  /// last node entered. Example: on a fresh root tick it is called with 5, then 8, then 2 and 0,
  /// which leaves 0. The index must be valid in the Components list of the tree asset.
  /// </summary>
  private void SetActiveComponent(int id)
  {
    this.activeComponent = id;
    // AssetData is cast to Behave.Assets.Tree. If it is another type, the cast throws
    // InvalidCastException before any field after activeComponent is updated.
    this.m_ActiveAssetComponent = (id == -1 ? null : ((Behave.Assets.Tree)AssetData).Components[id]);
    this.m_ActiveReferenceTree = null;
    // Only instances built with an agent were registered, so only they push debug updates.
    if(this.m_DidRegisterDebug)
    {
      Behave.Runtime.Debugging.Update(this);
    }
  }
  
  /// <summary>
  /// Entry point for one pass over the whole tree. When Tick5 returns Success or Failure it has
  /// already run Reset5, so the extra Reset here mainly clears the tracked action, decorator and
  /// context. That Reset runs only when this tree is its own sender. When another tree ticks this
  /// one, those tracking fields keep their values after a finish.
  /// </summary>
  public override Behave.Runtime.BehaveResult Tick(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    // Read from sender, which is this tree itself when it is ticked directly.
    this.activeContext = ((BLPlayerOnhook.ContextType)(sender.ActiveContext));
    // Stamped before the walk, so LastTickTime is the time the pass started, even for a pass that
    // returns Running.
    this.lastTickTime = Behave.Runtime.Resources.Time;
    var result = this.Tick5(agent, sender, data);
    // Running means a leaf is mid-action and the node fields hold the place to resume. Resetting
    // on Running would restart the run on the next call.
    if((result != Behave.Runtime.BehaveResult.Running) && (ReferenceEquals(sender, this)))
    {
      this.Reset(agent, sender, data);
    }
    return result;
  }
  
  /// <summary>
  /// Clears the tracked action, decorator and context, then resets the root sequence. Reset5 does
  /// nothing if the root has not been ticked since its last reset. Otherwise it cascades to each
  /// node that has run, and leaves that had started receive ResetAgent.
  /// </summary>
  public override void Reset(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    this.lastTickedAction = BLPlayerOnhook.ActionType.Unknown;
    this.lastTickedDecorator = BLPlayerOnhook.DecoratorType.Unknown;
    this.activeContext = BLPlayerOnhook.ContextType.Unknown;
    this.Reset5(agent, sender, data);
  }
  
  /// <summary>
  /// Dispatches one leaf action by id. For ids 3 to 8, an init delegate runs first when init is
  /// true and can fail the action at once. The first non-null tick delegate (full, short, then
  /// property) then gives the result. An init delegate that returns Success or Running does not end
  /// the call. Ids outside 3 to 8, and ids with no tick delegate, fall through to agent.Tick.
  /// </summary>
  public override Behave.Runtime.BehaveResult TickAgent(Behave.Runtime.IAgent agent, System.Int32 id, System.Boolean init, Behave.Runtime.Tree sender, System.String stringParameter, System.Single floatParameter, object data)
  {
    // Set for the length of the call and put back to -1 before each return.
    this.activeID = id;
    // Kept after the call so TickInit can report whether the latest dispatch was a fresh start.
    this.m_Init = init;
    Behave.Runtime.BehaveResult r;
    
    switch(id)
    {
      // Id 3 comes from Tick0.
      case 3:
      {
        // init is true on the first tick of the action after a start or reset. Tick0 passes init0,
        // which stays false only while the action keeps returning Running.
        if(init)
        {
          // The full init form is tried first. The short form is used only when the full slot is
          // null, which the setters guarantee whenever the short one was stored.
          if(AIFDoFindTarget != null)
          {
            // A Failure from init skips the tick step, so the action fails without being ticked in
            // this call. Any other init result goes on to the tick step.
            if(AIFDoFindTarget(sender, stringParameter, floatParameter, agent, data) == (Behave.Runtime.BehaveResult.Failure))
            {
              this.activeID = -1;
              {
                return (Behave.Runtime.BehaveResult.Failure);
              }
            }
          }
          else if((AIFSDoFindTarget != null) && (AIFSDoFindTarget(sender) == (Behave.Runtime.BehaveResult.Failure)))
          {
            // The short init form gets only sender, so its Failure ends the action the same way as
            // the full form's.
            this.activeID = -1;
            {
              return (Behave.Runtime.BehaveResult.Failure);
            }
          }
        }
        // The setters keep only one tick variant per id non-null, so in practice the single stored
        // variant decides the result.
        if(ATFDoFindTarget != null)
        {
          {
            // The full form receives every argument: sender, the string and float parameters
            // (always "" and 0 from the leaves here), agent and data.
            r = ATFDoFindTarget(sender, stringParameter, floatParameter, agent, data);
            this.activeID = -1;
            return r;
          }
        }
        else if(ATFSDoFindTarget != null)
        {
          {
            // The short form receives only sender, so it has no direct access to the agent or
            // data.
            r = ATFSDoFindTarget(sender);
            this.activeID = -1;
            return r;
          }
        }
        else if(ATFPDoFindTarget != null)
        {
          {
            // The property form takes no arguments. When bound by ReflectForwards, it reads the
            // target's property on each tick.
            r = ATFPDoFindTarget();
            this.activeID = -1;
            return r;
          }
        }
        // Reached only when no tick delegate is bound for id 3. Control leaves the switch and
        // agent.Tick handles the action, after any init delegate has already run.
        break;
      }
      // Id 4 comes from Tick1. The dispatch rules match id 3.
      case 4:
      {
        if(init)
        {
          if(AIFDoSkill != null)
          {
            // An init Failure here makes Tick1 fail, and the selector then moves on to DoAttack on
            // its next call.
            if(AIFDoSkill(sender, stringParameter, floatParameter, agent, data) == (Behave.Runtime.BehaveResult.Failure))
            {
              this.activeID = -1;
              {
                return (Behave.Runtime.BehaveResult.Failure);
              }
            }
          }
          else if((AIFSDoSkill != null) && (AIFSDoSkill(sender) == (Behave.Runtime.BehaveResult.Failure)))
          {
            this.activeID = -1;
            {
              return (Behave.Runtime.BehaveResult.Failure);
            }
          }
        }
        if(ATFDoSkill != null)
        {
          {
            r = ATFDoSkill(sender, stringParameter, floatParameter, agent, data);
            this.activeID = -1;
            return r;
          }
        }
        else if(ATFSDoSkill != null)
        {
          {
            r = ATFSDoSkill(sender);
            this.activeID = -1;
            return r;
          }
        }
        else if(ATFPDoSkill != null)
        {
          {
            r = ATFPDoSkill();
            this.activeID = -1;
            return r;
          }
        }
        // With no tick delegate for id 4, agent.Tick decides the result of the DoSkill leaf.
        break;
      }
      // Id 5 comes from Tick2 inside the Tick8 pair.
      case 5:
      {
        if(init)
        {
          if(AIFDoPickItem != null)
          {
            // An init Failure here fails Tick8 as a whole, but DoFindTarget is still ticked in the
            // same Tick8 call.
            if(AIFDoPickItem(sender, stringParameter, floatParameter, agent, data) == (Behave.Runtime.BehaveResult.Failure))
            {
              this.activeID = -1;
              {
                return (Behave.Runtime.BehaveResult.Failure);
              }
            }
          }
          else if((AIFSDoPickItem != null) && (AIFSDoPickItem(sender) == (Behave.Runtime.BehaveResult.Failure)))
          {
            this.activeID = -1;
            {
              return (Behave.Runtime.BehaveResult.Failure);
            }
          }
        }
        if(ATFDoPickItem != null)
        {
          {
            r = ATFDoPickItem(sender, stringParameter, floatParameter, agent, data);
            this.activeID = -1;
            return r;
          }
        }
        else if(ATFSDoPickItem != null)
        {
          {
            r = ATFSDoPickItem(sender);
            this.activeID = -1;
            return r;
          }
        }
        else if(ATFPDoPickItem != null)
        {
          {
            r = ATFPDoPickItem();
            this.activeID = -1;
            return r;
          }
        }
        // Without a tick delegate for id 5, the DoPickItem leaf is handled by agent.Tick.
        break;
      }
      // Id 6 comes from Tick3, the third choice of the selector.
      case 6:
      {
        if(init)
        {
          if(AIFDoAttack != null)
          {
            if(AIFDoAttack(sender, stringParameter, floatParameter, agent, data) == (Behave.Runtime.BehaveResult.Failure))
            {
              this.activeID = -1;
              {
                return (Behave.Runtime.BehaveResult.Failure);
              }
            }
          }
          else if((AIFSDoAttack != null) && (AIFSDoAttack(sender) == (Behave.Runtime.BehaveResult.Failure)))
          {
            this.activeID = -1;
            {
              return (Behave.Runtime.BehaveResult.Failure);
            }
          }
        }
        // A Success returned here ends the selector with Success, so DoCometoEnemy is not tried in
        // that run.
        if(ATFDoAttack != null)
        {
          {
            r = ATFDoAttack(sender, stringParameter, floatParameter, agent, data);
            this.activeID = -1;
            return r;
          }
        }
        else if(ATFSDoAttack != null)
        {
          {
            r = ATFSDoAttack(sender);
            this.activeID = -1;
            return r;
          }
        }
        else if(ATFPDoAttack != null)
        {
          {
            r = ATFPDoAttack();
            this.activeID = -1;
            return r;
          }
        }
        // Without a tick delegate for id 6, the DoAttack leaf is handled by agent.Tick.
        break;
      }
      // Id 7 comes from Tick4, the last choice of the selector. A Failure from it fails the
      // selector.
      case 7:
      {
        if(init)
        {
          if(AIFDoCometoEnemy != null)
          {
            if(AIFDoCometoEnemy(sender, stringParameter, floatParameter, agent, data) == (Behave.Runtime.BehaveResult.Failure))
            {
              this.activeID = -1;
              {
                return (Behave.Runtime.BehaveResult.Failure);
              }
            }
          }
          else if((AIFSDoCometoEnemy != null) && (AIFSDoCometoEnemy(sender) == (Behave.Runtime.BehaveResult.Failure)))
          {
            this.activeID = -1;
            {
              return (Behave.Runtime.BehaveResult.Failure);
            }
          }
        }
        if(ATFDoCometoEnemy != null)
        {
          {
            r = ATFDoCometoEnemy(sender, stringParameter, floatParameter, agent, data);
            this.activeID = -1;
            return r;
          }
        }
        else if(ATFSDoCometoEnemy != null)
        {
          {
            r = ATFSDoCometoEnemy(sender);
            this.activeID = -1;
            return r;
          }
        }
        else if(ATFPDoCometoEnemy != null)
        {
          {
            r = ATFPDoCometoEnemy();
            this.activeID = -1;
            return r;
          }
        }
        // Without a tick delegate for id 7, the DoCometoEnemy leaf is handled by agent.Tick.
        break;
      }
      // Id 8 comes from Tick7, the first choice of the selector. It is tried first on every new
      // run of the selector.
      case 8:
      {
        if(init)
        {
          if(AIFDoSelfHealing != null)
          {
            if(AIFDoSelfHealing(sender, stringParameter, floatParameter, agent, data) == (Behave.Runtime.BehaveResult.Failure))
            {
              this.activeID = -1;
              {
                return (Behave.Runtime.BehaveResult.Failure);
              }
            }
          }
          else if((AIFSDoSelfHealing != null) && (AIFSDoSelfHealing(sender) == (Behave.Runtime.BehaveResult.Failure)))
          {
            this.activeID = -1;
            {
              return (Behave.Runtime.BehaveResult.Failure);
            }
          }
        }
        if(ATFDoSelfHealing != null)
        {
          {
            r = ATFDoSelfHealing(sender, stringParameter, floatParameter, agent, data);
            this.activeID = -1;
            return r;
          }
        }
        else if(ATFSDoSelfHealing != null)
        {
          {
            r = ATFSDoSelfHealing(sender);
            this.activeID = -1;
            return r;
          }
        }
        else if(ATFPDoSelfHealing != null)
        {
          {
            r = ATFPDoSelfHealing();
            this.activeID = -1;
            return r;
          }
        }
        // Without a tick delegate for id 8, the DoSelfHealing leaf is handled by agent.Tick.
        break;
      }
    }
    {
      // Shared fallback for unbound ids and for ids with no tick delegate. The agent gets only
      // sender and init, not the string, float or data arguments.
      r = agent.Tick(sender, init);
      this.activeID = -1;
      return r;
    }
  }
  
  /// <summary>
  /// Counterpart of TickAgent for resets. Only the first non-null reset delegate for the id is
  /// called. Without one, or for any other id, agent.Reset(sender) runs instead. Leaves reach this
  /// method through ResetN only when they were ticked since their last reset.
  /// </summary>
  public override void ResetAgent(Behave.Runtime.IAgent agent, System.Int32 id, Behave.Runtime.Tree sender, System.String stringParameter, System.Single floatParameter, object data)
  {
    this.activeID = id;
    
    switch(id)
    {
      case 3:
      {
        if(ARFDoFindTarget != null)
        {
          // The reset delegate's return is ignored. Once it is called, neither the other variants
          // nor agent.Reset run for this id.
          ARFDoFindTarget(sender, stringParameter, floatParameter, agent, data);
          this.activeID = -1;
          return;
        }
        else if(ARFSDoFindTarget != null)
        {
          ARFSDoFindTarget(sender);
          this.activeID = -1;
          return;
        }
        else if(ARFPDoFindTarget != null)
        {
          // The property form takes a BehaveResult, and resets always pass Success to it. For a
          // delegate bound by ReflectForwards, this means the target's property setter receives
          // Success.
          ARFPDoFindTarget(Behave.Runtime.BehaveResult.Success);
          this.activeID = -1;
          return;
        }
        // Leaving the switch means no reset delegate was bound for id 3, so the agent's own Reset
        // handles it.
        break;
      }
      case 4:
      {
        if(ARFDoSkill != null)
        {
          ARFDoSkill(sender, stringParameter, floatParameter, agent, data);
          this.activeID = -1;
          return;
        }
        else if(ARFSDoSkill != null)
        {
          ARFSDoSkill(sender);
          this.activeID = -1;
          return;
        }
        else if(ARFPDoSkill != null)
        {
          ARFPDoSkill(Behave.Runtime.BehaveResult.Success);
          this.activeID = -1;
          return;
        }
        break;
      }
      case 5:
      {
        if(ARFDoPickItem != null)
        {
          ARFDoPickItem(sender, stringParameter, floatParameter, agent, data);
          this.activeID = -1;
          return;
        }
        else if(ARFSDoPickItem != null)
        {
          ARFSDoPickItem(sender);
          this.activeID = -1;
          return;
        }
        else if(ARFPDoPickItem != null)
        {
          ARFPDoPickItem(Behave.Runtime.BehaveResult.Success);
          this.activeID = -1;
          return;
        }
        break;
      }
      case 6:
      {
        if(ARFDoAttack != null)
        {
          ARFDoAttack(sender, stringParameter, floatParameter, agent, data);
          this.activeID = -1;
          return;
        }
        else if(ARFSDoAttack != null)
        {
          ARFSDoAttack(sender);
          this.activeID = -1;
          return;
        }
        else if(ARFPDoAttack != null)
        {
          ARFPDoAttack(Behave.Runtime.BehaveResult.Success);
          this.activeID = -1;
          return;
        }
        break;
      }
      case 7:
      {
        if(ARFDoCometoEnemy != null)
        {
          ARFDoCometoEnemy(sender, stringParameter, floatParameter, agent, data);
          this.activeID = -1;
          return;
        }
        else if(ARFSDoCometoEnemy != null)
        {
          ARFSDoCometoEnemy(sender);
          this.activeID = -1;
          return;
        }
        else if(ARFPDoCometoEnemy != null)
        {
          ARFPDoCometoEnemy(Behave.Runtime.BehaveResult.Success);
          this.activeID = -1;
          return;
        }
        break;
      }
      case 8:
      {
        if(ARFDoSelfHealing != null)
        {
          ARFDoSelfHealing(sender, stringParameter, floatParameter, agent, data);
          this.activeID = -1;
          return;
        }
        else if(ARFSDoSelfHealing != null)
        {
          ARFSDoSelfHealing(sender);
          this.activeID = -1;
          return;
        }
        else if(ARFPDoSelfHealing != null)
        {
          ARFPDoSelfHealing(Behave.Runtime.BehaveResult.Success);
          this.activeID = -1;
          return;
        }
        break;
      }
    }
    // Shared fallback. The agent receives only sender, not the id, the string, the float or data.
    agent.Reset(sender);
    this.activeID = -1;
  }
  
  /// <summary>
  /// Stores the full-signature init delegate for one action id. A non-null value clears the short
  /// init slot for that id. Null clears only this slot and leaves any short variant in place. Ids
  /// other than 3 to 8 are not stored.
  /// </summary>
  public override void SetInitForward(System.Int32 id, Behave.Runtime.TickForward init)
  {
    switch(id)
    {
      case 3:
      {
        this.AIFDoFindTarget = init;
        // Example: SetInitForward(3, null) after a short init was stored leaves that short init
        // bound, so id 3 still runs it on fresh ticks.
        if(init != null)
        {
          this.AIFSDoFindTarget = null;
        }
        break;
      }
      case 4:
      {
        this.AIFDoSkill = init;
        if(init != null)
        {
          this.AIFSDoSkill = null;
        }
        break;
      }
      case 5:
      {
        this.AIFDoPickItem = init;
        if(init != null)
        {
          this.AIFSDoPickItem = null;
        }
        break;
      }
      case 6:
      {
        this.AIFDoAttack = init;
        if(init != null)
        {
          this.AIFSDoAttack = null;
        }
        break;
      }
      case 7:
      {
        this.AIFDoCometoEnemy = init;
        if(init != null)
        {
          this.AIFSDoCometoEnemy = null;
        }
        break;
      }
      case 8:
      {
        this.AIFDoSelfHealing = init;
        if(init != null)
        {
          this.AIFSDoSelfHealing = null;
        }
        break;
      }
      default:
      {
        // Only logs the error. The call returns normally, so the caller gets no exception for an
        // id this tree does not use.
        Behave.Runtime.Resources.LogError("Unable to register init forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + ".");
        break;
      }
    }
  }
  
  /// <summary>
  /// Stores the full-signature tick delegate for one id and, when it is non-null, clears both the
  /// short and property tick slots. This keeps TickAgent from ever choosing among two bound
  /// variants.
  /// </summary>
  public override void SetTickForward(System.Int32 id, Behave.Runtime.TickForward tick)
  {
    switch(id)
    {
      case 3:
      {
        this.ATFDoFindTarget = tick;
        if(tick != null)
        {
          this.ATFSDoFindTarget = null;
        }
        // Both clears test the same condition, so the short and property slots are cleared
        // together or not at all.
        if(tick != null)
        {
          this.ATFPDoFindTarget = null;
        }
        break;
      }
      case 4:
      {
        // Example: SetTickForward(4, null) after a short tick was bound clears only this slot, so
        // id 4 keeps ticking through the short form.
        this.ATFDoSkill = tick;
        if(tick != null)
        {
          this.ATFSDoSkill = null;
        }
        if(tick != null)
        {
          this.ATFPDoSkill = null;
        }
        break;
      }
      case 5:
      {
        this.ATFDoPickItem = tick;
        if(tick != null)
        {
          this.ATFSDoPickItem = null;
        }
        if(tick != null)
        {
          this.ATFPDoPickItem = null;
        }
        break;
      }
      case 6:
      {
        this.ATFDoAttack = tick;
        if(tick != null)
        {
          this.ATFSDoAttack = null;
        }
        if(tick != null)
        {
          this.ATFPDoAttack = null;
        }
        break;
      }
      case 7:
      {
        this.ATFDoCometoEnemy = tick;
        if(tick != null)
        {
          this.ATFSDoCometoEnemy = null;
        }
        if(tick != null)
        {
          this.ATFPDoCometoEnemy = null;
        }
        break;
      }
      case 8:
      {
        this.ATFDoSelfHealing = tick;
        if(tick != null)
        {
          this.ATFSDoSelfHealing = null;
        }
        if(tick != null)
        {
          this.ATFPDoSelfHealing = null;
        }
        break;
      }
      default:
      {
        // Unknown ids are logged, and none of the slots of ids 3 to 8 is changed.
        Behave.Runtime.Resources.LogError("Unable to register tick forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + ".");
        break;
      }
    }
  }
  
  /// <summary>
  /// Stores the full-signature reset delegate. A non-null value clears the short and property reset
  /// slots for the same id, so ResetAgent has exactly one candidate.
  /// </summary>
  public override void SetResetForward(System.Int32 id, Behave.Runtime.ResetForward reset)
  {
    switch(id)
    {
      case 3:
      {
        this.ARFDoFindTarget = reset;
        if(reset != null)
        {
          this.ARFSDoFindTarget = null;
        }
        if(reset != null)
        {
          this.ARFPDoFindTarget = null;
        }
        break;
      }
      case 4:
      {
        this.ARFDoSkill = reset;
        if(reset != null)
        {
          this.ARFSDoSkill = null;
        }
        if(reset != null)
        {
          this.ARFPDoSkill = null;
        }
        break;
      }
      case 5:
      {
        this.ARFDoPickItem = reset;
        if(reset != null)
        {
          this.ARFSDoPickItem = null;
        }
        if(reset != null)
        {
          this.ARFPDoPickItem = null;
        }
        break;
      }
      case 6:
      {
        this.ARFDoAttack = reset;
        if(reset != null)
        {
          this.ARFSDoAttack = null;
        }
        if(reset != null)
        {
          this.ARFPDoAttack = null;
        }
        break;
      }
      case 7:
      {
        this.ARFDoCometoEnemy = reset;
        if(reset != null)
        {
          this.ARFSDoCometoEnemy = null;
        }
        if(reset != null)
        {
          this.ARFPDoCometoEnemy = null;
        }
        break;
      }
      case 8:
      {
        this.ARFDoSelfHealing = reset;
        if(reset != null)
        {
          this.ARFSDoSelfHealing = null;
        }
        if(reset != null)
        {
          this.ARFPDoSelfHealing = null;
        }
        break;
      }
      default:
      {
        // Same logging path as the other setters. The message includes what BLPlayerOnhook reports
        // for the id.
        Behave.Runtime.Resources.LogError("Unable to register reset forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + ".");
        break;
      }
    }
  }
  
  /// <summary>
  /// Overload for the one-argument init form. A non-null value clears the full-signature slot, so
  /// after it is stored TickAgent's short branch is the one that runs.
  /// </summary>
  public override void SetInitForward(System.Int32 id, Behave.Runtime.TickForwardShort init)
  {
    switch(id)
    {
      case 3:
      {
        this.AIFSDoFindTarget = init;
        if(init != null)
        {
          this.AIFDoFindTarget = null;
        }
        break;
      }
      case 4:
      {
        this.AIFSDoSkill = init;
        if(init != null)
        {
          this.AIFDoSkill = null;
        }
        break;
      }
      case 5:
      {
        this.AIFSDoPickItem = init;
        if(init != null)
        {
          this.AIFDoPickItem = null;
        }
        break;
      }
      case 6:
      {
        this.AIFSDoAttack = init;
        if(init != null)
        {
          this.AIFDoAttack = null;
        }
        break;
      }
      case 7:
      {
        this.AIFSDoCometoEnemy = init;
        if(init != null)
        {
          this.AIFDoCometoEnemy = null;
        }
        break;
      }
      case 8:
      {
        this.AIFSDoSelfHealing = init;
        if(init != null)
        {
          this.AIFDoSelfHealing = null;
        }
        break;
      }
      default:
      {
        // Unknown ids are logged, not stored.
        Behave.Runtime.Resources.LogError("Unable to register init forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + ".");
        break;
      }
    }
  }
  
  /// <summary>
  /// Overload for the one-argument tick form. A non-null value clears the full and property slots
  /// of that id.
  /// </summary>
  public override void SetTickForward(System.Int32 id, Behave.Runtime.TickForwardShort tick)
  {
    switch(id)
    {
      case 3:
      {
        // Because the full slot is cleared next, TickAgent's first test fails and the short form
        // is used.
        this.ATFSDoFindTarget = tick;
        if(tick != null)
        {
          this.ATFDoFindTarget = null;
        }
        if(tick != null)
        {
          this.ATFPDoFindTarget = null;
        }
        break;
      }
      case 4:
      {
        this.ATFSDoSkill = tick;
        if(tick != null)
        {
          this.ATFDoSkill = null;
        }
        if(tick != null)
        {
          this.ATFPDoSkill = null;
        }
        break;
      }
      case 5:
      {
        this.ATFSDoPickItem = tick;
        if(tick != null)
        {
          this.ATFDoPickItem = null;
        }
        if(tick != null)
        {
          this.ATFPDoPickItem = null;
        }
        break;
      }
      case 6:
      {
        this.ATFSDoAttack = tick;
        if(tick != null)
        {
          this.ATFDoAttack = null;
        }
        if(tick != null)
        {
          this.ATFPDoAttack = null;
        }
        break;
      }
      case 7:
      {
        this.ATFSDoCometoEnemy = tick;
        if(tick != null)
        {
          this.ATFDoCometoEnemy = null;
        }
        if(tick != null)
        {
          this.ATFPDoCometoEnemy = null;
        }
        break;
      }
      case 8:
      {
        this.ATFSDoSelfHealing = tick;
        if(tick != null)
        {
          this.ATFDoSelfHealing = null;
        }
        if(tick != null)
        {
          this.ATFPDoSelfHealing = null;
        }
        break;
      }
      default:
      {
        // Logged without throwing, like the other setters.
        Behave.Runtime.Resources.LogError("Unable to register tick forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + ".");
        break;
      }
    }
  }
  
  /// <summary>
  /// Overload for the one-argument reset form. A non-null value clears the full and property reset
  /// slots.
  /// </summary>
  public override void SetResetForward(System.Int32 id, Behave.Runtime.ResetForwardShort reset)
  {
    switch(id)
    {
      case 3:
      {
        this.ARFSDoFindTarget = reset;
        if(reset != null)
        {
          this.ARFDoFindTarget = null;
        }
        if(reset != null)
        {
          this.ARFPDoFindTarget = null;
        }
        break;
      }
      case 4:
      {
        this.ARFSDoSkill = reset;
        if(reset != null)
        {
          this.ARFDoSkill = null;
        }
        if(reset != null)
        {
          this.ARFPDoSkill = null;
        }
        break;
      }
      case 5:
      {
        this.ARFSDoPickItem = reset;
        if(reset != null)
        {
          this.ARFDoPickItem = null;
        }
        if(reset != null)
        {
          this.ARFPDoPickItem = null;
        }
        break;
      }
      case 6:
      {
        this.ARFSDoAttack = reset;
        if(reset != null)
        {
          this.ARFDoAttack = null;
        }
        if(reset != null)
        {
          this.ARFPDoAttack = null;
        }
        break;
      }
      case 7:
      {
        this.ARFSDoCometoEnemy = reset;
        if(reset != null)
        {
          this.ARFDoCometoEnemy = null;
        }
        if(reset != null)
        {
          this.ARFPDoCometoEnemy = null;
        }
        break;
      }
      case 8:
      {
        this.ARFSDoSelfHealing = reset;
        if(reset != null)
        {
          this.ARFDoSelfHealing = null;
        }
        if(reset != null)
        {
          this.ARFPDoSelfHealing = null;
        }
        break;
      }
      default:
      {
        // Logged without throwing, like the other setters.
        Behave.Runtime.Resources.LogError("Unable to register reset forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + ".");
        break;
      }
    }
  }
  
  /// <summary>
  /// Overload for the parameterless property tick form. A non-null value clears the full and short
  /// tick slots. It is the last one TickAgent tries, so it decides the result only when stored
  /// alone.
  /// </summary>
  public override void SetTickForward(System.Int32 id, Behave.Runtime.TickForwardProperty tick)
  {
    switch(id)
    {
      case 3:
      {
        this.ATFPDoFindTarget = tick;
        if(tick != null)
        {
          this.ATFDoFindTarget = null;
        }
        if(tick != null)
        {
          this.ATFSDoFindTarget = null;
        }
        break;
      }
      case 4:
      {
        this.ATFPDoSkill = tick;
        if(tick != null)
        {
          this.ATFDoSkill = null;
        }
        if(tick != null)
        {
          this.ATFSDoSkill = null;
        }
        break;
      }
      case 5:
      {
        this.ATFPDoPickItem = tick;
        if(tick != null)
        {
          this.ATFDoPickItem = null;
        }
        if(tick != null)
        {
          this.ATFSDoPickItem = null;
        }
        break;
      }
      case 6:
      {
        this.ATFPDoAttack = tick;
        if(tick != null)
        {
          this.ATFDoAttack = null;
        }
        if(tick != null)
        {
          this.ATFSDoAttack = null;
        }
        break;
      }
      case 7:
      {
        this.ATFPDoCometoEnemy = tick;
        if(tick != null)
        {
          this.ATFDoCometoEnemy = null;
        }
        if(tick != null)
        {
          this.ATFSDoCometoEnemy = null;
        }
        break;
      }
      case 8:
      {
        this.ATFPDoSelfHealing = tick;
        if(tick != null)
        {
          this.ATFDoSelfHealing = null;
        }
        if(tick != null)
        {
          this.ATFSDoSelfHealing = null;
        }
        break;
      }
      default:
      {
        // Logged without throwing, like the other setters.
        Behave.Runtime.Resources.LogError("Unable to register tick forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + ".");
        break;
      }
    }
  }
  
  /// <summary>
  /// Overload for the property reset form, which ResetAgent calls with Success. A non-null value
  /// clears the full and short reset slots.
  /// </summary>
  public override void SetResetForward(System.Int32 id, Behave.Runtime.ResetForwardProperty reset)
  {
    switch(id)
    {
      case 3:
      {
        this.ARFPDoFindTarget = reset;
        if(reset != null)
        {
          this.ARFDoFindTarget = null;
        }
        if(reset != null)
        {
          this.ARFSDoFindTarget = null;
        }
        break;
      }
      case 4:
      {
        this.ARFPDoSkill = reset;
        if(reset != null)
        {
          this.ARFDoSkill = null;
        }
        if(reset != null)
        {
          this.ARFSDoSkill = null;
        }
        break;
      }
      case 5:
      {
        this.ARFPDoPickItem = reset;
        if(reset != null)
        {
          this.ARFDoPickItem = null;
        }
        if(reset != null)
        {
          this.ARFSDoPickItem = null;
        }
        break;
      }
      case 6:
      {
        this.ARFPDoAttack = reset;
        if(reset != null)
        {
          this.ARFDoAttack = null;
        }
        if(reset != null)
        {
          this.ARFSDoAttack = null;
        }
        break;
      }
      case 7:
      {
        this.ARFPDoCometoEnemy = reset;
        if(reset != null)
        {
          this.ARFDoCometoEnemy = null;
        }
        if(reset != null)
        {
          this.ARFSDoCometoEnemy = null;
        }
        break;
      }
      case 8:
      {
        this.ARFPDoSelfHealing = reset;
        if(reset != null)
        {
          this.ARFDoSelfHealing = null;
        }
        if(reset != null)
        {
          this.ARFSDoSelfHealing = null;
        }
        break;
      }
      default:
      {
        // Logged without throwing, like the other setters.
        Behave.Runtime.Resources.LogError("Unable to register reset forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + ".");
        break;
      }
    }
  }
  
  /// <summary>
  /// Binds forwards for all six actions from public instance members of target, one block per
  /// action in id order 3 to 8. For an action X, it looks for InitXAction, TickXAction and
  /// ResetXAction, first with the parameters (Tree, string, float, IAgent, object) and then with a
  /// Tree only. A public BehaveResult property XAction then fills a missing tick through its getter
  /// or a missing reset through its setter. Members it does not find leave the current slots
  /// unchanged.
  /// </summary>
  public override void ReflectForwards(object target)
  {
    // A null target binds nothing and leaves any existing forwards in place.
    if(target != null)
    {
      // Uses the runtime type, so members declared on the target's own class are found.
      var targetType = target.GetType();
      {
        // The five-parameter form is looked up first. If it exists with the right return type, the
        // one-parameter form is never consulted.
        var targetFI = targetType.GetMethod("InitDoFindTargetAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object)}, null);
        // A method with the right name and parameters but a non-BehaveResult return is treated as
        // absent, so the shorter form or the property can still be used.
        if((targetFI != null) && (!ReferenceEquals(targetFI.ReturnType, typeof(Behave.Runtime.BehaveResult))))
        {
          targetFI = null;
        }
        System.Reflection.MethodInfo targetFI2 = targetType.GetMethod("TickDoFindTargetAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object)}, null);
        if((targetFI2 != null) && (!ReferenceEquals(targetFI2.ReturnType, typeof(Behave.Runtime.BehaveResult))))
        {
          targetFI2 = null;
        }
        System.Reflection.MethodInfo targetFI3 = targetType.GetMethod("ResetDoFindTargetAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object)}, null);
        // Reset methods must return void. Any other return type discards the match.
        if((targetFI3 != null) && (!ReferenceEquals(targetFI3.ReturnType, typeof(void))))
        {
          targetFI3 = null;
        }
        // These flags record which form was found, so that the delegate type created later matches
        // that form's signature.
        bool hasShortenedSignatureInitForward = false;
        bool hasShortenedSignatureTickForward = false;
        bool hasShortenedSignatureResetForward = false;
        bool isPropertyTickForwardShort = false;
        bool isPropertyResetForwardShort = false;
        // Fallback to the one-argument form, tried only when no valid full form exists.
        if(targetFI == null)
        {
          targetFI = targetType.GetMethod("InitDoFindTargetAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree)}, null);
          if((targetFI != null) && (!ReferenceEquals(targetFI.ReturnType, typeof(Behave.Runtime.BehaveResult))))
          {
            targetFI = null;
          }
          if(targetFI != null)
          {
            hasShortenedSignatureInitForward = true;
          }
        }
        if(targetFI2 == null)
        {
          targetFI2 = targetType.GetMethod("TickDoFindTargetAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree)}, null);
          if((targetFI2 != null) && (!ReferenceEquals(targetFI2.ReturnType, typeof(Behave.Runtime.BehaveResult))))
          {
            targetFI2 = null;
          }
          if(targetFI2 != null)
          {
            hasShortenedSignatureTickForward = true;
          }
        }
        if(targetFI3 == null)
        {
          targetFI3 = targetType.GetMethod("ResetDoFindTargetAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree)}, null);
          if((targetFI3 != null) && (!ReferenceEquals(targetFI3.ReturnType, typeof(void))))
          {
            targetFI3 = null;
          }
          if(targetFI3 != null)
          {
            hasShortenedSignatureResetForward = true;
          }
        }
        // Matched by name, by BehaveResult type and by having no index parameters. It fills tick
        // and reset independently, so a target may pair, for example, a TickDoFindTargetAction
        // method with this property's setter for resets.
        System.Reflection.PropertyInfo targetPI = targetType.GetProperty("DoFindTargetAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, typeof(Behave.Runtime.BehaveResult), new System.Type[]{}, null);
        if(targetPI != null)
        {
          if(targetFI2 == null)
          {
            // If the property has no public getter, GetGetMethod returns null and no tick forward
            // is bound, even though the property flag is set.
            targetFI2 = targetPI.GetGetMethod();
            isPropertyTickForwardShort = true;
          }
          if(targetFI3 == null)
          {
            // A read-only property yields no setter here, so the reset slot for id 3 is left as it
            // was.
            targetFI3 = targetPI.GetSetMethod();
            isPropertyResetForwardShort = true;
          }
        }
        // Init has no property form, so it is bound only from a method.
        if(targetFI != null)
        {
          if(hasShortenedSignatureInitForward)
          {
            this.SetInitForward(3, ((Behave.Runtime.TickForwardShort)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, targetFI))));
          }
          else
          {
            this.SetInitForward(3, ((Behave.Runtime.TickForward)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, targetFI))));
          }
        }
        if(targetFI2 != null)
        {
          // Checked before hasShortenedSignatureTickForward, since a getter taken from the
          // property leaves that flag false and would otherwise be bound as a full-signature
          // delegate.
          if(isPropertyTickForwardShort)
          {
            this.SetTickForward(3, ((Behave.Runtime.TickForwardProperty)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, targetFI2))));
          }
          else if(hasShortenedSignatureTickForward)
          {
            this.SetTickForward(3, ((Behave.Runtime.TickForwardShort)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, targetFI2))));
          }
          else
          {
            this.SetTickForward(3, ((Behave.Runtime.TickForward)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, targetFI2))));
          }
        }
        if(targetFI3 != null)
        {
          if(isPropertyResetForwardShort)
          {
            this.SetResetForward(3, ((Behave.Runtime.ResetForwardProperty)(Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, targetFI3))));
          }
          else if(hasShortenedSignatureResetForward)
          {
            this.SetResetForward(3, ((Behave.Runtime.ResetForwardShort)(Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, targetFI3))));
          }
          else
          {
            this.SetResetForward(3, ((Behave.Runtime.ResetForward)(Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, targetFI3))));
          }
        }
      }
      {
        // Same lookup for DoSkill, bound to id 4.
        var targetFI = targetType.GetMethod("InitDoSkillAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object)}, null);
        if((targetFI != null) && (!ReferenceEquals(targetFI.ReturnType, typeof(Behave.Runtime.BehaveResult))))
        {
          targetFI = null;
        }
        System.Reflection.MethodInfo targetFI2 = targetType.GetMethod("TickDoSkillAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object)}, null);
        if((targetFI2 != null) && (!ReferenceEquals(targetFI2.ReturnType, typeof(Behave.Runtime.BehaveResult))))
        {
          targetFI2 = null;
        }
        System.Reflection.MethodInfo targetFI3 = targetType.GetMethod("ResetDoSkillAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object)}, null);
        if((targetFI3 != null) && (!ReferenceEquals(targetFI3.ReturnType, typeof(void))))
        {
          targetFI3 = null;
        }
        bool hasShortenedSignatureInitForward = false;
        bool hasShortenedSignatureTickForward = false;
        bool hasShortenedSignatureResetForward = false;
        bool isPropertyTickForwardShort = false;
        bool isPropertyResetForwardShort = false;
        if(targetFI == null)
        {
          targetFI = targetType.GetMethod("InitDoSkillAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree)}, null);
          if((targetFI != null) && (!ReferenceEquals(targetFI.ReturnType, typeof(Behave.Runtime.BehaveResult))))
          {
            targetFI = null;
          }
          if(targetFI != null)
          {
            hasShortenedSignatureInitForward = true;
          }
        }
        if(targetFI2 == null)
        {
          targetFI2 = targetType.GetMethod("TickDoSkillAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree)}, null);
          if((targetFI2 != null) && (!ReferenceEquals(targetFI2.ReturnType, typeof(Behave.Runtime.BehaveResult))))
          {
            targetFI2 = null;
          }
          if(targetFI2 != null)
          {
            hasShortenedSignatureTickForward = true;
          }
        }
        if(targetFI3 == null)
        {
          targetFI3 = targetType.GetMethod("ResetDoSkillAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree)}, null);
          if((targetFI3 != null) && (!ReferenceEquals(targetFI3.ReturnType, typeof(void))))
          {
            targetFI3 = null;
          }
          if(targetFI3 != null)
          {
            hasShortenedSignatureResetForward = true;
          }
        }
        // The property form for DoSkill, used only for the slots that no method filled.
        System.Reflection.PropertyInfo targetPI = targetType.GetProperty("DoSkillAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, typeof(Behave.Runtime.BehaveResult), new System.Type[]{}, null);
        if(targetPI != null)
        {
          if(targetFI2 == null)
          {
            targetFI2 = targetPI.GetGetMethod();
            isPropertyTickForwardShort = true;
          }
          if(targetFI3 == null)
          {
            targetFI3 = targetPI.GetSetMethod();
            isPropertyResetForwardShort = true;
          }
        }
        if(targetFI != null)
        {
          if(hasShortenedSignatureInitForward)
          {
            // The id passed here must match the setters' cases and TickAgent's switch. Any other
            // id would only be logged by the default branch.
            this.SetInitForward(4, ((Behave.Runtime.TickForwardShort)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, targetFI))));
          }
          else
          {
            this.SetInitForward(4, ((Behave.Runtime.TickForward)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, targetFI))));
          }
        }
        if(targetFI2 != null)
        {
          if(isPropertyTickForwardShort)
          {
            this.SetTickForward(4, ((Behave.Runtime.TickForwardProperty)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, targetFI2))));
          }
          else if(hasShortenedSignatureTickForward)
          {
            this.SetTickForward(4, ((Behave.Runtime.TickForwardShort)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, targetFI2))));
          }
          else
          {
            this.SetTickForward(4, ((Behave.Runtime.TickForward)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, targetFI2))));
          }
        }
        if(targetFI3 != null)
        {
          if(isPropertyResetForwardShort)
          {
            this.SetResetForward(4, ((Behave.Runtime.ResetForwardProperty)(Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, targetFI3))));
          }
          else if(hasShortenedSignatureResetForward)
          {
            this.SetResetForward(4, ((Behave.Runtime.ResetForwardShort)(Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, targetFI3))));
          }
          else
          {
            this.SetResetForward(4, ((Behave.Runtime.ResetForward)(Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, targetFI3))));
          }
        }
      }
      {
        // Same lookup for DoPickItem, bound to id 5.
        var targetFI = targetType.GetMethod("InitDoPickItemAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object)}, null);
        if((targetFI != null) && (!ReferenceEquals(targetFI.ReturnType, typeof(Behave.Runtime.BehaveResult))))
        {
          targetFI = null;
        }
        System.Reflection.MethodInfo targetFI2 = targetType.GetMethod("TickDoPickItemAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object)}, null);
        if((targetFI2 != null) && (!ReferenceEquals(targetFI2.ReturnType, typeof(Behave.Runtime.BehaveResult))))
        {
          targetFI2 = null;
        }
        System.Reflection.MethodInfo targetFI3 = targetType.GetMethod("ResetDoPickItemAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object)}, null);
        if((targetFI3 != null) && (!ReferenceEquals(targetFI3.ReturnType, typeof(void))))
        {
          targetFI3 = null;
        }
        bool hasShortenedSignatureInitForward = false;
        bool hasShortenedSignatureTickForward = false;
        bool hasShortenedSignatureResetForward = false;
        bool isPropertyTickForwardShort = false;
        bool isPropertyResetForwardShort = false;
        if(targetFI == null)
        {
          targetFI = targetType.GetMethod("InitDoPickItemAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree)}, null);
          if((targetFI != null) && (!ReferenceEquals(targetFI.ReturnType, typeof(Behave.Runtime.BehaveResult))))
          {
            targetFI = null;
          }
          if(targetFI != null)
          {
            hasShortenedSignatureInitForward = true;
          }
        }
        if(targetFI2 == null)
        {
          targetFI2 = targetType.GetMethod("TickDoPickItemAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree)}, null);
          if((targetFI2 != null) && (!ReferenceEquals(targetFI2.ReturnType, typeof(Behave.Runtime.BehaveResult))))
          {
            targetFI2 = null;
          }
          if(targetFI2 != null)
          {
            hasShortenedSignatureTickForward = true;
          }
        }
        if(targetFI3 == null)
        {
          targetFI3 = targetType.GetMethod("ResetDoPickItemAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree)}, null);
          if((targetFI3 != null) && (!ReferenceEquals(targetFI3.ReturnType, typeof(void))))
          {
            targetFI3 = null;
          }
          if(targetFI3 != null)
          {
            hasShortenedSignatureResetForward = true;
          }
        }
        // Property fallback for DoPickItem, used independently for tick and reset.
        System.Reflection.PropertyInfo targetPI = targetType.GetProperty("DoPickItemAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, typeof(Behave.Runtime.BehaveResult), new System.Type[]{}, null);
        if(targetPI != null)
        {
          if(targetFI2 == null)
          {
            targetFI2 = targetPI.GetGetMethod();
            isPropertyTickForwardShort = true;
          }
          if(targetFI3 == null)
          {
            targetFI3 = targetPI.GetSetMethod();
            isPropertyResetForwardShort = true;
          }
        }
        if(targetFI != null)
        {
          if(hasShortenedSignatureInitForward)
          {
            // Storing a non-null short init here clears any full-signature init that id 5 held
            // before.
            this.SetInitForward(5, ((Behave.Runtime.TickForwardShort)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, targetFI))));
          }
          else
          {
            this.SetInitForward(5, ((Behave.Runtime.TickForward)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, targetFI))));
          }
        }
        if(targetFI2 != null)
        {
          if(isPropertyTickForwardShort)
          {
            this.SetTickForward(5, ((Behave.Runtime.TickForwardProperty)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, targetFI2))));
          }
          else if(hasShortenedSignatureTickForward)
          {
            this.SetTickForward(5, ((Behave.Runtime.TickForwardShort)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, targetFI2))));
          }
          else
          {
            this.SetTickForward(5, ((Behave.Runtime.TickForward)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, targetFI2))));
          }
        }
        if(targetFI3 != null)
        {
          if(isPropertyResetForwardShort)
          {
            this.SetResetForward(5, ((Behave.Runtime.ResetForwardProperty)(Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, targetFI3))));
          }
          else if(hasShortenedSignatureResetForward)
          {
            this.SetResetForward(5, ((Behave.Runtime.ResetForwardShort)(Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, targetFI3))));
          }
          else
          {
            this.SetResetForward(5, ((Behave.Runtime.ResetForward)(Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, targetFI3))));
          }
        }
      }
      {
        // Same lookup for DoAttack, bound to id 6.
        var targetFI = targetType.GetMethod("InitDoAttackAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object)}, null);
        if((targetFI != null) && (!ReferenceEquals(targetFI.ReturnType, typeof(Behave.Runtime.BehaveResult))))
        {
          targetFI = null;
        }
        System.Reflection.MethodInfo targetFI2 = targetType.GetMethod("TickDoAttackAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object)}, null);
        if((targetFI2 != null) && (!ReferenceEquals(targetFI2.ReturnType, typeof(Behave.Runtime.BehaveResult))))
        {
          targetFI2 = null;
        }
        System.Reflection.MethodInfo targetFI3 = targetType.GetMethod("ResetDoAttackAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object)}, null);
        if((targetFI3 != null) && (!ReferenceEquals(targetFI3.ReturnType, typeof(void))))
        {
          targetFI3 = null;
        }
        bool hasShortenedSignatureInitForward = false;
        bool hasShortenedSignatureTickForward = false;
        bool hasShortenedSignatureResetForward = false;
        bool isPropertyTickForwardShort = false;
        bool isPropertyResetForwardShort = false;
        if(targetFI == null)
        {
          targetFI = targetType.GetMethod("InitDoAttackAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree)}, null);
          if((targetFI != null) && (!ReferenceEquals(targetFI.ReturnType, typeof(Behave.Runtime.BehaveResult))))
          {
            targetFI = null;
          }
          if(targetFI != null)
          {
            hasShortenedSignatureInitForward = true;
          }
        }
        if(targetFI2 == null)
        {
          targetFI2 = targetType.GetMethod("TickDoAttackAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree)}, null);
          if((targetFI2 != null) && (!ReferenceEquals(targetFI2.ReturnType, typeof(Behave.Runtime.BehaveResult))))
          {
            targetFI2 = null;
          }
          if(targetFI2 != null)
          {
            hasShortenedSignatureTickForward = true;
          }
        }
        if(targetFI3 == null)
        {
          targetFI3 = targetType.GetMethod("ResetDoAttackAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree)}, null);
          if((targetFI3 != null) && (!ReferenceEquals(targetFI3.ReturnType, typeof(void))))
          {
            targetFI3 = null;
          }
          if(targetFI3 != null)
          {
            hasShortenedSignatureResetForward = true;
          }
        }
        // Property fallback for DoAttack. Its getter is used only if neither tick method was
        // found.
        System.Reflection.PropertyInfo targetPI = targetType.GetProperty("DoAttackAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, typeof(Behave.Runtime.BehaveResult), new System.Type[]{}, null);
        if(targetPI != null)
        {
          if(targetFI2 == null)
          {
            targetFI2 = targetPI.GetGetMethod();
            isPropertyTickForwardShort = true;
          }
          if(targetFI3 == null)
          {
            targetFI3 = targetPI.GetSetMethod();
            isPropertyResetForwardShort = true;
          }
        }
        if(targetFI != null)
        {
          if(hasShortenedSignatureInitForward)
          {
            this.SetInitForward(6, ((Behave.Runtime.TickForwardShort)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, targetFI))));
          }
          else
          {
            this.SetInitForward(6, ((Behave.Runtime.TickForward)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, targetFI))));
          }
        }
        if(targetFI2 != null)
        {
          if(isPropertyTickForwardShort)
          {
            this.SetTickForward(6, ((Behave.Runtime.TickForwardProperty)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, targetFI2))));
          }
          else if(hasShortenedSignatureTickForward)
          {
            this.SetTickForward(6, ((Behave.Runtime.TickForwardShort)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, targetFI2))));
          }
          else
          {
            this.SetTickForward(6, ((Behave.Runtime.TickForward)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, targetFI2))));
          }
        }
        if(targetFI3 != null)
        {
          if(isPropertyResetForwardShort)
          {
            this.SetResetForward(6, ((Behave.Runtime.ResetForwardProperty)(Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, targetFI3))));
          }
          else if(hasShortenedSignatureResetForward)
          {
            this.SetResetForward(6, ((Behave.Runtime.ResetForwardShort)(Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, targetFI3))));
          }
          else
          {
            this.SetResetForward(6, ((Behave.Runtime.ResetForward)(Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, targetFI3))));
          }
        }
      }
      {
        // Same lookup for DoCometoEnemy, bound to id 7.
        var targetFI = targetType.GetMethod("InitDoCometoEnemyAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object)}, null);
        if((targetFI != null) && (!ReferenceEquals(targetFI.ReturnType, typeof(Behave.Runtime.BehaveResult))))
        {
          targetFI = null;
        }
        System.Reflection.MethodInfo targetFI2 = targetType.GetMethod("TickDoCometoEnemyAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object)}, null);
        if((targetFI2 != null) && (!ReferenceEquals(targetFI2.ReturnType, typeof(Behave.Runtime.BehaveResult))))
        {
          targetFI2 = null;
        }
        System.Reflection.MethodInfo targetFI3 = targetType.GetMethod("ResetDoCometoEnemyAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object)}, null);
        if((targetFI3 != null) && (!ReferenceEquals(targetFI3.ReturnType, typeof(void))))
        {
          targetFI3 = null;
        }
        bool hasShortenedSignatureInitForward = false;
        bool hasShortenedSignatureTickForward = false;
        bool hasShortenedSignatureResetForward = false;
        bool isPropertyTickForwardShort = false;
        bool isPropertyResetForwardShort = false;
        if(targetFI == null)
        {
          targetFI = targetType.GetMethod("InitDoCometoEnemyAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree)}, null);
          if((targetFI != null) && (!ReferenceEquals(targetFI.ReturnType, typeof(Behave.Runtime.BehaveResult))))
          {
            targetFI = null;
          }
          if(targetFI != null)
          {
            hasShortenedSignatureInitForward = true;
          }
        }
        if(targetFI2 == null)
        {
          targetFI2 = targetType.GetMethod("TickDoCometoEnemyAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree)}, null);
          if((targetFI2 != null) && (!ReferenceEquals(targetFI2.ReturnType, typeof(Behave.Runtime.BehaveResult))))
          {
            targetFI2 = null;
          }
          if(targetFI2 != null)
          {
            hasShortenedSignatureTickForward = true;
          }
        }
        if(targetFI3 == null)
        {
          targetFI3 = targetType.GetMethod("ResetDoCometoEnemyAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree)}, null);
          if((targetFI3 != null) && (!ReferenceEquals(targetFI3.ReturnType, typeof(void))))
          {
            targetFI3 = null;
          }
          if(targetFI3 != null)
          {
            hasShortenedSignatureResetForward = true;
          }
        }
        // Property fallback for DoCometoEnemy. Its setter is used only if neither reset method was
        // found.
        System.Reflection.PropertyInfo targetPI = targetType.GetProperty("DoCometoEnemyAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, typeof(Behave.Runtime.BehaveResult), new System.Type[]{}, null);
        if(targetPI != null)
        {
          if(targetFI2 == null)
          {
            targetFI2 = targetPI.GetGetMethod();
            isPropertyTickForwardShort = true;
          }
          if(targetFI3 == null)
          {
            targetFI3 = targetPI.GetSetMethod();
            isPropertyResetForwardShort = true;
          }
        }
        if(targetFI != null)
        {
          if(hasShortenedSignatureInitForward)
          {
            this.SetInitForward(7, ((Behave.Runtime.TickForwardShort)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, targetFI))));
          }
          else
          {
            this.SetInitForward(7, ((Behave.Runtime.TickForward)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, targetFI))));
          }
        }
        if(targetFI2 != null)
        {
          if(isPropertyTickForwardShort)
          {
            this.SetTickForward(7, ((Behave.Runtime.TickForwardProperty)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, targetFI2))));
          }
          else if(hasShortenedSignatureTickForward)
          {
            this.SetTickForward(7, ((Behave.Runtime.TickForwardShort)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, targetFI2))));
          }
          else
          {
            this.SetTickForward(7, ((Behave.Runtime.TickForward)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, targetFI2))));
          }
        }
        if(targetFI3 != null)
        {
          if(isPropertyResetForwardShort)
          {
            this.SetResetForward(7, ((Behave.Runtime.ResetForwardProperty)(Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, targetFI3))));
          }
          else if(hasShortenedSignatureResetForward)
          {
            this.SetResetForward(7, ((Behave.Runtime.ResetForwardShort)(Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, targetFI3))));
          }
          else
          {
            this.SetResetForward(7, ((Behave.Runtime.ResetForward)(Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, targetFI3))));
          }
        }
      }
      {
        // Same lookup for DoSelfHealing, bound to id 8, the last block.
        var targetFI = targetType.GetMethod("InitDoSelfHealingAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object)}, null);
        if((targetFI != null) && (!ReferenceEquals(targetFI.ReturnType, typeof(Behave.Runtime.BehaveResult))))
        {
          targetFI = null;
        }
        System.Reflection.MethodInfo targetFI2 = targetType.GetMethod("TickDoSelfHealingAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object)}, null);
        if((targetFI2 != null) && (!ReferenceEquals(targetFI2.ReturnType, typeof(Behave.Runtime.BehaveResult))))
        {
          targetFI2 = null;
        }
        System.Reflection.MethodInfo targetFI3 = targetType.GetMethod("ResetDoSelfHealingAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object)}, null);
        if((targetFI3 != null) && (!ReferenceEquals(targetFI3.ReturnType, typeof(void))))
        {
          targetFI3 = null;
        }
        bool hasShortenedSignatureInitForward = false;
        bool hasShortenedSignatureTickForward = false;
        bool hasShortenedSignatureResetForward = false;
        bool isPropertyTickForwardShort = false;
        bool isPropertyResetForwardShort = false;
        if(targetFI == null)
        {
          targetFI = targetType.GetMethod("InitDoSelfHealingAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree)}, null);
          if((targetFI != null) && (!ReferenceEquals(targetFI.ReturnType, typeof(Behave.Runtime.BehaveResult))))
          {
            targetFI = null;
          }
          if(targetFI != null)
          {
            hasShortenedSignatureInitForward = true;
          }
        }
        if(targetFI2 == null)
        {
          targetFI2 = targetType.GetMethod("TickDoSelfHealingAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree)}, null);
          if((targetFI2 != null) && (!ReferenceEquals(targetFI2.ReturnType, typeof(Behave.Runtime.BehaveResult))))
          {
            targetFI2 = null;
          }
          if(targetFI2 != null)
          {
            hasShortenedSignatureTickForward = true;
          }
        }
        if(targetFI3 == null)
        {
          targetFI3 = targetType.GetMethod("ResetDoSelfHealingAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, new System.Type[]{typeof(Behave.Runtime.Tree)}, null);
          if((targetFI3 != null) && (!ReferenceEquals(targetFI3.ReturnType, typeof(void))))
          {
            targetFI3 = null;
          }
          if(targetFI3 != null)
          {
            hasShortenedSignatureResetForward = true;
          }
        }
        // Property fallback for DoSelfHealing, used independently for tick and reset like the
        // earlier blocks.
        System.Reflection.PropertyInfo targetPI = targetType.GetProperty("DoSelfHealingAction", (System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, typeof(Behave.Runtime.BehaveResult), new System.Type[]{}, null);
        if(targetPI != null)
        {
          if(targetFI2 == null)
          {
            targetFI2 = targetPI.GetGetMethod();
            isPropertyTickForwardShort = true;
          }
          if(targetFI3 == null)
          {
            targetFI3 = targetPI.GetSetMethod();
            isPropertyResetForwardShort = true;
          }
        }
        if(targetFI != null)
        {
          if(hasShortenedSignatureInitForward)
          {
            this.SetInitForward(8, ((Behave.Runtime.TickForwardShort)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, targetFI))));
          }
          else
          {
            this.SetInitForward(8, ((Behave.Runtime.TickForward)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, targetFI))));
          }
        }
        if(targetFI2 != null)
        {
          if(isPropertyTickForwardShort)
          {
            this.SetTickForward(8, ((Behave.Runtime.TickForwardProperty)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, targetFI2))));
          }
          else if(hasShortenedSignatureTickForward)
          {
            this.SetTickForward(8, ((Behave.Runtime.TickForwardShort)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, targetFI2))));
          }
          else
          {
            this.SetTickForward(8, ((Behave.Runtime.TickForward)(Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, targetFI2))));
          }
        }
        if(targetFI3 != null)
        {
          if(isPropertyResetForwardShort)
          {
            this.SetResetForward(8, ((Behave.Runtime.ResetForwardProperty)(Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, targetFI3))));
          }
          else if(hasShortenedSignatureResetForward)
          {
            this.SetResetForward(8, ((Behave.Runtime.ResetForwardShort)(Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, targetFI3))));
          }
          else
          {
            this.SetResetForward(8, ((Behave.Runtime.ResetForward)(Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, targetFI3))));
          }
        }
      }
    }
  }
  
  /// <summary>
  /// Clears all 48 delegate slots, eight per action. Every action then falls back to agent.Tick and
  /// agent.Reset until forwards are bound again. Node progress and the tracking fields are left as
  /// they are.
  /// </summary>
  public override void ResetForwards()
  {
    AIFDoFindTarget = null;
    AIFSDoFindTarget = null;
    ATFDoFindTarget = null;
    ATFSDoFindTarget = null;
    ATFPDoFindTarget = null;
    ARFDoFindTarget = null;
    ARFSDoFindTarget = null;
    ARFPDoFindTarget = null;
    AIFDoSkill = null;
    AIFSDoSkill = null;
    ATFDoSkill = null;
    ATFSDoSkill = null;
    ATFPDoSkill = null;
    ARFDoSkill = null;
    ARFSDoSkill = null;
    ARFPDoSkill = null;
    AIFDoPickItem = null;
    AIFSDoPickItem = null;
    ATFDoPickItem = null;
    ATFSDoPickItem = null;
    ATFPDoPickItem = null;
    ARFDoPickItem = null;
    ARFSDoPickItem = null;
    ARFPDoPickItem = null;
    AIFDoAttack = null;
    AIFSDoAttack = null;
    ATFDoAttack = null;
    ATFSDoAttack = null;
    ATFPDoAttack = null;
    ARFDoAttack = null;
    ARFSDoAttack = null;
    ARFPDoAttack = null;
    AIFDoCometoEnemy = null;
    AIFSDoCometoEnemy = null;
    ATFDoCometoEnemy = null;
    ATFSDoCometoEnemy = null;
    ATFPDoCometoEnemy = null;
    ARFDoCometoEnemy = null;
    ARFSDoCometoEnemy = null;
    ARFPDoCometoEnemy = null;
    AIFDoSelfHealing = null;
    AIFSDoSelfHealing = null;
    ATFDoSelfHealing = null;
    ATFSDoSelfHealing = null;
    ATFPDoSelfHealing = null;
    ARFDoSelfHealing = null;
    ARFSDoSelfHealing = null;
    ARFPDoSelfHealing = null;
  }
  
  #pragma warning disable 162
  /// <summary>
  /// True means the next TickAgent call for id 3 is a fresh start and runs the init delegate. It
  /// turns false only while the action returns Running.
  /// </summary>
  private bool init0 = true;
  /// <summary>
  /// Backing field for ActiveReferenceTree. SetActiveComponent sets it to null on every node
  /// change.
  /// </summary>
  private Behave.Runtime.Tree m_ActiveReferenceTree = null;
  /// <summary>
  /// Marks that Tick0 has run since the last Reset0, so Reset0 sends ResetAgent only to an action
  /// that was started.
  /// </summary>
  private bool rst0 = false;
  /// <summary>
  /// Leaf for id 3 (component 0), the second member of the Tick8 pair. It dispatches through
  /// sender, so when another tree is the sender, that tree's forwards or agent fallback handle the
  /// action. A Success or Failure resets the leaf at once, which sends ResetAgent for id 3.
  /// </summary>
  private Behave.Runtime.BehaveResult Tick0(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    this.rst0 = true;
    SetActiveComponent(0);
    {
      var result = sender.TickAgent(agent, 3, this.init0, sender, "", (float)(0), data);
      // Recorded on the sender after the call, so it names the action even if that action failed.
      sender.LastTickedAction = 3;
      // Example: Running sets init0 to false, so the next call passes init false and continues the
      // action. Success or Failure sets init0 to true here, and Reset0 sets it again.
      this.init0 = !(result == Behave.Runtime.BehaveResult.Running);
      if(result == Behave.Runtime.BehaveResult.Success)
      {
        this.Reset0(agent, sender, data);
        return Behave.Runtime.BehaveResult.Success;
      }
      if(result == Behave.Runtime.BehaveResult.Failure)
      {
        this.Reset0(agent, sender, data);
        return Behave.Runtime.BehaveResult.Failure;
      }
    }
    return Behave.Runtime.BehaveResult.Running;
  }
  
  /// <summary>
  /// The rst0 guard makes repeated resets send ResetAgent at most once per run. For example, Reset8
  /// finds nothing to do for a leaf that already reset itself on Success.
  /// </summary>
  private void Reset0(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    if(!this.rst0)
    {
      return;
    }
    this.init0 = true;
    // Sent through sender, the same object that received the TickAgent call.
    sender.ResetAgent(agent, 3, sender, "", (float)(0), data);
    this.rst0 = false;
  }
  #pragma warning restore 162
  
  #pragma warning disable 162
  /// <summary>
  /// Fresh-start flag for the DoSkill leaf, with the same meaning as init0.
  /// </summary>
  private bool init1 = true;
  private bool rst1 = false;
  /// <summary>
  /// Leaf for id 4 (component 1), the second choice of the Tick6 selector. It is reached only after
  /// the DoSelfHealing leaf has failed in the current run.
  /// </summary>
  private Behave.Runtime.BehaveResult Tick1(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    this.rst1 = true;
    SetActiveComponent(1);
    {
      // init1 is true the first time the selector reaches this leaf after any reset, so the init
      // delegate for id 4 runs then.
      var result = sender.TickAgent(agent, 4, this.init1, sender, "", (float)(0), data);
      sender.LastTickedAction = 4;
      this.init1 = !(result == Behave.Runtime.BehaveResult.Running);
      if(result == Behave.Runtime.BehaveResult.Success)
      {
        this.Reset1(agent, sender, data);
        return Behave.Runtime.BehaveResult.Success;
      }
      if(result == Behave.Runtime.BehaveResult.Failure)
      {
        this.Reset1(agent, sender, data);
        return Behave.Runtime.BehaveResult.Failure;
      }
    }
    return Behave.Runtime.BehaveResult.Running;
  }
  
  /// <summary>
  /// Reset6 calls this even when the selector never reached this leaf. rst1 is then false and
  /// nothing is sent.
  /// </summary>
  private void Reset1(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    if(!this.rst1)
    {
      return;
    }
    this.init1 = true;
    sender.ResetAgent(agent, 4, sender, "", (float)(0), data);
    this.rst1 = false;
  }
  #pragma warning restore 162
  
  #pragma warning disable 162
  /// <summary>
  /// Fresh-start flag for the DoPickItem leaf.
  /// </summary>
  private bool init2 = true;
  private bool rst2 = false;
  /// <summary>
  /// Leaf for id 5 (component 2), the first member of the Tick8 pair. Once it has succeeded, Tick8
  /// stops ticking it and the leaf stays idle until Reset8.
  /// </summary>
  private Behave.Runtime.BehaveResult Tick2(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    this.rst2 = true;
    SetActiveComponent(2);
    {
      // Ticked before DoFindTarget in each Tick8 call, so on a shared call its TickAgent runs
      // first.
      var result = sender.TickAgent(agent, 5, this.init2, sender, "", (float)(0), data);
      sender.LastTickedAction = 5;
      this.init2 = !(result == Behave.Runtime.BehaveResult.Running);
      if(result == Behave.Runtime.BehaveResult.Success)
      {
        this.Reset2(agent, sender, data);
        return Behave.Runtime.BehaveResult.Success;
      }
      if(result == Behave.Runtime.BehaveResult.Failure)
      {
        this.Reset2(agent, sender, data);
        return Behave.Runtime.BehaveResult.Failure;
      }
    }
    return Behave.Runtime.BehaveResult.Running;
  }
  
  /// <summary>
  /// When DoFindTarget fails while this action is still Running, Reset8 reaches here with rst2
  /// true, and the running action receives ResetAgent.
  /// </summary>
  private void Reset2(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    if(!this.rst2)
    {
      return;
    }
    this.init2 = true;
    sender.ResetAgent(agent, 5, sender, "", (float)(0), data);
    this.rst2 = false;
  }
  #pragma warning restore 162
  
  #pragma warning disable 162
  /// <summary>
  /// Fresh-start flag for the DoAttack leaf.
  /// </summary>
  private bool init3 = true;
  private bool rst3 = false;
  /// <summary>
  /// Leaf for id 6 (component 3), the third choice of the selector. It is tried only after
  /// DoSelfHealing and DoSkill have failed.
  /// </summary>
  private Behave.Runtime.BehaveResult Tick3(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    this.rst3 = true;
    SetActiveComponent(3);
    {
      var result = sender.TickAgent(agent, 6, this.init3, sender, "", (float)(0), data);
      sender.LastTickedAction = 6;
      this.init3 = !(result == Behave.Runtime.BehaveResult.Running);
      if(result == Behave.Runtime.BehaveResult.Success)
      {
        this.Reset3(agent, sender, data);
        return Behave.Runtime.BehaveResult.Success;
      }
      if(result == Behave.Runtime.BehaveResult.Failure)
      {
        this.Reset3(agent, sender, data);
        return Behave.Runtime.BehaveResult.Failure;
      }
    }
    return Behave.Runtime.BehaveResult.Running;
  }
  
  /// <summary>
  /// Skipped by its guard when the selector ended before reaching DoAttack.
  /// </summary>
  private void Reset3(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    if(!this.rst3)
    {
      return;
    }
    this.init3 = true;
    sender.ResetAgent(agent, 6, sender, "", (float)(0), data);
    this.rst3 = false;
  }
  #pragma warning restore 162
  
  #pragma warning disable 162
  /// <summary>
  /// Fresh-start flag for the DoCometoEnemy leaf.
  /// </summary>
  private bool init4 = true;
  private bool rst4 = false;
  /// <summary>
  /// Leaf for id 7 (component 4), the last choice of the selector. Its Failure makes Tick6 fail,
  /// and with it the root sequence.
  /// </summary>
  private Behave.Runtime.BehaveResult Tick4(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    this.rst4 = true;
    SetActiveComponent(4);
    {
      var result = sender.TickAgent(agent, 7, this.init4, sender, "", (float)(0), data);
      sender.LastTickedAction = 7;
      this.init4 = !(result == Behave.Runtime.BehaveResult.Running);
      if(result == Behave.Runtime.BehaveResult.Success)
      {
        this.Reset4(agent, sender, data);
        return Behave.Runtime.BehaveResult.Success;
      }
      if(result == Behave.Runtime.BehaveResult.Failure)
      {
        this.Reset4(agent, sender, data);
        return Behave.Runtime.BehaveResult.Failure;
      }
    }
    return Behave.Runtime.BehaveResult.Running;
  }
  
  /// <summary>
  /// Sends ResetAgent for id 7 only if the selector got as far as this leaf.
  /// </summary>
  private void Reset4(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    if(!this.rst4)
    {
      return;
    }
    this.init4 = true;
    sender.ResetAgent(agent, 7, sender, "", (float)(0), data);
    this.rst4 = false;
  }
  #pragma warning restore 162
  
  #pragma warning disable 162
  /// <summary>
  /// Index of the child the root sequence is on: 0 is Tick8 and 1 is Tick6. It returns to 0 only
  /// through Reset5.
  /// </summary>
  private int idx5 = 0;
  /// <summary>
  /// Marks that the root has run since its last reset, so Reset5 cascades only when there is state
  /// to clear.
  /// </summary>
  private bool rst5 = false;
  /// <summary>
  /// Root sequence. Only the child at idx5 is ticked per call. A child's Success advances idx5 and
  /// returns Running, so the next child starts on the next call, not in the same one. A child's
  /// Failure fails the whole sequence, and Success of the second child ends it.
  /// </summary>
  private Behave.Runtime.BehaveResult Tick5(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    this.rst5 = true;
    SetActiveComponent(5);
    Behave.Runtime.BehaveResult result;
    switch(idx5)
    {
      case 0:
      {
        result = Tick8(agent, sender, data);
        break;
      }
      case 1:
      {
        result = Tick6(agent, sender, data);
        break;
      }
      default:
      {
        // An idx5 past the last child is treated as a finished sequence: the root resets and
        // reports Success.
        this.Reset5(agent, sender, data);
        return Behave.Runtime.BehaveResult.Success;
      }
    }
    switch(result)
    {
      case Behave.Runtime.BehaveResult.Success:
      {
        // Example: Tick8 succeeds, so idx5 becomes 1 and the root returns Running. On a later call
        // Tick6 succeeds, idx5 becomes 2, the root resets and returns Success.
        this.idx5 += 1;
        if(this.idx5 >= 2)
        {
          this.Reset5(agent, sender, data);
          return Behave.Runtime.BehaveResult.Success;
        }
        break;
      }
      case Behave.Runtime.BehaveResult.Failure:
      {
        // A Failure from either child is passed up after the reset, so the next Tick starts again
        // from Tick8.
        this.Reset5(agent, sender, data);
        return Behave.Runtime.BehaveResult.Failure;
      }
    }
    // Reached both on a child's Running and on the Success that only advanced idx5.
    return Behave.Runtime.BehaveResult.Running;
  }
  
  /// <summary>
  /// Resets both children. The two are independent, and each child's own guard decides whether it
  /// does anything.
  /// </summary>
  private void Reset5(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    if(!this.rst5)
    {
      return;
    }
    this.idx5 = 0;
    Reset8(agent, sender, data);
    Reset6(agent, sender, data);
    this.rst5 = false;
  }
  #pragma warning restore 162
  
  #pragma warning disable 162
  /// <summary>
  /// Index of the selector child being tried: 0 is SelfHealing, 1 is Skill, 2 is Attack and 3 is
  /// CometoEnemy.
  /// </summary>
  private int idx6 = 0;
  private bool rst6 = false;
  /// <summary>
  /// Selector over DoSelfHealing (Tick7), DoSkill (Tick1), DoAttack (Tick3) and DoCometoEnemy
  /// (Tick4), in that order. A child's Failure advances idx6 and returns Running, so at most one
  /// child is ticked per call. The first Success ends the selector with Success, and a fourth
  /// Failure ends it with Failure.
  /// </summary>
  private Behave.Runtime.BehaveResult Tick6(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    this.rst6 = true;
    SetActiveComponent(6);
    Behave.Runtime.BehaveResult result;
    switch(idx6)
    {
      case 0:
      {
        result = Tick7(agent, sender, data);
        break;
      }
      case 1:
      {
        result = Tick1(agent, sender, data);
        break;
      }
      case 2:
      {
        result = Tick3(agent, sender, data);
        break;
      }
      case 3:
      {
        result = Tick4(agent, sender, data);
        break;
      }
      default:
      {
        // An out-of-range idx6 is treated as all children having failed.
        this.Reset6(agent, sender, data);
        return Behave.Runtime.BehaveResult.Failure;
      }
    }
    switch(result)
    {
      case Behave.Runtime.BehaveResult.Failure:
      {
        // Example: SelfHealing fails (idx6 becomes 1, Running), then Skill fails (idx6 becomes 2,
        // Running), then Attack succeeds and the selector returns Success. That takes three calls
        // for this node.
        this.idx6 += 1;
        if(this.idx6 >= 4)
        {
          this.Reset6(agent, sender, data);
          return Behave.Runtime.BehaveResult.Failure;
        }
        break;
      }
      case Behave.Runtime.BehaveResult.Success:
      {
        // The reset puts idx6 back to 0, so the next run of the selector starts again from
        // DoSelfHealing.
        this.Reset6(agent, sender, data);
        return Behave.Runtime.BehaveResult.Success;
      }
    }
    return Behave.Runtime.BehaveResult.Running;
  }
  
  /// <summary>
  /// Resets all four children. Those the selector never reached have rst false and send nothing.
  /// </summary>
  private void Reset6(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    if(!this.rst6)
    {
      return;
    }
    this.idx6 = 0;
    Reset7(agent, sender, data);
    Reset1(agent, sender, data);
    Reset3(agent, sender, data);
    Reset4(agent, sender, data);
    this.rst6 = false;
  }
  #pragma warning restore 162
  
  #pragma warning disable 162
  /// <summary>
  /// Fresh-start flag for the DoSelfHealing leaf.
  /// </summary>
  private bool init7 = true;
  private bool rst7 = false;
  /// <summary>
  /// Leaf for id 8 (component 7), the first choice of the selector. Its Success skips every other
  /// choice in that run.
  /// </summary>
  private Behave.Runtime.BehaveResult Tick7(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    this.rst7 = true;
    SetActiveComponent(7);
    {
      var result = sender.TickAgent(agent, 8, this.init7, sender, "", (float)(0), data);
      sender.LastTickedAction = 8;
      this.init7 = !(result == Behave.Runtime.BehaveResult.Running);
      if(result == Behave.Runtime.BehaveResult.Success)
      {
        this.Reset7(agent, sender, data);
        return Behave.Runtime.BehaveResult.Success;
      }
      if(result == Behave.Runtime.BehaveResult.Failure)
      {
        this.Reset7(agent, sender, data);
        return Behave.Runtime.BehaveResult.Failure;
      }
    }
    return Behave.Runtime.BehaveResult.Running;
  }
  
  /// <summary>
  /// Sends ResetAgent for id 8 when the leaf was started, including when it failed and handed over
  /// to DoSkill.
  /// </summary>
  private void Reset7(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    if(!this.rst7)
    {
      return;
    }
    this.init7 = true;
    sender.ResetAgent(agent, 8, sender, "", (float)(0), data);
    this.rst7 = false;
  }
  #pragma warning restore 162
  
  #pragma warning disable 162
  /// <summary>
  /// Set when the DoPickItem leaf has succeeded in the current run of Tick8. While it is set, that
  /// leaf is not ticked again.
  /// </summary>
  private bool comp8_0 = false;
  /// <summary>
  /// Same role for the DoFindTarget leaf.
  /// </summary>
  private bool comp8_1 = false;
  private bool rst8 = false;
  /// <summary>
  /// Runs DoPickItem and DoFindTarget in the same call until both have succeeded. A Failure fails
  /// the node, but only after every unfinished leaf has been ticked in that call. Success needs
  /// both flags. Example: on call 1, PickItem returns Running and FindTarget succeeds (comp8_1 is
  /// set), so Running. Call 2 ticks only PickItem, which succeeds, so Success.
  /// </summary>
  private Behave.Runtime.BehaveResult Tick8(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    this.rst8 = true;
    SetActiveComponent(8);
    {
      // Starts as Running and is lowered to Failure by either leaf. A leaf's Success never sets
      // it.
      var result = Behave.Runtime.BehaveResult.Running;
      if(!this.comp8_0)
      {
        {
          Behave.Runtime.BehaveResult r = Tick2(agent, sender, data);
          if(r == Behave.Runtime.BehaveResult.Success)
          {
            this.comp8_0 = true;
          }
          else if(r == Behave.Runtime.BehaveResult.Failure)
          {
            // The failure is only noted here. Tick0 still runs in this call before the node fails.
            result = Behave.Runtime.BehaveResult.Failure;
          }
        }
      }
      if(!this.comp8_1)
      {
        {
          Behave.Runtime.BehaveResult r = Tick0(agent, sender, data);
          if(r == Behave.Runtime.BehaveResult.Success)
          {
            this.comp8_1 = true;
          }
          else if(r == Behave.Runtime.BehaveResult.Failure)
          {
            result = Behave.Runtime.BehaveResult.Failure;
          }
        }
      }
      // Reset8 then sends ResetAgent to whichever leaf is still running, and clears both
      // completion flags.
      if(result == Behave.Runtime.BehaveResult.Failure)
      {
        this.Reset8(agent, sender, data);
        return Behave.Runtime.BehaveResult.Failure;
      }
      // Reached only with no Failure in this call. Both flags are needed, whether they were set in
      // this call or in earlier ones.
      if(this.comp8_0 && this.comp8_1)
      {
        this.Reset8(agent, sender, data);
        return Behave.Runtime.BehaveResult.Success;
      }
    }
    return Behave.Runtime.BehaveResult.Running;
  }
  
  /// <summary>
  /// Clears both completion flags and resets both leaves. A leaf that already finished reset
  /// itself, so its guard skips it here.
  /// </summary>
  private void Reset8(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
  {
    if(!this.rst8)
    {
      return;
    }
    this.comp8_0 = false;
    this.comp8_1 = false;
    Reset2(agent, sender, data);
    Reset0(agent, sender, data);
    this.rst8 = false;
  }
  #pragma warning restore 162
}
