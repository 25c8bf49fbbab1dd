/*
 * Runs one behaviour tree as a chain of node methods, Tick0 through Tick6, each paired with a
 * Reset method and an rst flag that marks whether the node needs resetting. Tick enters at a
 * priority selector that picks either a decorated action or a second selector; that selector tries
 * another decorated action and then a nested PlayerKillFightingTree. Actions and decorators reach
 * handler code by numeric id through TickAgent and ResetAgent on the sender tree. Those methods
 * call delegates bound with the SetInitForward, SetTickForward and SetResetForward overloads, or
 * fall back to the agent's own Tick and Reset. ReflectForwards fills the delegates by looking up
 * public methods or properties on an object by name, and the main constructor runs it on the
 * agent. Node state, such as the chosen branch index and the init flags, survives between ticks
 * while a node reports Running, and the Reset chain clears it when the node finishes.
 */
using System;
using Behave.Runtime;

/// <summary>
/// Overrides the runtime Tree members so the runtime and debugger can read the tracked state below.
/// The literal numbers 1, 2, 3, 4, 5, 6, 8, 9 and 10 used throughout are the ids this class routes
/// to its own handler fields.
/// </summary>
public class PlayerKillNormalTree:Tree {
	/// <summary>
	/// Holds the value of Resources.Time taken at the start of the latest Tick call, and
	/// LastTickTime returns it.
	/// </summary>
	float lastTickTime;
	/// <summary>
	/// Holds the last action or decorator id written through LastTickedAction or
	/// LastTickedDecorator. Reset clears the two typed fields but leaves this value as it was.
	/// </summary>
	int lastTicked = 0;
	/// <summary>
	/// Taken from the sender at the start of Tick, then replaced by the nested tree's context after
	/// Tick6 runs. Reset sets it back to Unknown.
	/// </summary>
	BLPlayerKill.ContextType activeContext;
	/// <summary>
	/// The enum is cast to int, so callers see the numeric context value.
	/// </summary>
	public override int ActiveContext { get { return (int)activeContext; } }
	/// <summary>
	/// Constant that is reported to the runtime as this tree's frequency.
	/// </summary>
	public override float Frequency { get { return 25f; } }
	/// <summary>
	/// Index of the node last passed to SetActiveComponent, from 0 for the root selector to 6 for
	/// the nested-tree node. It is -1 until the first tick.
	/// </summary>
	int activeComponent = -1;
	/// <summary>
	/// Id of the action or decorator whose handler is running inside TickAgent or ResetAgent. Both
	/// methods set it back to -1 on each path that returns.
	/// </summary>
	int activeID = -1;
	/// <summary>
	/// Typed copies of the last ticked ids. The setters of LastTickedAction and LastTickedDecorator
	/// also copy the value into lastTicked.
	/// </summary>
	BLPlayerKill.ActionType lastTickedAction = BLPlayerKill.ActionType.Unknown;
	BLPlayerKill.DecoratorType lastTickedDecorator = BLPlayerKill.DecoratorType.Unknown;
	/// <summary>
	/// Init flag of the most recent TickAgent call, exposed as TickInit. It is not cleared when the
	/// call returns.
	/// </summary>
	bool m_Init;
	/// <summary>
	/// Per-node init flags for nodes 0, 1, 2, 4 and 5. Each starts true so the node's first tick
	/// runs its selection or init step. It goes false while the node keeps returning Running, and
	/// the node's Reset sets it true again.
	/// </summary>
	private bool init0 = true;
	private bool init1 = true;
	private bool init2 = true;
	private bool init4 = true;
	private bool init5 = true;
	/// <summary>
	/// Reports activeID, which is -1 outside TickAgent and ResetAgent calls.
	/// </summary>
	public override int ActiveID { get { return activeID; } }
	/// <summary>
	/// Returns the plain int shared by both last-ticked setters, so it shows whichever action or
	/// decorator id was written most recently.
	/// </summary>
	public override int LastTicked { get { return lastTicked; } }
	/// <summary>
	/// Setting this stores the id both in the typed field and in lastTicked. The nodes call it on
	/// the sender after each action tick; for example, Tick2 writes 1.
	/// </summary>
	public override int LastTickedAction { get { return (int)lastTickedAction; } set { lastTickedAction = (BLPlayerKill.ActionType)value; lastTicked = (int)lastTickedAction; } }
	/// <summary>
	/// Works like LastTickedAction but for decorators: Tick1 writes 8 and Tick4 writes 9, each on
	/// the sender.
	/// </summary>
	public override int LastTickedDecorator { get { return (int)lastTickedDecorator; } set { lastTickedDecorator = (BLPlayerKill.DecoratorType)value; lastTicked = (int)lastTickedDecorator; } }
	public override float LastTickTime { get { return lastTickTime; } }
	/// <summary>
	/// ToString also returns this fixed name.
	/// </summary>
	public override string Name { get { return "PlayerKill.Normal"; } }
	/// <summary>
	/// Set only by the main constructor, after it registers this tree with the debugger.
	/// SetActiveComponent checks it before pushing debug updates.
	/// </summary>
	bool m_DidRegisterDebug;
	/// <summary>
	/// Main constructor. It initialises the runtime core, registers this tree for debugging, calls
	/// Init with the agent and, when reflectAgent is true, binds the agent's public handlers
	/// through ReflectForwards so that TickAgent and ResetAgent can call them.
	/// </summary>
	internal PlayerKillNormalTree(Behave.Runtime.IAgent agent, bool reflectAgent) {
		Behave.Runtime.Core.Init();
		Behave.Runtime.Debugging.Register(this, agent);
		// Set right after registration, so SetActiveComponent's debug updates apply only to
		// instances that were registered here.
		m_DidRegisterDebug = true;
		Init(agent);
		// With reflectAgent false, no reflection happens here. Any id whose forwards are not bound
		// another way stays on the agent.Tick and agent.Reset fallback.
		if (reflectAgent) {
			ReflectForwards(agent);
		}
	}
	/// <summary>
	/// Shorthand for the main constructor with reflectAgent set to true.
	/// </summary>
	internal PlayerKillNormalTree(Behave.Runtime.IAgent agent) : this(agent, true)
	{
	}
	/// <summary>
	/// Builds the tree without an agent. Only the runtime core is initialised: there is no debug
	/// registration, so SetActiveComponent skips debug updates, and no forward is bound.
	/// </summary>
	internal PlayerKillNormalTree() {
		Behave.Runtime.Core.Init();
	}
	public override string ToString() {
		return Name;
	}
	/// <summary>
	/// Index of the node method that ran most recently, set by SetActiveComponent.
	/// </summary>
	public override int ActiveComponent { get { return activeComponent; } }
	/// <summary>
	/// Init flag of the last TickAgent call, exposed to the runtime and to handlers.
	/// </summary>
	public override bool TickInit { get { return m_Init; } }
		/// <summary>
		/// Constant size value reported to the runtime.
		/// </summary>
		public override int DataSize {
		get { return 208; }
	}
	/// <summary>
	/// The finaliser removes this tree from the debugger registry when the object is collected.
	/// </summary>
	~PlayerKillNormalTree() {
		Behave.Runtime.Debugging.Unregister(this);
	}
	/// <summary>
	/// Tells the runtime that debugging is supported; SetActiveComponent sends updates only when
	/// m_DidRegisterDebug is set.
	/// </summary>
	public override bool DebugAvailable {
		get { return true; }
	}
	/// <summary>
	/// Fetches the asset description of this tree from BLPlayerKill on each access.
	/// SetActiveComponent casts the result to Behave.Assets.Tree to find the component for a node
	/// index.
	/// </summary>
	public override object AssetData {
		get { return BLPlayerKill.TreeAssetData(0, 0, this); }
	}
	/// <summary>
	/// Asset component and referenced tree for the node that is running. The debugger reads them
	/// through ActiveAssetComponent and ActiveReferenceTree.
	/// </summary>
	Behave.Assets.Component m_ActiveAssetComponent;
	Tree m_ActiveReferenceTree;
	public override object ActiveAssetComponent { get { return m_ActiveAssetComponent; } }
	public override object ActiveReferenceTree { get { return m_ActiveReferenceTree; } }
	/// <summary>
	/// Records which node is running. The id indexes Components of the asset tree, so node 3 reads
	/// Components[3]; -1 clears the component. Id 6 also exposes the nested tree.
	/// </summary>
	void SetActiveComponent(int id) {
		activeComponent = id;
		// Example: SetActiveComponent(4) stores Components[4]. The explicit cast throws
		// InvalidCastException if AssetData returns anything other than a Behave.Assets.Tree.
		m_ActiveAssetComponent = id == -1 ? null : ((Behave.Assets.Tree)AssetData).Components[id];
		// Only node 6 wraps another tree. Every other id clears the reference, so the nested tree
		// stops being reported once control leaves node 6.
		switch (id) {
		   case 6:
		      m_ActiveReferenceTree = ref6;
		      break;
			default:
		      m_ActiveReferenceTree = null;
			   break;
		}
		// Debug updates need the registration that only the main constructor performs.
		if (m_DidRegisterDebug) {
			Behave.Runtime.Debugging.Update(this);
		}
	}
	#region Load/Tick/Reset
	/// <summary>
	/// Entry point for each tick. It records the context and time, runs the root selector Tick0,
	/// and resets the whole tree when the result is final, but only when this tree is its own
	/// sender. When another tree is the sender, resetting is left to that caller, which then calls
	/// Reset itself.
	/// </summary>
	public override BehaveResult Tick(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
	{
		// The sender's context is read first, so a tree driven by a parent reports the parent's
		// context. When the sender is this tree, it reads back its own current value.
		activeContext = (BLPlayerKill.ContextType)sender.ActiveContext;
		lastTickTime = Behave.Runtime.Resources.Time;
		BehaveResult result;
		result = Tick0(agent, sender, data);
		// Running keeps node state for the next tick. Example: Tick0 returns Success from the
		// branch chosen for PriorityDead and sender is this tree, so Reset clears the ids, the
		// context and each node flag reachable from Reset0.
		if (result != BehaveResult.Running && sender == this)
		{
			Reset(agent, sender, data);
		}
		return result;
	}
	/// <summary>
	/// Clears the last-ticked ids and the context, then walks the reset chain from the root. Nodes
	/// not ticked since their last reset skip their work because their rst flags are false.
	/// </summary>
	public override void Reset(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
	{
		// Only the typed fields are cleared; lastTicked keeps its value.
		lastTickedAction = BLPlayerKill.ActionType.Unknown;
		lastTickedDecorator = BLPlayerKill.DecoratorType.Unknown;
		activeContext = BLPlayerKill.ContextType.Unknown;
		Reset0(agent, sender, data);
	}
	#endregion
	#region Tick Agent Override
	/// <summary>
	/// Runs the handler for one action or decorator id. With init true, the long init delegate is
	/// tried first, otherwise the short one. An init result of Failure ends the call with Failure
	/// before any tick handler runs; other init results are ignored. The first bound tick delegate,
	/// in the order long, short, property, then supplies the result. If none is bound, or the id
	/// has no case, agent.Tick(sender, init) decides.
	/// </summary>
	public override BehaveResult TickAgent(Behave.Runtime.IAgent agent, int id, bool init, Behave.Runtime.Tree sender, string stringParameter, float floatParameter, System.Object data) {
		// activeID and m_Init are set before any handler runs, so handlers can read ActiveID and
		// TickInit during the call.
		activeID = id;
		m_Init = init;
		// Ids are matched against the cases below, one per handler. Ids with no case skip straight
		// to the agent fallback after the switch.
		switch (id) {
		   // Id 3 uses the DoSkill delegates. Each case below repeats this pattern with its own
		   // fields.
		   case 3:
		      if (init) {
		         if (AIFDoSkill != null) {
		            // Only Failure from the init delegate matters. Success or Running falls
		            // through to the tick step in the same call.
		            if (AIFDoSkill(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) {
		               // Restored before each return, so ActiveID reads -1 between calls.
		               activeID = -1;
		               return BehaveResult.Failure;
		            }
		         } else if (AIFSDoSkill != null) {
		            // The short init delegate is tried only when no long init delegate is set.
		            if (AIFSDoSkill(sender) == BehaveResult.Failure) {
		               activeID = -1;
		               return BehaveResult.Failure;
		            }
		         }
		      }
		      // A bound long tick delegate is checked first. The setters keep at most one of the
		      // three tick kinds non-null for an id, so at most one of these branches applies.
		      if (ATFDoSkill != null) {
		         // The handler's result, Running included, is returned unchanged; the node methods
		         // decide what to do with it.
		         BehaveResult _special_result_ = ATFDoSkill(sender, stringParameter, floatParameter, agent, data);
		         activeID = -1;
		         return _special_result_;
		      }
		      // The short tick delegate receives only the sender.
		      if (ATFSDoSkill != null) {
		         BehaveResult _special_result_ = ATFSDoSkill(sender);
		         activeID = -1;
		         return _special_result_;
		      }
		      // Property-style handler: the getter of a BehaveResult property is called with no
		      // arguments, so it does not receive the sender, the parameters or the data.
		      if (ATFPDoSkill != null) {
		         BehaveResult _special_result_ = ATFPDoSkill();
		         activeID = -1;
		         return _special_result_;
		      }
		      // With nothing bound for the tick step, id 3 goes to agent.Tick below, even when an
		      // init delegate has already run in this call.
		      break;
		   // Id 4 uses the DoAttack delegates in the same order as id 3.
		   case 4:
		      if (init) {
		         if (AIFDoAttack != null) {
		            if (AIFDoAttack(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) {
		               activeID = -1;
		               return BehaveResult.Failure;
		            }
		         } else if (AIFSDoAttack != null) {
		            if (AIFSDoAttack(sender) == BehaveResult.Failure) {
		               activeID = -1;
		               return BehaveResult.Failure;
		            }
		         }
		      }
		      if (ATFDoAttack != null) {
		         BehaveResult _special_result_ = ATFDoAttack(sender, stringParameter, floatParameter, agent, data);
		         activeID = -1;
		         return _special_result_;
		      }
		      if (ATFSDoAttack != null) {
		         BehaveResult _special_result_ = ATFSDoAttack(sender);
		         activeID = -1;
		         return _special_result_;
		      }
		      if (ATFPDoAttack != null) {
		         BehaveResult _special_result_ = ATFPDoAttack();
		         activeID = -1;
		         return _special_result_;
		      }
		      break;
		   // Id 5 uses the DoTracking delegates.
		   case 5:
		      if (init) {
		         if (AIFDoTracking != null) {
		            if (AIFDoTracking(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) {
		               activeID = -1;
		               return BehaveResult.Failure;
		            }
		         } else if (AIFSDoTracking != null) {
		            if (AIFSDoTracking(sender) == BehaveResult.Failure) {
		               activeID = -1;
		               return BehaveResult.Failure;
		            }
		         }
		      }
		      if (ATFDoTracking != null) {
		         BehaveResult _special_result_ = ATFDoTracking(sender, stringParameter, floatParameter, agent, data);
		         activeID = -1;
		         return _special_result_;
		      }
		      if (ATFSDoTracking != null) {
		         BehaveResult _special_result_ = ATFSDoTracking(sender);
		         activeID = -1;
		         return _special_result_;
		      }
		      if (ATFPDoTracking != null) {
		         BehaveResult _special_result_ = ATFPDoTracking();
		         activeID = -1;
		         return _special_result_;
		      }
		      break;
		   // Id 6 uses the DoEscape delegates.
		   case 6:
		      if (init) {
		         if (AIFDoEscape != null) {
		            if (AIFDoEscape(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) {
		               activeID = -1;
		               return BehaveResult.Failure;
		            }
		         } else if (AIFSDoEscape != null) {
		            if (AIFSDoEscape(sender) == BehaveResult.Failure) {
		               activeID = -1;
		               return BehaveResult.Failure;
		            }
		         }
		      }
		      if (ATFDoEscape != null) {
		         BehaveResult _special_result_ = ATFDoEscape(sender, stringParameter, floatParameter, agent, data);
		         activeID = -1;
		         return _special_result_;
		      }
		      if (ATFSDoEscape != null) {
		         BehaveResult _special_result_ = ATFSDoEscape(sender);
		         activeID = -1;
		         return _special_result_;
		      }
		      if (ATFPDoEscape != null) {
		         BehaveResult _special_result_ = ATFPDoEscape();
		         activeID = -1;
		         return _special_result_;
		      }
		      break;
		   // Id 1 uses the DoDead delegates; Tick2 ticks this action under decorator 8.
		   case 1:
		      if (init) {
		         if (AIFDoDead != null) {
		            if (AIFDoDead(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) {
		               activeID = -1;
		               return BehaveResult.Failure;
		            }
		         } else if (AIFSDoDead != null) {
		            if (AIFSDoDead(sender) == BehaveResult.Failure) {
		               activeID = -1;
		               return BehaveResult.Failure;
		            }
		         }
		      }
		      if (ATFDoDead != null) {
		         BehaveResult _special_result_ = ATFDoDead(sender, stringParameter, floatParameter, agent, data);
		         activeID = -1;
		         return _special_result_;
		      }
		      if (ATFSDoDead != null) {
		         BehaveResult _special_result_ = ATFSDoDead(sender);
		         activeID = -1;
		         return _special_result_;
		      }
		      if (ATFPDoDead != null) {
		         BehaveResult _special_result_ = ATFPDoDead();
		         activeID = -1;
		         return _special_result_;
		      }
		      break;
		   // Id 2 uses the DoIdle delegates; Tick5 ticks this action under decorator 9.
		   case 2:
		      if (init) {
		         if (AIFDoIdle != null) {
		            if (AIFDoIdle(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) {
		               activeID = -1;
		               return BehaveResult.Failure;
		            }
		         } else if (AIFSDoIdle != null) {
		            if (AIFSDoIdle(sender) == BehaveResult.Failure) {
		               activeID = -1;
		               return BehaveResult.Failure;
		            }
		         }
		      }
		      if (ATFDoIdle != null) {
		         BehaveResult _special_result_ = ATFDoIdle(sender, stringParameter, floatParameter, agent, data);
		         activeID = -1;
		         return _special_result_;
		      }
		      if (ATFSDoIdle != null) {
		         BehaveResult _special_result_ = ATFSDoIdle(sender);
		         activeID = -1;
		         return _special_result_;
		      }
		      if (ATFPDoIdle != null) {
		         BehaveResult _special_result_ = ATFPDoIdle();
		         activeID = -1;
		         return _special_result_;
		      }
		      break;
		   // Id 10 uses the DeEscape delegates. The node methods in this class pass only ids 1, 2,
		   // 8 and 9, so any other id reaching this switch comes from other callers of TickAgent.
		   case 10:
		      if (init) {
		         if (DIFDeEscape != null) {
		            if (DIFDeEscape(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) {
		               activeID = -1;
		               return BehaveResult.Failure;
		            }
		         } else if (DIFSDeEscape != null) {
		            if (DIFSDeEscape(sender) == BehaveResult.Failure) {
		               activeID = -1;
		               return BehaveResult.Failure;
		            }
		         }
		      }
		      if (DTFDeEscape != null) {
		         BehaveResult _special_result_ = DTFDeEscape(sender, stringParameter, floatParameter, agent, data);
		         activeID = -1;
		         return _special_result_;
		      }
		      if (DTFSDeEscape != null) {
		         BehaveResult _special_result_ = DTFSDeEscape(sender);
		         activeID = -1;
		         return _special_result_;
		      }
		      if (DTFPDeEscape != null) {
		         BehaveResult _special_result_ = DTFPDeEscape();
		         activeID = -1;
		         return _special_result_;
		      }
		      break;
		   // Id 8 uses the DeDead delegates; Tick1 ticks this id as the decorator above action 1.
		   case 8:
		      if (init) {
		         if (DIFDeDead != null) {
		            if (DIFDeDead(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) {
		               activeID = -1;
		               return BehaveResult.Failure;
		            }
		         } else if (DIFSDeDead != null) {
		            if (DIFSDeDead(sender) == BehaveResult.Failure) {
		               activeID = -1;
		               return BehaveResult.Failure;
		            }
		         }
		      }
		      if (DTFDeDead != null) {
		         BehaveResult _special_result_ = DTFDeDead(sender, stringParameter, floatParameter, agent, data);
		         activeID = -1;
		         return _special_result_;
		      }
		      if (DTFSDeDead != null) {
		         BehaveResult _special_result_ = DTFSDeDead(sender);
		         activeID = -1;
		         return _special_result_;
		      }
		      if (DTFPDeDead != null) {
		         BehaveResult _special_result_ = DTFPDeDead();
		         activeID = -1;
		         return _special_result_;
		      }
		      break;
		   // Id 9 uses the DeIdle delegates; Tick4 ticks this id as the decorator above action 2.
		   case 9:
		      if (init) {
		         if (DIFDeIdle != null) {
		            if (DIFDeIdle(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Failure) {
		               activeID = -1;
		               return BehaveResult.Failure;
		            }
		         } else if (DIFSDeIdle != null) {
		            if (DIFSDeIdle(sender) == BehaveResult.Failure) {
		               activeID = -1;
		               return BehaveResult.Failure;
		            }
		         }
		      }
		      if (DTFDeIdle != null) {
		         BehaveResult _special_result_ = DTFDeIdle(sender, stringParameter, floatParameter, agent, data);
		         activeID = -1;
		         return _special_result_;
		      }
		      if (DTFSDeIdle != null) {
		         BehaveResult _special_result_ = DTFSDeIdle(sender);
		         activeID = -1;
		         return _special_result_;
		      }
		      if (DTFPDeIdle != null) {
		         BehaveResult _special_result_ = DTFPDeIdle();
		         activeID = -1;
		         return _special_result_;
		      }
		      break;
		}
		// Fallback when the id has no bound tick delegate or no case. The agent receives the
		// sender and the init flag, and its result is returned after activeID is cleared.
		var _result_ = agent.Tick(sender, init);
		activeID = -1;
		return _result_;
	}
	#endregion
	#region Reset Agent Override
	/// <summary>
	/// Resets the handler for one id. The first bound reset delegate among long, short and property
	/// is called, and the method returns. If none is bound, agent.Reset(sender) runs. A property
	/// handler is reset by assigning BehaveResult.Success to its setter.
	/// </summary>
	public override void ResetAgent(Behave.Runtime.IAgent agent, int id, Behave.Runtime.Tree sender, string stringParameter, float floatParameter, System.Object data) {
		activeID = id;
		switch (id) {
		   // The DoSkill reset for id 3; the cases below follow the same order with their own
		   // fields.
		   case 3:
		      if (ARFDoSkill != null) {
		         // The long reset delegate receives the same five arguments as a long tick
		         // delegate but returns nothing.
		         ARFDoSkill(sender, stringParameter, floatParameter, agent, data);
		         activeID = -1;
		         return;
		      }
		      if (ARFSDoSkill != null) {
		      	// The short reset delegate receives only the sender.
		      	ARFSDoSkill(sender);
		         activeID = -1;
		         return;
		      }
		      if (ARFPDoSkill != null) {
		      	// The property setter is handed Success here; ResetAgent passes no other value.
		      	ARFPDoSkill(BehaveResult.Success);
		         activeID = -1;
		         return;
		      }
		      break;
		   case 4:
		      if (ARFDoAttack != null) {
		         ARFDoAttack(sender, stringParameter, floatParameter, agent, data);
		         activeID = -1;
		         return;
		      }
		      if (ARFSDoAttack != null) {
		      	ARFSDoAttack(sender);
		         activeID = -1;
		         return;
		      }
		      if (ARFPDoAttack != null) {
		      	ARFPDoAttack(BehaveResult.Success);
		         activeID = -1;
		         return;
		      }
		      break;
		   case 5:
		      if (ARFDoTracking != null) {
		         ARFDoTracking(sender, stringParameter, floatParameter, agent, data);
		         activeID = -1;
		         return;
		      }
		      if (ARFSDoTracking != null) {
		      	ARFSDoTracking(sender);
		         activeID = -1;
		         return;
		      }
		      if (ARFPDoTracking != null) {
		      	ARFPDoTracking(BehaveResult.Success);
		         activeID = -1;
		         return;
		      }
		      break;
		   case 6:
		      if (ARFDoEscape != null) {
		         ARFDoEscape(sender, stringParameter, floatParameter, agent, data);
		         activeID = -1;
		         return;
		      }
		      if (ARFSDoEscape != null) {
		      	ARFSDoEscape(sender);
		         activeID = -1;
		         return;
		      }
		      if (ARFPDoEscape != null) {
		      	ARFPDoEscape(BehaveResult.Success);
		         activeID = -1;
		         return;
		      }
		      break;
		   case 1:
		      if (ARFDoDead != null) {
		         ARFDoDead(sender, stringParameter, floatParameter, agent, data);
		         activeID = -1;
		         return;
		      }
		      if (ARFSDoDead != null) {
		      	ARFSDoDead(sender);
		         activeID = -1;
		         return;
		      }
		      if (ARFPDoDead != null) {
		      	ARFPDoDead(BehaveResult.Success);
		         activeID = -1;
		         return;
		      }
		      break;
		   case 2:
		      if (ARFDoIdle != null) {
		         ARFDoIdle(sender, stringParameter, floatParameter, agent, data);
		         activeID = -1;
		         return;
		      }
		      if (ARFSDoIdle != null) {
		      	ARFSDoIdle(sender);
		         activeID = -1;
		         return;
		      }
		      if (ARFPDoIdle != null) {
		      	ARFPDoIdle(BehaveResult.Success);
		         activeID = -1;
		         return;
		      }
		      break;
		   case 10:
		      if (DRFDeEscape != null) {
		         DRFDeEscape(sender, stringParameter, floatParameter, agent, data);
		         activeID = -1;
		         return;
		      }
		      if (DRFSDeEscape != null) {
		      	DRFSDeEscape(sender);
		         activeID = -1;
		         return;
		      }
		      if (DRFPDeEscape != null) {
		      	DRFPDeEscape(BehaveResult.Success);
		         activeID = -1;
		         return;
		      }
		      break;
		   case 8:
		      if (DRFDeDead != null) {
		         DRFDeDead(sender, stringParameter, floatParameter, agent, data);
		         activeID = -1;
		         return;
		      }
		      if (DRFSDeDead != null) {
		      	DRFSDeDead(sender);
		         activeID = -1;
		         return;
		      }
		      if (DRFPDeDead != null) {
		      	DRFPDeDead(BehaveResult.Success);
		         activeID = -1;
		         return;
		      }
		      break;
		   case 9:
		      if (DRFDeIdle != null) {
		         DRFDeIdle(sender, stringParameter, floatParameter, agent, data);
		         activeID = -1;
		         return;
		      }
		      if (DRFSDeIdle != null) {
		      	DRFSDeIdle(sender);
		         activeID = -1;
		         return;
		      }
		      if (DRFPDeIdle != null) {
		      	DRFPDeIdle(BehaveResult.Success);
		         activeID = -1;
		         return;
		      }
		      break;
		}
		// Reached when nothing is bound for the id or the id has no case. The node Reset methods
		// call ResetAgent for ids 1, 2, 8 and 9 whenever a node that was ticked gets reset.
		agent.Reset(sender);
		activeID = -1;
	}
	#endregion
			#region Set Forwards - Runtime Binding
		/// <summary>
		/// Binds the long init delegate for an id. A non-null delegate clears the short init
		/// delegate of that id, so at most one of the two is set; null clears only this slot. Ids
		/// outside the nine handled ones log an error and bind nothing.
		/// </summary>
		public override void SetInitForward(int id, TickForward init) {
			switch (id) {
			   // Example: SetInitForward(3, f) with a non-null f sets AIFDoSkill to f and clears
			   // AIFSDoSkill.
			   case 3:
			      AIFDoSkill = init;
			      if (init != null) {
			      	AIFSDoSkill = null;
			      }
			      break;
			   case 4:
			      AIFDoAttack = init;
			      if (init != null) {
			      	AIFSDoAttack = null;
			      }
			      break;
			   case 5:
			      AIFDoTracking = init;
			      if (init != null) {
			      	AIFSDoTracking = null;
			      }
			      break;
			   case 6:
			      AIFDoEscape = init;
			      if (init != null) {
			      	AIFSDoEscape = null;
			      }
			      break;
			   case 1:
			      AIFDoDead = init;
			      if (init != null) {
			      	AIFSDoDead = null;
			      }
			      break;
			   case 2:
			      AIFDoIdle = init;
			      if (init != null) {
			      	AIFSDoIdle = null;
			      }
			      break;
			   case 10:
			      DIFDeEscape = init;
			      if (init != null) {
			      	DIFSDeEscape = null;
			      }
			      break;
			   case 8:
			      DIFDeDead = init;
			      if (init != null) {
			      	DIFSDeDead = null;
			      }
			      break;
			   case 9:
			      DIFDeIdle = init;
			      if (init != null) {
			      	DIFSDeIdle = null;
			      }
			      break;
			   default:
			      // The message carries BLPlayerKill's IsAction and IsDecorator results for the
			      // rejected id.
			      Behave.Runtime.Resources.LogError("Unable to register init forward for ID " + id + " - IsAction: " + BLPlayerKill.IsAction(id) + ", IsDecorator: " + BLPlayerKill.IsDecorator(id) + ".");
			      break;
			}
		}
		/// <summary>
		/// Binds the long tick delegate. A non-null value clears both the short and the property
		/// tick delegates of that id, which keeps at most one tick kind bound per id for TickAgent
		/// to call.
		/// </summary>
		public override void SetTickForward(int id, TickForward tick) {
			switch (id) {
			   case 3:
			      ATFDoSkill = tick;
			      if (tick != null) {
			      	ATFSDoSkill = null;
			      }
			      // Both null checks run for a non-null tick; for null, neither runs, and the
			      // other two kinds keep whatever they held.
			      if (tick != null) {
			      	ATFPDoSkill = null;
			      }
			      break;
			   // Example: SetTickForward(4, f) with a non-null f leaves ATFDoAttack as f, and
			   // ATFSDoAttack and ATFPDoAttack null.
			   case 4:
			      ATFDoAttack = tick;
			      if (tick != null) {
			      	ATFSDoAttack = null;
			      }
			      if (tick != null) {
			      	ATFPDoAttack = null;
			      }
			      break;
			   case 5:
			      ATFDoTracking = tick;
			      if (tick != null) {
			      	ATFSDoTracking = null;
			      }
			      if (tick != null) {
			      	ATFPDoTracking = null;
			      }
			      break;
			   case 6:
			      ATFDoEscape = tick;
			      if (tick != null) {
			      	ATFSDoEscape = null;
			      }
			      if (tick != null) {
			      	ATFPDoEscape = null;
			      }
			      break;
			   case 1:
			      ATFDoDead = tick;
			      if (tick != null) {
			      	ATFSDoDead = null;
			      }
			      if (tick != null) {
			      	ATFPDoDead = null;
			      }
			      break;
			   case 2:
			      ATFDoIdle = tick;
			      if (tick != null) {
			      	ATFSDoIdle = null;
			      }
			      if (tick != null) {
			      	ATFPDoIdle = null;
			      }
			      break;
			   case 10:
			      DTFDeEscape = tick;
			      if (tick != null) {
			      	DTFSDeEscape = null;
			      }
			      if (tick != null) {
			      	DTFPDeEscape = null;
			      }
			      break;
			   case 8:
			      DTFDeDead = tick;
			      if (tick != null) {
			      	DTFSDeDead = null;
			      }
			      if (tick != null) {
			      	DTFPDeDead = null;
			      }
			      break;
			   case 9:
			      DTFDeIdle = tick;
			      if (tick != null) {
			      	DTFSDeIdle = null;
			      }
			      if (tick != null) {
			      	DTFPDeIdle = null;
			      }
			      break;
			   default:
			      Behave.Runtime.Resources.LogError("Unable to register tick forward for ID " + id + " - IsAction: " + BLPlayerKill.IsAction(id) + ", IsDecorator: " + BLPlayerKill.IsDecorator(id) + ".");
			      break;
			}
		}
		/// <summary>
		/// Registers the long reset delegate with the same clearing rule as the long tick setter,
		/// so ResetAgent finds at most one reset kind per id.
		/// </summary>
		public override void SetResetForward(int id, ResetForward reset) {
			switch (id) {
			   case 3:
			      ARFDoSkill = reset;
			      if (reset != null) {
			      	ARFSDoSkill = null;
			      }
			      if (reset != null) {
			      	ARFPDoSkill = null;
			      }
			      break;
			   case 4:
			      ARFDoAttack = reset;
			      if (reset != null) {
			      	ARFSDoAttack = null;
			      }
			      if (reset != null) {
			      	ARFPDoAttack = null;
			      }
			      break;
			   case 5:
			      ARFDoTracking = reset;
			      if (reset != null) {
			      	ARFSDoTracking = null;
			      }
			      if (reset != null) {
			      	ARFPDoTracking = null;
			      }
			      break;
			   case 6:
			      ARFDoEscape = reset;
			      if (reset != null) {
			      	ARFSDoEscape = null;
			      }
			      if (reset != null) {
			      	ARFPDoEscape = null;
			      }
			      break;
			   case 1:
			      ARFDoDead = reset;
			      if (reset != null) {
			      	ARFSDoDead = null;
			      }
			      if (reset != null) {
			      	ARFPDoDead = null;
			      }
			      break;
			   case 2:
			      ARFDoIdle = reset;
			      if (reset != null) {
			      	ARFSDoIdle = null;
			      }
			      if (reset != null) {
			      	ARFPDoIdle = null;
			      }
			      break;
			   case 10:
			      DRFDeEscape = reset;
			      if (reset != null) {
			      	DRFSDeEscape = null;
			      }
			      if (reset != null) {
			      	DRFPDeEscape = null;
			      }
			      break;
			   case 8:
			      DRFDeDead = reset;
			      if (reset != null) {
			      	DRFSDeDead = null;
			      }
			      if (reset != null) {
			      	DRFPDeDead = null;
			      }
			      break;
			   case 9:
			      DRFDeIdle = reset;
			      if (reset != null) {
			      	DRFSDeIdle = null;
			      }
			      if (reset != null) {
			      	DRFPDeIdle = null;
			      }
			      break;
			   default:
			      Behave.Runtime.Resources.LogError("Unable to register reset forward for ID " + id + " - IsAction: " + BLPlayerKill.IsAction(id) + ", IsDecorator: " + BLPlayerKill.IsDecorator(id) + ".");
			      break;
			}
		}
		/// <summary>
		/// Short init overload: binds a delegate that takes only the sender and, when non-null,
		/// clears the long init delegate. It mirrors the first SetInitForward.
		/// </summary>
		public override void SetInitForward(int id, TickForwardShort init) {
			switch (id) {
			   case 3:
			      AIFSDoSkill = init;
			      if (init != null) {
			      	AIFDoSkill = null;
			      }
			      break;
			   case 4:
			      AIFSDoAttack = init;
			      if (init != null) {
			      	AIFDoAttack = null;
			      }
			      break;
			   case 5:
			      AIFSDoTracking = init;
			      if (init != null) {
			      	AIFDoTracking = null;
			      }
			      break;
			   case 6:
			      AIFSDoEscape = init;
			      if (init != null) {
			      	AIFDoEscape = null;
			      }
			      break;
			   case 1:
			      AIFSDoDead = init;
			      if (init != null) {
			      	AIFDoDead = null;
			      }
			      break;
			   case 2:
			      AIFSDoIdle = init;
			      if (init != null) {
			      	AIFDoIdle = null;
			      }
			      break;
			   case 10:
			      DIFSDeEscape = init;
			      if (init != null) {
			      	DIFDeEscape = null;
			      }
			      break;
			   case 8:
			      DIFSDeDead = init;
			      if (init != null) {
			      	DIFDeDead = null;
			      }
			      break;
			   case 9:
			      DIFSDeIdle = init;
			      if (init != null) {
			      	DIFDeIdle = null;
			      }
			      break;
			   default:
			      Behave.Runtime.Resources.LogError("Unable to register init forward for ID " + id + " - IsAction: " + BLPlayerKill.IsAction(id) + ", IsDecorator: " + BLPlayerKill.IsDecorator(id) + ".");
			      break;
			}
		}
		/// <summary>
		/// Short tick overload: a non-null value clears the long and property tick delegates for
		/// the id.
		/// </summary>
		public override void SetTickForward(int id, TickForwardShort tick) {
			switch (id) {
			   case 3:
			      ATFSDoSkill = tick;
			      if (tick != null) {
			      	ATFDoSkill = null;
			      }
			      if (tick != null) {
			      	ATFPDoSkill = null;
			      }
			      break;
			   case 4:
			      ATFSDoAttack = tick;
			      if (tick != null) {
			      	ATFDoAttack = null;
			      }
			      if (tick != null) {
			      	ATFPDoAttack = null;
			      }
			      break;
			   case 5:
			      ATFSDoTracking = tick;
			      if (tick != null) {
			      	ATFDoTracking = null;
			      }
			      if (tick != null) {
			      	ATFPDoTracking = null;
			      }
			      break;
			   case 6:
			      ATFSDoEscape = tick;
			      if (tick != null) {
			      	ATFDoEscape = null;
			      }
			      if (tick != null) {
			      	ATFPDoEscape = null;
			      }
			      break;
			   case 1:
			      ATFSDoDead = tick;
			      if (tick != null) {
			      	ATFDoDead = null;
			      }
			      if (tick != null) {
			      	ATFPDoDead = null;
			      }
			      break;
			   case 2:
			      ATFSDoIdle = tick;
			      if (tick != null) {
			      	ATFDoIdle = null;
			      }
			      if (tick != null) {
			      	ATFPDoIdle = null;
			      }
			      break;
			   case 10:
			      DTFSDeEscape = tick;
			      if (tick != null) {
			      	DTFDeEscape = null;
			      }
			      if (tick != null) {
			      	DTFPDeEscape = null;
			      }
			      break;
			   case 8:
			      DTFSDeDead = tick;
			      if (tick != null) {
			      	DTFDeDead = null;
			      }
			      if (tick != null) {
			      	DTFPDeDead = null;
			      }
			      break;
			   case 9:
			      DTFSDeIdle = tick;
			      if (tick != null) {
			      	DTFDeIdle = null;
			      }
			      if (tick != null) {
			      	DTFPDeIdle = null;
			      }
			      break;
			   default:
			      Behave.Runtime.Resources.LogError("Unable to register tick forward for ID " + id + " - IsAction: " + BLPlayerKill.IsAction(id) + ", IsDecorator: " + BLPlayerKill.IsDecorator(id) + ".");
			      break;
			}
		}
		/// <summary>
		/// Short reset overload, with the same clearing rule as the other reset setters.
		/// </summary>
		public override void SetResetForward(int id, ResetForwardShort reset) {
			switch (id) {
			   case 3:
			      ARFSDoSkill = reset;
			      if (reset != null) {
			      	ARFDoSkill = null;
			      }
			      if (reset != null) {
			      	ARFPDoSkill = null;
			      }
			      break;
			   case 4:
			      ARFSDoAttack = reset;
			      if (reset != null) {
			      	ARFDoAttack = null;
			      }
			      if (reset != null) {
			      	ARFPDoAttack = null;
			      }
			      break;
			   case 5:
			      ARFSDoTracking = reset;
			      if (reset != null) {
			      	ARFDoTracking = null;
			      }
			      if (reset != null) {
			      	ARFPDoTracking = null;
			      }
			      break;
			   case 6:
			      ARFSDoEscape = reset;
			      if (reset != null) {
			      	ARFDoEscape = null;
			      }
			      if (reset != null) {
			      	ARFPDoEscape = null;
			      }
			      break;
			   case 1:
			      ARFSDoDead = reset;
			      if (reset != null) {
			      	ARFDoDead = null;
			      }
			      if (reset != null) {
			      	ARFPDoDead = null;
			      }
			      break;
			   case 2:
			      ARFSDoIdle = reset;
			      if (reset != null) {
			      	ARFDoIdle = null;
			      }
			      if (reset != null) {
			      	ARFPDoIdle = null;
			      }
			      break;
			   case 10:
			      DRFSDeEscape = reset;
			      if (reset != null) {
			      	DRFDeEscape = null;
			      }
			      if (reset != null) {
			      	DRFPDeEscape = null;
			      }
			      break;
			   case 8:
			      DRFSDeDead = reset;
			      if (reset != null) {
			      	DRFDeDead = null;
			      }
			      if (reset != null) {
			      	DRFPDeDead = null;
			      }
			      break;
			   case 9:
			      DRFSDeIdle = reset;
			      if (reset != null) {
			      	DRFDeIdle = null;
			      }
			      if (reset != null) {
			      	DRFPDeIdle = null;
			      }
			      break;
			   default:
			      Behave.Runtime.Resources.LogError("Unable to register reset forward for ID " + id + " - IsAction: " + BLPlayerKill.IsAction(id) + ", IsDecorator: " + BLPlayerKill.IsDecorator(id) + ".");
			      break;
			}
		}
		/// <summary>
		/// Property tick overload: binds a parameterless getter delegate and, when non-null, clears
		/// the long and short tick delegates. Init delegates come only from the two SetInitForward
		/// overloads, so a property-bound id can still have a long or short init delegate.
		/// </summary>
		public override void SetTickForward(int id, TickForwardProperty tick) {
			switch (id) {
			   case 3:
			      ATFPDoSkill = tick;
			      if (tick != null) {
			      	ATFDoSkill = null;
			      }
			      if (tick != null) {
			      	ATFSDoSkill = null;
			      }
			      break;
			   case 4:
			      ATFPDoAttack = tick;
			      if (tick != null) {
			      	ATFDoAttack = null;
			      }
			      if (tick != null) {
			      	ATFSDoAttack = null;
			      }
			      break;
			   case 5:
			      ATFPDoTracking = tick;
			      if (tick != null) {
			      	ATFDoTracking = null;
			      }
			      if (tick != null) {
			      	ATFSDoTracking = null;
			      }
			      break;
			   case 6:
			      ATFPDoEscape = tick;
			      if (tick != null) {
			      	ATFDoEscape = null;
			      }
			      if (tick != null) {
			      	ATFSDoEscape = null;
			      }
			      break;
			   case 1:
			      ATFPDoDead = tick;
			      if (tick != null) {
			      	ATFDoDead = null;
			      }
			      if (tick != null) {
			      	ATFSDoDead = null;
			      }
			      break;
			   case 2:
			      ATFPDoIdle = tick;
			      if (tick != null) {
			      	ATFDoIdle = null;
			      }
			      if (tick != null) {
			      	ATFSDoIdle = null;
			      }
			      break;
			   case 10:
			      DTFPDeEscape = tick;
			      if (tick != null) {
			      	DTFDeEscape = null;
			      }
			      if (tick != null) {
			      	DTFSDeEscape = null;
			      }
			      break;
			   case 8:
			      DTFPDeDead = tick;
			      if (tick != null) {
			      	DTFDeDead = null;
			      }
			      if (tick != null) {
			      	DTFSDeDead = null;
			      }
			      break;
			   case 9:
			      DTFPDeIdle = tick;
			      if (tick != null) {
			      	DTFDeIdle = null;
			      }
			      if (tick != null) {
			      	DTFSDeIdle = null;
			      }
			      break;
			   default:
			      Behave.Runtime.Resources.LogError("Unable to register tick forward for ID " + id + " - IsAction: " + BLPlayerKill.IsAction(id) + ", IsDecorator: " + BLPlayerKill.IsDecorator(id) + ".");
			      break;
			}
		}
		/// <summary>
		/// Property reset overload: binds a setter that takes a BehaveResult, which ResetAgent
		/// calls with Success. When non-null, it clears the long and short reset delegates.
		/// </summary>
		public override void SetResetForward(int id, ResetForwardProperty reset) {
			switch (id) {
			   case 3:
			      ARFPDoSkill = reset;
			      if (reset != null) {
			      	ARFDoSkill = null;
			      }
			      if (reset != null) {
			      	ARFSDoSkill = null;
			      }
			      break;
			   case 4:
			      ARFPDoAttack = reset;
			      if (reset != null) {
			      	ARFDoAttack = null;
			      }
			      if (reset != null) {
			      	ARFSDoAttack = null;
			      }
			      break;
			   case 5:
			      ARFPDoTracking = reset;
			      if (reset != null) {
			      	ARFDoTracking = null;
			      }
			      if (reset != null) {
			      	ARFSDoTracking = null;
			      }
			      break;
			   case 6:
			      ARFPDoEscape = reset;
			      if (reset != null) {
			      	ARFDoEscape = null;
			      }
			      if (reset != null) {
			      	ARFSDoEscape = null;
			      }
			      break;
			   case 1:
			      ARFPDoDead = reset;
			      if (reset != null) {
			      	ARFDoDead = null;
			      }
			      if (reset != null) {
			      	ARFSDoDead = null;
			      }
			      break;
			   case 2:
			      ARFPDoIdle = reset;
			      if (reset != null) {
			      	ARFDoIdle = null;
			      }
			      if (reset != null) {
			      	ARFSDoIdle = null;
			      }
			      break;
			   case 10:
			      DRFPDeEscape = reset;
			      if (reset != null) {
			      	DRFDeEscape = null;
			      }
			      if (reset != null) {
			      	DRFSDeEscape = null;
			      }
			      break;
			   case 8:
			      DRFPDeDead = reset;
			      if (reset != null) {
			      	DRFDeDead = null;
			      }
			      if (reset != null) {
			      	DRFSDeDead = null;
			      }
			      break;
			   case 9:
			      DRFPDeIdle = reset;
			      if (reset != null) {
			      	DRFDeIdle = null;
			      }
			      if (reset != null) {
			      	DRFSDeIdle = null;
			      }
			      break;
			   default:
			      Behave.Runtime.Resources.LogError("Unable to register reset forward for ID " + id + " - IsAction: " + BLPlayerKill.IsAction(id) + ", IsDecorator: " + BLPlayerKill.IsDecorator(id) + ".");
			      break;
			}
		}
		/// <summary>
		/// Binds forwards by reflection for nine handler names on the runtime type of target. They
		/// are handled in the order DoSkill, DoAttack, DoTracking, DoEscape, DoDead, DoIdle,
		/// DeEscape, DeDead, DeIdle, for ids 3, 4, 5, 6, 1, 2, 10, 8 and 9. For each name it
		/// prefers public instance methods with the long signature, then the one-argument short
		/// signature, then a public BehaveResult property. Whatever is found is wrapped in a
		/// delegate and passed to the matching setter. A null target does nothing.
		/// </summary>
		public override void ReflectForwards(object target) {
			if (target != null) {
				// GetType returns the runtime type, so public handlers declared on a derived class
				// of the target are found as well.
				Type type = target.GetType();
				System.Reflection.MethodInfo init, tick, reset;
				System.Reflection.PropertyInfo prop;
				// These locals are reused for each handler name below. The flags record which form
				// each found member has, so the matching delegate type is built.
				init = tick = reset = null;
				// Each flag starts false. A flag becomes true only when the short form or the
				// property accessor is what was found.
				bool useShortInitMethod = false; bool useShortTickMethod = false; bool useShortResetMethod = false; bool isTickProperty = false; bool isResetProperty = false;
				// Long init form: a public instance InitDoSkillAction looked up by name with the
				// parameter types Tree, string, float, IAgent and object.
				init = type.GetMethod("InitDoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				// A method of that name and those parameters but another return type is rejected,
				// because a TickForward delegate needs a BehaveResult result.
				if (init == null || init.ReturnType != typeof(Behave.Runtime.BehaveResult)) init = null;
				// Long tick form: TickDoSkillAction with the same five parameters, returning
				// BehaveResult.
				tick = type.GetMethod("TickDoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (tick == null || tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) tick = null;
				// Long reset form: ResetDoSkillAction with the five parameters; it must return
				// void to fit ResetForward.
				reset = type.GetMethod("ResetDoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (reset == null || reset.ReturnType != typeof(void)) reset = null;
				// Short forms are looked up only when the long form was not found, so a type that
				// has both keeps the long one.
				if (init == null) {
					init = type.GetMethod("InitDoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (init == null || init.ReturnType != typeof(Behave.Runtime.BehaveResult)) init = null;
					// This flag makes the code below build a TickForwardShort instead of a
					// TickForward.
					useShortInitMethod = init != null;
				}
				// Short tick form, taking just a Tree. If both forms are absent, tick stays null
				// and the property check below gets a chance.
				if (tick == null) {
					tick = type.GetMethod("TickDoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (tick == null || tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) tick = null;
					useShortTickMethod = tick != null;
				}
				// Short reset form, taking just a Tree and returning void.
				if (reset == null) {
					reset = type.GetMethod("ResetDoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (reset == null || reset.ReturnType != typeof(void)) reset = null;
					useShortResetMethod = reset != null;
				}
				// Property fallback: a public, non-indexed instance property DoSkillAction of type
				// BehaveResult. Its getter serves as the tick handler and its setter as the reset
				// handler, each only where no method was found. There is no property form for
				// init.
				prop = type.GetProperty("DoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, typeof(Behave.Runtime.BehaveResult), new Type[]{ }, null);
				if (prop != null)
				{
					// GetGetMethod returns only a public getter. A property with a non-public
					// getter yields null here, so no tick forward is bound for the id.
					if (tick == null) { tick = prop.GetGetMethod(); isTickProperty = true; }
					// A read-only property gives a null setter, so reset stays null and the id
					// keeps the agent.Reset fallback unless a reset forward is bound elsewhere.
					if (reset == null) { reset = prop.GetSetMethod(); isResetProperty = true; }
				}
				// Example: if the target has only public BehaveResult InitDoSkillAction(Tree t),
				// the long lookup fails and the short one succeeds. useShortInitMethod is then
				// true, and SetInitForward(3, ...) receives a TickForwardShort.
				if (init != null) {
					if (useShortInitMethod) {
							// CreateDelegate binds the method to this target instance and throws
							// if the method does not fit the delegate type.
							SetInitForward(3, (Behave.Runtime.TickForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, init));
					} else {
							// A long init method becomes a TickForward, the same delegate type as
							// a long tick handler.
							SetInitForward(3, (Behave.Runtime.TickForward)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, init));
					}
				}
				if (tick != null) {
					// The property flag is tested first. It is set only when no tick method was
					// found, so it cannot hide a method.
					if (isTickProperty) {
							// A property getter becomes a TickForwardProperty, which TickAgent
							// calls without arguments.
							SetTickForward(3, (Behave.Runtime.TickForwardProperty)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, tick));
					} else if (useShortTickMethod) {
							SetTickForward(3, (Behave.Runtime.TickForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, tick));
					} else {
							SetTickForward(3, (Behave.Runtime.TickForward)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, tick));
					}
				}
				if (reset != null) {
					if (isResetProperty) {
							// A property setter becomes a ResetForwardProperty, which ResetAgent
							// calls with Success.
							SetResetForward(3, (Behave.Runtime.ResetForwardProperty)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, reset));
					} else if (useShortResetMethod) {
							SetResetForward(3, (Behave.Runtime.ResetForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, reset));
					} else {
							// A long reset method becomes a ResetForward.
							SetResetForward(3, (Behave.Runtime.ResetForward)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, reset));
					}
				}
				// The flags are cleared between handler names. Without this, a short form found
				// for DoSkill would cause DoAttack's long method to be wrapped as
				// TickForwardShort, and CreateDelegate would throw.
				useShortInitMethod = useShortTickMethod = useShortResetMethod = isTickProperty = isResetProperty = false;
				// DoAttack handlers map to id 4 through the same three-step lookup.
				init = type.GetMethod("InitDoAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (init == null || init.ReturnType != typeof(Behave.Runtime.BehaveResult)) init = null;
				tick = type.GetMethod("TickDoAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (tick == null || tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) tick = null;
				reset = type.GetMethod("ResetDoAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (reset == null || reset.ReturnType != typeof(void)) reset = null;
				if (init == null) {
					init = type.GetMethod("InitDoAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (init == null || init.ReturnType != typeof(Behave.Runtime.BehaveResult)) init = null;
					useShortInitMethod = init != null;
				}
				if (tick == null) {
					tick = type.GetMethod("TickDoAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (tick == null || tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) tick = null;
					useShortTickMethod = tick != null;
				}
				if (reset == null) {
					reset = type.GetMethod("ResetDoAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (reset == null || reset.ReturnType != typeof(void)) reset = null;
					useShortResetMethod = reset != null;
				}
				prop = type.GetProperty("DoAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, typeof(Behave.Runtime.BehaveResult), new Type[]{ }, null);
				if (prop != null)
				{
					if (tick == null) { tick = prop.GetGetMethod(); isTickProperty = true; }
					if (reset == null) { reset = prop.GetSetMethod(); isResetProperty = true; }
				}
				// When a handler is absent on the target, its setter is not called, so any forward
				// already bound for that id stays in place.
				if (init != null) {
					if (useShortInitMethod) {
							SetInitForward(4, (Behave.Runtime.TickForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, init));
					} else {
							SetInitForward(4, (Behave.Runtime.TickForward)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, init));
					}
				}
				if (tick != null) {
					if (isTickProperty) {
							SetTickForward(4, (Behave.Runtime.TickForwardProperty)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, tick));
					} else if (useShortTickMethod) {
							SetTickForward(4, (Behave.Runtime.TickForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, tick));
					} else {
							SetTickForward(4, (Behave.Runtime.TickForward)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, tick));
					}
				}
				if (reset != null) {
					if (isResetProperty) {
							SetResetForward(4, (Behave.Runtime.ResetForwardProperty)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, reset));
					} else if (useShortResetMethod) {
							SetResetForward(4, (Behave.Runtime.ResetForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, reset));
					} else {
							SetResetForward(4, (Behave.Runtime.ResetForward)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, reset));
					}
				}
				useShortInitMethod = useShortTickMethod = useShortResetMethod = isTickProperty = isResetProperty = false;
				// DoTracking handlers map to id 5.
				init = type.GetMethod("InitDoTrackingAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (init == null || init.ReturnType != typeof(Behave.Runtime.BehaveResult)) init = null;
				tick = type.GetMethod("TickDoTrackingAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (tick == null || tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) tick = null;
				reset = type.GetMethod("ResetDoTrackingAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (reset == null || reset.ReturnType != typeof(void)) reset = null;
				if (init == null) {
					init = type.GetMethod("InitDoTrackingAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (init == null || init.ReturnType != typeof(Behave.Runtime.BehaveResult)) init = null;
					useShortInitMethod = init != null;
				}
				if (tick == null) {
					tick = type.GetMethod("TickDoTrackingAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (tick == null || tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) tick = null;
					useShortTickMethod = tick != null;
				}
				if (reset == null) {
					reset = type.GetMethod("ResetDoTrackingAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (reset == null || reset.ReturnType != typeof(void)) reset = null;
					useShortResetMethod = reset != null;
				}
				prop = type.GetProperty("DoTrackingAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, typeof(Behave.Runtime.BehaveResult), new Type[]{ }, null);
				if (prop != null)
				{
					if (tick == null) { tick = prop.GetGetMethod(); isTickProperty = true; }
					if (reset == null) { reset = prop.GetSetMethod(); isResetProperty = true; }
				}
				if (init != null) {
					if (useShortInitMethod) {
							SetInitForward(5, (Behave.Runtime.TickForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, init));
					} else {
							SetInitForward(5, (Behave.Runtime.TickForward)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, init));
					}
				}
				if (tick != null) {
					if (isTickProperty) {
							SetTickForward(5, (Behave.Runtime.TickForwardProperty)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, tick));
					} else if (useShortTickMethod) {
							SetTickForward(5, (Behave.Runtime.TickForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, tick));
					} else {
							SetTickForward(5, (Behave.Runtime.TickForward)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, tick));
					}
				}
				if (reset != null) {
					if (isResetProperty) {
							SetResetForward(5, (Behave.Runtime.ResetForwardProperty)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, reset));
					} else if (useShortResetMethod) {
							SetResetForward(5, (Behave.Runtime.ResetForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, reset));
					} else {
							SetResetForward(5, (Behave.Runtime.ResetForward)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, reset));
					}
				}
				useShortInitMethod = useShortTickMethod = useShortResetMethod = isTickProperty = isResetProperty = false;
				// DoEscape handlers map to id 6.
				init = type.GetMethod("InitDoEscapeAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (init == null || init.ReturnType != typeof(Behave.Runtime.BehaveResult)) init = null;
				tick = type.GetMethod("TickDoEscapeAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (tick == null || tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) tick = null;
				reset = type.GetMethod("ResetDoEscapeAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (reset == null || reset.ReturnType != typeof(void)) reset = null;
				if (init == null) {
					init = type.GetMethod("InitDoEscapeAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (init == null || init.ReturnType != typeof(Behave.Runtime.BehaveResult)) init = null;
					useShortInitMethod = init != null;
				}
				if (tick == null) {
					tick = type.GetMethod("TickDoEscapeAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (tick == null || tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) tick = null;
					useShortTickMethod = tick != null;
				}
				if (reset == null) {
					reset = type.GetMethod("ResetDoEscapeAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (reset == null || reset.ReturnType != typeof(void)) reset = null;
					useShortResetMethod = reset != null;
				}
				prop = type.GetProperty("DoEscapeAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, typeof(Behave.Runtime.BehaveResult), new Type[]{ }, null);
				if (prop != null)
				{
					if (tick == null) { tick = prop.GetGetMethod(); isTickProperty = true; }
					if (reset == null) { reset = prop.GetSetMethod(); isResetProperty = true; }
				}
				if (init != null) {
					if (useShortInitMethod) {
							SetInitForward(6, (Behave.Runtime.TickForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, init));
					} else {
							SetInitForward(6, (Behave.Runtime.TickForward)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, init));
					}
				}
				if (tick != null) {
					if (isTickProperty) {
							SetTickForward(6, (Behave.Runtime.TickForwardProperty)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, tick));
					} else if (useShortTickMethod) {
							SetTickForward(6, (Behave.Runtime.TickForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, tick));
					} else {
							SetTickForward(6, (Behave.Runtime.TickForward)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, tick));
					}
				}
				if (reset != null) {
					if (isResetProperty) {
							SetResetForward(6, (Behave.Runtime.ResetForwardProperty)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, reset));
					} else if (useShortResetMethod) {
							SetResetForward(6, (Behave.Runtime.ResetForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, reset));
					} else {
							SetResetForward(6, (Behave.Runtime.ResetForward)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, reset));
					}
				}
				useShortInitMethod = useShortTickMethod = useShortResetMethod = isTickProperty = isResetProperty = false;
				// DoDead handlers map to id 1, the action that Tick2 runs.
				init = type.GetMethod("InitDoDeadAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (init == null || init.ReturnType != typeof(Behave.Runtime.BehaveResult)) init = null;
				tick = type.GetMethod("TickDoDeadAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (tick == null || tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) tick = null;
				reset = type.GetMethod("ResetDoDeadAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (reset == null || reset.ReturnType != typeof(void)) reset = null;
				if (init == null) {
					init = type.GetMethod("InitDoDeadAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (init == null || init.ReturnType != typeof(Behave.Runtime.BehaveResult)) init = null;
					useShortInitMethod = init != null;
				}
				if (tick == null) {
					tick = type.GetMethod("TickDoDeadAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (tick == null || tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) tick = null;
					useShortTickMethod = tick != null;
				}
				if (reset == null) {
					reset = type.GetMethod("ResetDoDeadAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (reset == null || reset.ReturnType != typeof(void)) reset = null;
					useShortResetMethod = reset != null;
				}
				prop = type.GetProperty("DoDeadAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, typeof(Behave.Runtime.BehaveResult), new Type[]{ }, null);
				if (prop != null)
				{
					if (tick == null) { tick = prop.GetGetMethod(); isTickProperty = true; }
					if (reset == null) { reset = prop.GetSetMethod(); isResetProperty = true; }
				}
				if (init != null) {
					if (useShortInitMethod) {
							SetInitForward(1, (Behave.Runtime.TickForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, init));
					} else {
							SetInitForward(1, (Behave.Runtime.TickForward)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, init));
					}
				}
				if (tick != null) {
					if (isTickProperty) {
							SetTickForward(1, (Behave.Runtime.TickForwardProperty)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, tick));
					} else if (useShortTickMethod) {
							SetTickForward(1, (Behave.Runtime.TickForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, tick));
					} else {
							SetTickForward(1, (Behave.Runtime.TickForward)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, tick));
					}
				}
				if (reset != null) {
					if (isResetProperty) {
							SetResetForward(1, (Behave.Runtime.ResetForwardProperty)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, reset));
					} else if (useShortResetMethod) {
							SetResetForward(1, (Behave.Runtime.ResetForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, reset));
					} else {
							SetResetForward(1, (Behave.Runtime.ResetForward)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, reset));
					}
				}
				useShortInitMethod = useShortTickMethod = useShortResetMethod = isTickProperty = isResetProperty = false;
				// DoIdle handlers map to id 2, the action that Tick5 runs.
				init = type.GetMethod("InitDoIdleAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (init == null || init.ReturnType != typeof(Behave.Runtime.BehaveResult)) init = null;
				tick = type.GetMethod("TickDoIdleAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (tick == null || tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) tick = null;
				reset = type.GetMethod("ResetDoIdleAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (reset == null || reset.ReturnType != typeof(void)) reset = null;
				if (init == null) {
					init = type.GetMethod("InitDoIdleAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (init == null || init.ReturnType != typeof(Behave.Runtime.BehaveResult)) init = null;
					useShortInitMethod = init != null;
				}
				if (tick == null) {
					tick = type.GetMethod("TickDoIdleAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (tick == null || tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) tick = null;
					useShortTickMethod = tick != null;
				}
				if (reset == null) {
					reset = type.GetMethod("ResetDoIdleAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (reset == null || reset.ReturnType != typeof(void)) reset = null;
					useShortResetMethod = reset != null;
				}
				prop = type.GetProperty("DoIdleAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, typeof(Behave.Runtime.BehaveResult), new Type[]{ }, null);
				if (prop != null)
				{
					if (tick == null) { tick = prop.GetGetMethod(); isTickProperty = true; }
					if (reset == null) { reset = prop.GetSetMethod(); isResetProperty = true; }
				}
				if (init != null) {
					if (useShortInitMethod) {
							SetInitForward(2, (Behave.Runtime.TickForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, init));
					} else {
							SetInitForward(2, (Behave.Runtime.TickForward)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, init));
					}
				}
				if (tick != null) {
					if (isTickProperty) {
							SetTickForward(2, (Behave.Runtime.TickForwardProperty)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, tick));
					} else if (useShortTickMethod) {
							SetTickForward(2, (Behave.Runtime.TickForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, tick));
					} else {
							SetTickForward(2, (Behave.Runtime.TickForward)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, tick));
					}
				}
				if (reset != null) {
					if (isResetProperty) {
							SetResetForward(2, (Behave.Runtime.ResetForwardProperty)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, reset));
					} else if (useShortResetMethod) {
							SetResetForward(2, (Behave.Runtime.ResetForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, reset));
					} else {
							SetResetForward(2, (Behave.Runtime.ResetForward)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, reset));
					}
				}
				useShortInitMethod = useShortTickMethod = useShortResetMethod = isTickProperty = isResetProperty = false;
				// Decorator handlers use the suffix Decorator instead of Action:
				// InitDeEscapeDecorator, TickDeEscapeDecorator, ResetDeEscapeDecorator or the
				// property DeEscapeDecorator, all bound to id 10.
				init = type.GetMethod("InitDeEscapeDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (init == null || init.ReturnType != typeof(Behave.Runtime.BehaveResult)) init = null;
				tick = type.GetMethod("TickDeEscapeDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (tick == null || tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) tick = null;
				reset = type.GetMethod("ResetDeEscapeDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (reset == null || reset.ReturnType != typeof(void)) reset = null;
				if (init == null) {
					init = type.GetMethod("InitDeEscapeDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (init == null || init.ReturnType != typeof(Behave.Runtime.BehaveResult)) init = null;
					useShortInitMethod = init != null;
				}
				if (tick == null) {
					tick = type.GetMethod("TickDeEscapeDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (tick == null || tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) tick = null;
					useShortTickMethod = tick != null;
				}
				if (reset == null) {
					reset = type.GetMethod("ResetDeEscapeDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (reset == null || reset.ReturnType != typeof(void)) reset = null;
					useShortResetMethod = reset != null;
				}
				prop = type.GetProperty("DeEscapeDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, typeof(Behave.Runtime.BehaveResult), new Type[]{ }, null);
				if (prop != null)
				{
					if (tick == null) { tick = prop.GetGetMethod(); isTickProperty = true; }
					if (reset == null) { reset = prop.GetSetMethod(); isResetProperty = true; }
				}
				if (init != null) {
					if (useShortInitMethod) {
							SetInitForward(10, (Behave.Runtime.TickForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, init));
					} else {
							SetInitForward(10, (Behave.Runtime.TickForward)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, init));
					}
				}
				if (tick != null) {
					if (isTickProperty) {
							SetTickForward(10, (Behave.Runtime.TickForwardProperty)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, tick));
					} else if (useShortTickMethod) {
							SetTickForward(10, (Behave.Runtime.TickForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, tick));
					} else {
							SetTickForward(10, (Behave.Runtime.TickForward)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, tick));
					}
				}
				if (reset != null) {
					if (isResetProperty) {
							SetResetForward(10, (Behave.Runtime.ResetForwardProperty)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, reset));
					} else if (useShortResetMethod) {
							SetResetForward(10, (Behave.Runtime.ResetForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, reset));
					} else {
							SetResetForward(10, (Behave.Runtime.ResetForward)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, reset));
					}
				}
				useShortInitMethod = useShortTickMethod = useShortResetMethod = isTickProperty = isResetProperty = false;
				// DeDead decorator handlers map to id 8, the decorator that node 1 ticks.
				init = type.GetMethod("InitDeDeadDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (init == null || init.ReturnType != typeof(Behave.Runtime.BehaveResult)) init = null;
				tick = type.GetMethod("TickDeDeadDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (tick == null || tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) tick = null;
				reset = type.GetMethod("ResetDeDeadDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (reset == null || reset.ReturnType != typeof(void)) reset = null;
				if (init == null) {
					init = type.GetMethod("InitDeDeadDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (init == null || init.ReturnType != typeof(Behave.Runtime.BehaveResult)) init = null;
					useShortInitMethod = init != null;
				}
				if (tick == null) {
					tick = type.GetMethod("TickDeDeadDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (tick == null || tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) tick = null;
					useShortTickMethod = tick != null;
				}
				if (reset == null) {
					reset = type.GetMethod("ResetDeDeadDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (reset == null || reset.ReturnType != typeof(void)) reset = null;
					useShortResetMethod = reset != null;
				}
				prop = type.GetProperty("DeDeadDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, typeof(Behave.Runtime.BehaveResult), new Type[]{ }, null);
				if (prop != null)
				{
					if (tick == null) { tick = prop.GetGetMethod(); isTickProperty = true; }
					if (reset == null) { reset = prop.GetSetMethod(); isResetProperty = true; }
				}
				if (init != null) {
					if (useShortInitMethod) {
							SetInitForward(8, (Behave.Runtime.TickForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, init));
					} else {
							SetInitForward(8, (Behave.Runtime.TickForward)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, init));
					}
				}
				if (tick != null) {
					if (isTickProperty) {
							SetTickForward(8, (Behave.Runtime.TickForwardProperty)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, tick));
					} else if (useShortTickMethod) {
							SetTickForward(8, (Behave.Runtime.TickForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, tick));
					} else {
							SetTickForward(8, (Behave.Runtime.TickForward)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, tick));
					}
				}
				if (reset != null) {
					if (isResetProperty) {
							SetResetForward(8, (Behave.Runtime.ResetForwardProperty)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, reset));
					} else if (useShortResetMethod) {
							SetResetForward(8, (Behave.Runtime.ResetForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, reset));
					} else {
							SetResetForward(8, (Behave.Runtime.ResetForward)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, reset));
					}
				}
				useShortInitMethod = useShortTickMethod = useShortResetMethod = isTickProperty = isResetProperty = false;
				// DeIdle decorator handlers map to id 9, the decorator that node 4 ticks.
				init = type.GetMethod("InitDeIdleDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (init == null || init.ReturnType != typeof(Behave.Runtime.BehaveResult)) init = null;
				tick = type.GetMethod("TickDeIdleDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (tick == null || tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) tick = null;
				reset = type.GetMethod("ResetDeIdleDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree), typeof(System.String), typeof(System.Single), typeof(Behave.Runtime.IAgent), typeof(System.Object) }, null);
				if (reset == null || reset.ReturnType != typeof(void)) reset = null;
				if (init == null) {
					init = type.GetMethod("InitDeIdleDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (init == null || init.ReturnType != typeof(Behave.Runtime.BehaveResult)) init = null;
					useShortInitMethod = init != null;
				}
				if (tick == null) {
					tick = type.GetMethod("TickDeIdleDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (tick == null || tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) tick = null;
					useShortTickMethod = tick != null;
				}
				if (reset == null) {
					reset = type.GetMethod("ResetDeIdleDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new [] { typeof(Behave.Runtime.Tree) }, null);
					if (reset == null || reset.ReturnType != typeof(void)) reset = null;
					useShortResetMethod = reset != null;
				}
				prop = type.GetProperty("DeIdleDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, typeof(Behave.Runtime.BehaveResult), new Type[]{ }, null);
				if (prop != null)
				{
					if (tick == null) { tick = prop.GetGetMethod(); isTickProperty = true; }
					if (reset == null) { reset = prop.GetSetMethod(); isResetProperty = true; }
				}
				if (init != null) {
					if (useShortInitMethod) {
							SetInitForward(9, (Behave.Runtime.TickForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, init));
					} else {
							SetInitForward(9, (Behave.Runtime.TickForward)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, init));
					}
				}
				if (tick != null) {
					if (isTickProperty) {
							SetTickForward(9, (Behave.Runtime.TickForwardProperty)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, tick));
					} else if (useShortTickMethod) {
							SetTickForward(9, (Behave.Runtime.TickForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, tick));
					} else {
							SetTickForward(9, (Behave.Runtime.TickForward)Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, tick));
					}
				}
				if (reset != null) {
					if (isResetProperty) {
							SetResetForward(9, (Behave.Runtime.ResetForwardProperty)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, reset));
					} else if (useShortResetMethod) {
							SetResetForward(9, (Behave.Runtime.ResetForwardShort)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, reset));
					} else {
							SetResetForward(9, (Behave.Runtime.ResetForward)Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, reset));
					}
				}
			}
		}
	/// <summary>
	/// Unbinds every forward of every id at once. Later TickAgent and ResetAgent calls go to the
	/// agent fallback until new forwards are set.
	/// </summary>
	public override void ResetForwards() { AIFDoSkill = null; AIFSDoSkill = null; ATFDoSkill = null; ATFSDoSkill = null; ATFPDoSkill = null; ARFDoSkill = null; ARFSDoSkill = null; ARFPDoSkill = null; AIFDoAttack = null; AIFSDoAttack = null; ATFDoAttack = null; ATFSDoAttack = null; ATFPDoAttack = null; ARFDoAttack = null; ARFSDoAttack = null; ARFPDoAttack = null; AIFDoTracking = null; AIFSDoTracking = null; ATFDoTracking = null; ATFSDoTracking = null; ATFPDoTracking = null; ARFDoTracking = null; ARFSDoTracking = null; ARFPDoTracking = null; AIFDoEscape = null; AIFSDoEscape = null; ATFDoEscape = null; ATFSDoEscape = null; ATFPDoEscape = null; ARFDoEscape = null; ARFSDoEscape = null; ARFPDoEscape = null; AIFDoDead = null; AIFSDoDead = null; ATFDoDead = null; ATFSDoDead = null; ATFPDoDead = null; ARFDoDead = null; ARFSDoDead = null; ARFPDoDead = null; AIFDoIdle = null; AIFSDoIdle = null; ATFDoIdle = null; ATFSDoIdle = null; ATFPDoIdle = null; ARFDoIdle = null; ARFSDoIdle = null; ARFPDoIdle = null; DIFDeEscape = null; DIFSDeEscape = null; DTFDeEscape = null; DTFSDeEscape = null; DTFPDeEscape = null; DRFDeEscape = null; DRFSDeEscape = null; DRFPDeEscape = null; DIFDeDead = null; DIFSDeDead = null; DTFDeDead = null; DTFSDeDead = null; DTFPDeDead = null; DRFDeDead = null; DRFSDeDead = null; DRFPDeDead = null; DIFDeIdle = null; DIFSDeIdle = null; DTFDeIdle = null; DTFSDeIdle = null; DTFPDeIdle = null; DRFDeIdle = null; DRFSDeIdle = null; DRFPDeIdle = null; }
			#endregion
	#region Forwards - Init
	/// <summary>
	/// Init delegates per id, in long and short forms. TickAgent consults them only on calls with
	/// init true.
	/// </summary>
	Behave.Runtime.TickForward AIFDoSkill = null;
	Behave.Runtime.TickForwardShort AIFSDoSkill = null;
	Behave.Runtime.TickForward AIFDoAttack = null;
	Behave.Runtime.TickForwardShort AIFSDoAttack = null;
	Behave.Runtime.TickForward AIFDoTracking = null;
	Behave.Runtime.TickForwardShort AIFSDoTracking = null;
	Behave.Runtime.TickForward AIFDoEscape = null;
	Behave.Runtime.TickForwardShort AIFSDoEscape = null;
	Behave.Runtime.TickForward AIFDoDead = null;
	Behave.Runtime.TickForwardShort AIFSDoDead = null;
	Behave.Runtime.TickForward AIFDoIdle = null;
	Behave.Runtime.TickForwardShort AIFSDoIdle = null;
	Behave.Runtime.TickForward DIFDeEscape = null;
	Behave.Runtime.TickForwardShort DIFSDeEscape = null;
	Behave.Runtime.TickForward DIFDeDead = null;
	Behave.Runtime.TickForwardShort DIFSDeDead = null;
	Behave.Runtime.TickForward DIFDeIdle = null;
	Behave.Runtime.TickForwardShort DIFSDeIdle = null;
	#endregion
	#region Forwards - Tick
	/// <summary>
	/// Tick delegates per id, in three forms. TickAgent returns the result of the first non-null
	/// one.
	/// </summary>
	Behave.Runtime.TickForward ATFDoSkill = null;
	Behave.Runtime.TickForwardShort ATFSDoSkill = null;
	Behave.Runtime.TickForwardProperty ATFPDoSkill = null;
	Behave.Runtime.TickForward ATFDoAttack = null;
	Behave.Runtime.TickForwardShort ATFSDoAttack = null;
	Behave.Runtime.TickForwardProperty ATFPDoAttack = null;
	Behave.Runtime.TickForward ATFDoTracking = null;
	Behave.Runtime.TickForwardShort ATFSDoTracking = null;
	Behave.Runtime.TickForwardProperty ATFPDoTracking = null;
	Behave.Runtime.TickForward ATFDoEscape = null;
	Behave.Runtime.TickForwardShort ATFSDoEscape = null;
	Behave.Runtime.TickForwardProperty ATFPDoEscape = null;
	Behave.Runtime.TickForward ATFDoDead = null;
	Behave.Runtime.TickForwardShort ATFSDoDead = null;
	Behave.Runtime.TickForwardProperty ATFPDoDead = null;
	Behave.Runtime.TickForward ATFDoIdle = null;
	Behave.Runtime.TickForwardShort ATFSDoIdle = null;
	Behave.Runtime.TickForwardProperty ATFPDoIdle = null;
	Behave.Runtime.TickForward DTFDeEscape = null;
	Behave.Runtime.TickForwardShort DTFSDeEscape = null;
	Behave.Runtime.TickForwardProperty DTFPDeEscape = null;
	Behave.Runtime.TickForward DTFDeDead = null;
	Behave.Runtime.TickForwardShort DTFSDeDead = null;
	Behave.Runtime.TickForwardProperty DTFPDeDead = null;
	Behave.Runtime.TickForward DTFDeIdle = null;
	Behave.Runtime.TickForwardShort DTFSDeIdle = null;
	Behave.Runtime.TickForwardProperty DTFPDeIdle = null;
	#endregion
	#region Forwards - Reset
	/// <summary>
	/// Reset delegates per id, in three forms, called by ResetAgent.
	/// </summary>
	Behave.Runtime.ResetForward ARFDoSkill = null;
	Behave.Runtime.ResetForwardShort ARFSDoSkill = null;
	Behave.Runtime.ResetForwardProperty ARFPDoSkill = null;
	Behave.Runtime.ResetForward ARFDoAttack = null;
	Behave.Runtime.ResetForwardShort ARFSDoAttack = null;
	Behave.Runtime.ResetForwardProperty ARFPDoAttack = null;
	Behave.Runtime.ResetForward ARFDoTracking = null;
	Behave.Runtime.ResetForwardShort ARFSDoTracking = null;
	Behave.Runtime.ResetForwardProperty ARFPDoTracking = null;
	Behave.Runtime.ResetForward ARFDoEscape = null;
	Behave.Runtime.ResetForwardShort ARFSDoEscape = null;
	Behave.Runtime.ResetForwardProperty ARFPDoEscape = null;
	Behave.Runtime.ResetForward ARFDoDead = null;
	Behave.Runtime.ResetForwardShort ARFSDoDead = null;
	Behave.Runtime.ResetForwardProperty ARFPDoDead = null;
	Behave.Runtime.ResetForward ARFDoIdle = null;
	Behave.Runtime.ResetForwardShort ARFSDoIdle = null;
	Behave.Runtime.ResetForwardProperty ARFPDoIdle = null;
	Behave.Runtime.ResetForward DRFDeEscape = null;
	Behave.Runtime.ResetForwardShort DRFSDeEscape = null;
	Behave.Runtime.ResetForwardProperty DRFPDeEscape = null;
	Behave.Runtime.ResetForward DRFDeDead = null;
	Behave.Runtime.ResetForwardShort DRFSDeDead = null;
	Behave.Runtime.ResetForwardProperty DRFPDeDead = null;
	Behave.Runtime.ResetForward DRFDeIdle = null;
	Behave.Runtime.ResetForwardShort DRFSDeIdle = null;
	Behave.Runtime.ResetForwardProperty DRFPDeIdle = null;
	#endregion
	#region Tree Tick Method
	/// <summary>
	/// Branch chosen by the root selector: 1 for Tick1, 3 for Tick3, and 0 before a choice. It
	/// persists while the branch runs, so later ticks skip the selection.
	/// </summary>
	private int idx0 = 0;
	/// <summary>
	/// rst flags mark a node as ticked since its last reset. Each Reset method returns at once when
	/// its flag is false, so repeated reset calls do not call the agent's reset handlers again.
	/// </summary>
	private bool rst0 = false;
	/// <summary>
	/// Root priority selector. On a fresh start it asks the agent's SelectTopPriority for a
	/// priority, mapping PriorityDead to Tick1 and PriorityFighting to Tick3; Unknown or any other
	/// value fails at once. The chosen branch then runs. A final result ends the selector with a
	/// full reset; Running keeps it going with init0 false, so the same branch continues on the
	/// next tick.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick0(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data) {
	// Set before anything else, so Reset0 still does its work even when the selection below fails.
	rst0 = true;
	// Each node method reports itself to SetActiveComponent before it runs, so ActiveComponent
	// ends on the last node entered in this pass.
	SetActiveComponent(0);
	if (init0) {
	   // The 0 and 1 arguments are passed through as given; the returned int is cast to
	   // PriorityType.
	   switch ((BLPlayerKill.PriorityType)agent.SelectTopPriority(sender, 0, 1)) {
	      case BLPlayerKill.PriorityType.PriorityDead: idx0 = 1; break;
	      case BLPlayerKill.PriorityType.PriorityFighting: idx0 = 3; break;
	      // Failure here returns with idx0 still 0 and rst0 set. Tick resets the tree afterwards
	      // when it is its own sender.
	      case BLPlayerKill.PriorityType.Unknown: return Behave.Runtime.BehaveResult.Failure;
	         default: return Behave.Runtime.BehaveResult.Failure;
	   }
	}
	BehaveResult s0 = BehaveResult.Failure;
	switch (idx0)
	{
	case 1:
	   s0 = Tick1(agent, sender, data);
	   break;
	case 3:
	   s0 = Tick3(agent, sender, data);
	   break;
	}
	switch (s0)
	{
	   // Example: Tick1 returns Running on the first tick, so init0 becomes false. On the second
	   // tick the selection is skipped and Tick1 runs again; if it returns Success, Reset0
	   // restores init0 and idx0 before Success is returned.
	   case BehaveResult.Success: Reset0(agent, sender, data); return Behave.Runtime.BehaveResult.Success;
	   case BehaveResult.Failure: Reset0(agent, sender, data); return Behave.Runtime.BehaveResult.Failure;
	   // Running from either branch keeps idx0. Because init0 is false, the next selection is
	   // skipped, so a change in the agent's top priority mid-branch has no effect until the
	   // branch finishes or the tree is reset.
	   default: init0 = false; return Behave.Runtime.BehaveResult.Running;
	}
	}
	/// <summary>
	/// Resets the root and both branches. Reset1 and Reset3 each return early if their branch was
	/// not ticked, so a reset after the Tick1 branch leaves the Tick3 side untouched.
	/// </summary>
	private void Reset0(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data) {
	if (rst0 == false) {
	   return;
	}
	init0 = true;
	   idx0 = 0;
	Reset1(agent, sender, data);
	Reset3(agent, sender, data);
	rst0 = false;
	}
	#endregion
	#region Tree Tick Method
	private bool rst1 = false;
	/// <summary>
	/// Decorator node: id 8 wraps the action node Tick2, id 1. The decorator's result picks the
	/// path. Success runs the child and passes its final result up. Failure skips the child and
	/// reports Success. Running also runs the child but keeps the node Running whatever the child
	/// returns.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick1(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data) {
	rst1 = true;
	SetActiveComponent(1);
	// init1 is true on the first tick since the last reset, so the decorator's init delegate runs
	// once per activation. The handler is looked up on sender, so the forwards bound on the tree
	// that started the tick are the ones used.
	BehaveResult l0 = sender.TickAgent(agent, 8, init1, sender, string.Empty, 0f, data);
	// Stored on the sender, which may be a parent tree rather than this one.
	sender.LastTickedDecorator = 8;
	switch (l0)
	{
	   // The decorator succeeded, so the child action runs with its own init2 flag.
	   case BehaveResult.Success: switch (Tick2(agent, sender, data))
	   {
	      // A finished child also finishes this node, and Reset1 resets both levels.
	      case BehaveResult.Success: Reset1(agent, sender, data); return Behave.Runtime.BehaveResult.Success;
	      case BehaveResult.Failure: Reset1(agent, sender, data); return Behave.Runtime.BehaveResult.Failure;
	      // The child is still running, so init1 goes false and decorator 8 is ticked without init
	      // next time.
	      default: init1 = false; return Behave.Runtime.BehaveResult.Running;
	      }
	// A failing decorator does not fail the node: the child is not ticked, the node resets, and it
	// reports Success.
	case BehaveResult.Failure: Reset1(agent, sender, data); return Behave.Runtime.BehaveResult.Success;
	// Running decorator: the child is ticked on each pass, and a finished child is reset so it
	// starts over with init on the next tick, while this node stays Running.
	default: switch (Tick2(agent, sender, data))
	{
	   case BehaveResult.Success: Reset2(agent, sender, data); break;
	   case BehaveResult.Failure: Reset2(agent, sender, data); break;
	}
	init1 = false; return Behave.Runtime.BehaveResult.Running;
	}
	}
	/// <summary>
	/// Resets the decorator's flag and handler, then the child action.
	/// </summary>
	private void Reset1(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data) {
	if (rst1 == false) {
	   return;
	}
	// Setting init1 back to true makes the next activation call decorator 8's init delegate again.
	init1 = true;
	// The reset for id 8 goes through the sender's forwards, or to agent.Reset if none are bound
	// there.
	sender.ResetAgent(agent, 8, sender, string.Empty, 0f, data);
	   Reset2(agent, sender, data);
	// Cleared last, so a second reset call before the next tick does nothing.
	rst1 = false;
	}
	#endregion
	#region Tree Tick Method
	private bool rst2 = false;
	/// <summary>
	/// Leaf action node for id 1. It reports the handler's result and resets itself when the action
	/// finishes.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick2(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data) {
	// Marks the action as needing a ResetAgent call if the tree is reset before the action
	// finishes.
	rst2 = true;
	SetActiveComponent(2);
	// Called on the sender, not on this tree. Long handlers receive an empty string and 0 as their
	// string and float parameters.
	BehaveResult s0 = sender.TickAgent(agent, 1, init2, sender, string.Empty, 0f, data);
	// Written after the handler returns, so while the handler runs the sender still shows the
	// previous id.
	sender.LastTickedAction = 1;
	// After Running, init2 goes false so the next tick continues the action without init; a final
	// result sets it true for a fresh start.
	init2 = s0 != BehaveResult.Running;
	if (s0 == BehaveResult.Success) {
	   // Resetting on completion calls ResetAgent for id 1 right away. Because rst2 is then false,
	   // later resets skip this node until it is ticked again.
	   Reset2(agent, sender, data);
	   return Behave.Runtime.BehaveResult.Success;
	}
	if (s0 == BehaveResult.Failure) {
	   Reset2(agent, sender, data);
	   return Behave.Runtime.BehaveResult.Failure;
	}
	return Behave.Runtime.BehaveResult.Running;
	}
	/// <summary>
	/// Clears init2 and calls ResetAgent for id 1, but only when the action was ticked since its
	/// last reset.
	/// </summary>
	private void Reset2(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data) {
	if (rst2 == false) {
	   return;
	}
	init2 = true;
	sender.ResetAgent(agent, 1, sender, string.Empty, 0f, data);
	rst2 = false;
	}
	#endregion
	#region Tree Tick Method
	/// <summary>
	/// Which child of the second selector is being tried: 0 for Tick4, 1 for Tick6.
	/// </summary>
	private int idx3 = 0;
	private bool rst3 = false;
	/// <summary>
	/// Selector over Tick4 and Tick6 that runs one child per tick. Failure moves to the next child
	/// and reports Running instead of trying it at once; Success ends the node. Example: Tick4
	/// fails, so idx3 becomes 1 and Running is returned. On the next tick Tick6 runs; if it also
	/// fails, idx3 becomes 2, so the node resets and fails.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick3(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data) {
	rst3 = true;
	SetActiveComponent(3);
	BehaveResult s0;
	switch (idx3)
	{
	case 0:
	   // The first child is node 4: decorator 9 over action 2.
	   s0 = Tick4(agent, sender, data);
	   break;
	case 1:
	   // The second child is node 6, the nested tree.
	   s0 = Tick6(agent, sender, data);
	   break;
	// An index outside 0 and 1 resets the selector and reports Failure.
	default:
	Reset3(agent, sender, data);
	return Behave.Runtime.BehaveResult.Failure;
	}
	switch (s0)
	{
	   // 2 is the number of children, so idx3 reaching it means both children have failed.
	   case BehaveResult.Failure: idx3++; if (idx3 >= 2) { Reset3(agent, sender, data); return Behave.Runtime.BehaveResult.Failure; } return Behave.Runtime.BehaveResult.Running;
	   case BehaveResult.Success: Reset3(agent, sender, data); return Behave.Runtime.BehaveResult.Success;
	   // Running keeps idx3, so the same child continues on the next tick.
	   default: return Behave.Runtime.BehaveResult.Running;
	}
	}
	/// <summary>
	/// Resets the index and both children; each child's reset does nothing if that child was not
	/// ticked.
	/// </summary>
	private void Reset3(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data) {
	if (rst3 == false) {
	   return;
	}
	// Back to 0, so a later activation starts with Tick4 again.
	idx3 = 0;
	Reset4(agent, sender, data);
	Reset6(agent, sender, data);
	rst3 = false;
	}
	#endregion
	#region Tree Tick Method
	private bool rst4 = false;
	/// <summary>
	/// Decorator id 9 over the action node Tick5, id 2, with the same three result paths as Tick1.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick4(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data) {
	rst4 = true;
	SetActiveComponent(4);
	// init4 drives the init of decorator 9, called through the sender's forwards.
	BehaveResult l0 = sender.TickAgent(agent, 9, init4, sender, string.Empty, 0f, data);
	// Recorded on the sender after decorator 9 returns.
	sender.LastTickedDecorator = 9;
	switch (l0)
	{
	   case BehaveResult.Success: switch (Tick5(agent, sender, data))
	   {
	      case BehaveResult.Success: Reset4(agent, sender, data); return Behave.Runtime.BehaveResult.Success;
	      case BehaveResult.Failure: Reset4(agent, sender, data); return Behave.Runtime.BehaveResult.Failure;
	      // Child running: init4 goes false so decorator 9 skips its init step next tick.
	      default: init4 = false; return Behave.Runtime.BehaveResult.Running;
	      }
	// Reporting Success here makes the selector Tick3 finish with Success instead of moving on to
	// node 6.
	case BehaveResult.Failure: Reset4(agent, sender, data); return Behave.Runtime.BehaveResult.Success;
	// Running decorator: action 2 is ticked under it, following the same rule as in Tick1.
	default: switch (Tick5(agent, sender, data))
	{
	   // A finished child is reset for a fresh run while decorator 9 keeps running.
	   case BehaveResult.Success: Reset5(agent, sender, data); break;
	   case BehaveResult.Failure: Reset5(agent, sender, data); break;
	}
	init4 = false; return Behave.Runtime.BehaveResult.Running;
	}
	}
	/// <summary>
	/// Reset for node 4: clears init4, resets decorator 9 through the sender, then resets the
	/// child.
	/// </summary>
	private void Reset4(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data) {
	if (rst4 == false) {
	   return;
	}
	// Restoring init4 makes the next activation run decorator 9's init delegate.
	init4 = true;
	sender.ResetAgent(agent, 9, sender, string.Empty, 0f, data);
	   Reset5(agent, sender, data);
	rst4 = false;
	}
	#endregion
	#region Tree Tick Method
	private bool rst5 = false;
	/// <summary>
	/// Leaf action node for id 2, with the same init and reset rules as Tick2.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick5(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data) {
	rst5 = true;
	SetActiveComponent(5);
	// Ticks action 2 through the sender, with an empty string and 0 as parameters.
	BehaveResult s0 = sender.TickAgent(agent, 2, init5, sender, string.Empty, 0f, data);
	sender.LastTickedAction = 2;
	// Running leaves init5 false so the action continues without init; a final result restores it.
	init5 = s0 != BehaveResult.Running;
	if (s0 == BehaveResult.Success) {
	   Reset5(agent, sender, data);
	   return Behave.Runtime.BehaveResult.Success;
	}
	if (s0 == BehaveResult.Failure) {
	   Reset5(agent, sender, data);
	   return Behave.Runtime.BehaveResult.Failure;
	}
	return Behave.Runtime.BehaveResult.Running;
	}
	/// <summary>
	/// Clears init5 and resets handler id 2 through the sender, but only when node 5 was ticked
	/// since its last reset.
	/// </summary>
	private void Reset5(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data) {
	if (rst5 == false) {
	   return;
	}
	init5 = true;
	sender.ResetAgent(agent, 2, sender, string.Empty, 0f, data);
	rst5 = false;
	}
	#endregion
	#region Tree Tick Method
	/// <summary>
	/// Nested tree instance created together with this tree. Node 6 ticks and resets it, and
	/// SetActiveComponent exposes it while node 6 is active.
	/// </summary>
	private Tree ref6 = new PlayerKillFightingTree();
	private bool rst6 = false;
	/// <summary>
	/// Runs the nested tree, passing on this tree's sender rather than this tree itself, then
	/// adopts its context as this tree's active context.
	/// </summary>
	private Behave.Runtime.BehaveResult Tick6(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data) {
	rst6 = true;
	SetActiveComponent(6);
	// The nested tree receives this call's agent, sender and data.
	BehaveResult s0 = ref6.Tick(agent, sender, data);
	// Copying the nested context makes ActiveContext report the context of the tree that actually
	// ran.
	activeContext = (BLPlayerKill.ContextType)ref6.ActiveContext;
	switch (s0)
	{
	   // A finished nested run is reset at once through Reset6.
	   case BehaveResult.Success: Reset6(agent, sender, data); return Behave.Runtime.BehaveResult.Success;
	   case BehaveResult.Failure: Reset6(agent, sender, data); return Behave.Runtime.BehaveResult.Failure;
	   // Running leaves the nested tree's state intact for the next tick.
	   default: return Behave.Runtime.BehaveResult.Running;
	}
	}
	/// <summary>
	/// Resets the nested tree through its own Reset, but only when node 6 was ticked since its last
	/// reset.
	/// </summary>
	private void Reset6(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data) {
	if (rst6 == false) {
	   return;
	}
	ref6.Reset(agent, sender, data);
	rst6 = false;
	}
	#endregion
}
