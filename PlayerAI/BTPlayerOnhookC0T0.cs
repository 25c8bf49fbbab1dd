/*
 * Drives a behaviour tree for the Behave runtime. On each tick the root asks the agent for its top
 * priority and runs one of three branches: an action with id 1, a decorator with id 17 guarding an
 * action with id 2, or the nested tree in ref4. Actions and the decorator run through delegates
 * registered per id, which come from the Set*Forward overloads or from ReflectForwards scanning
 * the agent, and the agent's own Tick and Reset serve as the fallback. Per-node rst and init flags
 * record what has run and whether the next call is a fresh start, and the Reset chain restores
 * them once a branch finishes.
 */
using UnityEngine;
using System;
using Behave.Runtime;
using Behave.Assets;
using Behave.VisualDebugger;

/// <summary>
/// One instance holds the whole run state of this tree: the node flags, the chosen branch, the
/// delegate table and its own nested tree. The agent passed to Tick is not stored, so ticking one
/// instance for several agents would make them share these flags and the chosen branch. A Running
/// branch resumes only when the same instance is ticked again.
/// </summary>
public class BTPlayerOnhookC0T0 : Behave.Runtime.Tree          {
	
     
    /// <summary>
    /// These are the runtime status fields exposed through the overrides below. lastTickTime is
    /// stamped on every Tick, and lastTicked mirrors whichever of LastTickedAction or
    /// LastTickedDecorator was set last. activeContext is copied from the sender and later from
    /// ref4, and activeComponent is the node id given to SetActiveComponent. activeID holds an
    /// action or decorator id only while TickAgent or ResetAgent is inside a call, and is -1
    /// otherwise. m_Init is the init flag of the last TickAgent call, and m_DidRegisterDebug
    /// records whether this instance was registered with Behave.Runtime.Debugging.
    /// </summary>
    private float lastTickTime = (float)0;                                                                private int lastTicked = (int)0;                                                         private BLPlayerOnhook.ContextType activeContext = BLPlayerOnhook.ContextType.Unknown;               private int activeComponent = -1;                                     private int activeID = -1;                                            private bool m_Init = false;                                          private bool m_DidRegisterDebug = false;                              
    
  /// <summary>
  /// These hold the last action and decorator ids, written through the LastTicked* setters by the
  /// node helpers on the sender tree. Reset puts both back to Unknown but leaves lastTicked
  /// unchanged.
  /// </summary>
  BLPlayerOnhook.ActionType lastTickedAction = BLPlayerOnhook.ActionType.Unknown;     BLPlayerOnhook.DecoratorType lastTickedDecorator = BLPlayerOnhook.DecoratorType.Unknown;   

  /// <summary>
  /// These are the delegate slots for id 3, DoFindTarget, and every id has the same eight. The two
  /// init slots differ in signature: one takes sender, string, float, agent and data, the other
  /// takes only sender. Of the three tick slots, the third takes no arguments. Of the three reset
  /// slots, the third takes a BehaveResult, which ResetAgent always passes as Success. TickAgent
  /// and ResetAgent try the slots of a group in this order, so the Set*Forward overloads clear the
  /// rest of a group whenever they store a non-null delegate.
  /// </summary>
  TickForward AIFDoFindTarget = null;                           TickForwardShort AIFSDoFindTarget = null;                              TickForward ATFDoFindTarget = null;                            TickForwardShort ATFSDoFindTarget = null;                              TickForwardProperty ATFPDoFindTarget = null;                           ResetForward ARFDoFindTarget = null;                               ResetForwardShort ARFSDoFindTarget = null;                             ResetForwardProperty ARFPDoFindTarget = null;                          
  /// <summary>
  /// Slots for id 4, named after DoSkill.
  /// </summary>
  TickForward AIFDoSkill = null;                               TickForwardShort AIFSDoSkill = null;                                 TickForward ATFDoSkill = null;                               TickForwardShort ATFSDoSkill = null;                                 TickForwardProperty ATFPDoSkill = null;                              ResetForward ARFDoSkill = null;                                  ResetForwardShort ARFSDoSkill = null;                                ResetForwardProperty ARFPDoSkill = null;                             
  /// <summary>
  /// Slots for id 5, named after DoPickItem.
  /// </summary>
  TickForward AIFDoPickItem = null;                          TickForwardShort AIFSDoPickItem = null;                             TickForward ATFDoPickItem = null;                          TickForwardShort ATFSDoPickItem = null;                             TickForwardProperty ATFPDoPickItem = null;                          ResetForward ARFDoPickItem = null;                             ResetForwardShort ARFSDoPickItem = null;                            ResetForwardProperty ARFPDoPickItem = null;                         
  /// <summary>
  /// Slots for id 6, named after DoAttack.
  /// </summary>
  TickForward AIFDoAttack = null;                            TickForwardShort AIFSDoAttack = null;                               TickForward ATFDoAttack = null;                            TickForwardShort ATFSDoAttack = null;                               TickForwardProperty ATFPDoAttack = null;                            ResetForward ARFDoAttack = null;                               ResetForwardShort ARFSDoAttack = null;                              ResetForwardProperty ARFPDoAttack = null;                           
  /// <summary>
  /// Slots for id 7, named after DoCometoEnemy.
  /// </summary>
  TickForward AIFDoCometoEnemy = null;                       TickForwardShort AIFSDoCometoEnemy = null;                          TickForward ATFDoCometoEnemy = null;                       TickForwardShort ATFSDoCometoEnemy = null;                          TickForwardProperty ATFPDoCometoEnemy = null;                       ResetForward ARFDoCometoEnemy = null;                          ResetForwardShort ARFSDoCometoEnemy = null;                         ResetForwardProperty ARFPDoCometoEnemy = null;                      
  /// <summary>
  /// Slots for id 8, named after DoSelfHealing.
  /// </summary>
  TickForward AIFDoSelfHealing = null;                       TickForwardShort AIFSDoSelfHealing = null;                          TickForward ATFDoSelfHealing = null;                       TickForwardShort ATFSDoSelfHealing = null;                          TickForwardProperty ATFPDoSelfHealing = null;                       ResetForward ARFDoSelfHealing = null;                          ResetForwardShort ARFSDoSelfHealing = null;                         ResetForwardProperty ARFPDoSelfHealing = null;                      
  /// <summary>
  /// Slots for id 1, named after DoGameOver and reached from node 1.
  /// </summary>
  TickForward AIFDoGameOver = null;                          TickForwardShort AIFSDoGameOver = null;                             TickForward ATFDoGameOver = null;                          TickForwardShort ATFSDoGameOver = null;                             TickForwardProperty ATFPDoGameOver = null;                          ResetForward ARFDoGameOver = null;                             ResetForwardShort ARFSDoGameOver = null;                            ResetForwardProperty ARFPDoGameOver = null;                         
  /// <summary>
  /// Slots for id 2, named after DoSceneOver and reached from node 3.
  /// </summary>
  TickForward AIFDoSceneOver = null;                         TickForwardShort AIFSDoSceneOver = null;                            TickForward ATFDoSceneOver = null;                         TickForwardShort ATFSDoSceneOver = null;                            TickForwardProperty ATFPDoSceneOver = null;                         ResetForward ARFDoSceneOver = null;                            ResetForwardShort ARFSDoSceneOver = null;                           ResetForwardProperty ARFPDoSceneOver = null;                        
  /// <summary>
  /// Slots for id 17, the one group used by the decorator node Tick2; TickAgent and ResetAgent
  /// treat it exactly like the action ids.
  /// </summary>
  TickForward DIFSceneOverChecking = null;                   TickForwardShort DIFSSceneOverChecking = null;                      TickForward DTFSceneOverChecking = null;                   TickForwardShort DTFSSceneOverChecking = null;                      TickForwardProperty DTFPSceneOverChecking = null;                   ResetForward DRFSceneOverChecking = null;                      ResetForwardShort DRFSSceneOverChecking = null;                     ResetForwardProperty DRFPSceneOverChecking = null;                  
  /// <summary>
  /// Set by SetActiveComponent to the asset component of the current node, or to null for id -1,
  /// and returned by ActiveAssetComponent.
  /// </summary>
  Behave.Assets.Component m_ActiveAssetComponent = null;
  /// <summary>
  /// Non-null only while node 4, the nested-tree node, is current; it is then ref4.
  /// </summary>
  Behave.Runtime.Tree m_ActiveReferenceTree = null;
  
  /// <summary>
  /// idx0 is the child picked by the root selector: 1, 2 or 4 after a selection, and 0 when none is
  /// picked. rst0 and the other rst flags are true once their node has been ticked and are cleared
  /// by the matching Reset method. A Reset call on a node that never ran therefore returns at once
  /// and does not call the agent.
  /// </summary>
  int idx0 = 0;   bool rst0 = false;
  /// <summary>
  /// Each init flag is true when its node starts fresh. For the root it decides whether
  /// SelectTopPriority is asked again. For action and decorator nodes it is passed to TickAgent as
  /// the init argument, so init forwards run only on the first tick of a run.
  /// </summary>
  bool init0 = true;
  /// <summary>
  /// rst1 and init1 belong to node 1, the action with id 1.
  /// </summary>
  bool rst1 = false;
  bool init1 = true;
  /// <summary>
  /// rst2 and init2 belong to node 2, the decorator with id 17; init2 is cleared only when the
  /// decorator answers Running.
  /// </summary>
  bool rst2 = false;
  bool init2 = true;
  /// <summary>
  /// rst3 and init3 belong to node 3, the action with id 2 that runs under the decorator.
  /// </summary>
  bool rst3 = false;
  bool init3 = true;
  /// <summary>
  /// Node 4 has no init flag because ref4 keeps its own state. Every instance of this class creates
  /// its own ref4 through that tree's parameterless constructor, and no agent is passed to it here.
  /// </summary>
  bool rst4 = false;   Behave.Runtime.Tree ref4 = new BTPlayerOnhookC0T1();
  /// <summary>
  /// The full constructor runs Core.Init first, then registers the tree with
  /// Behave.Runtime.Debugging and sets m_DidRegisterDebug so SetActiveComponent will push updates.
  /// Init is then given the agent. With reflectAgent true, ReflectForwards scans the agent's type
  /// for matching public methods and properties and binds them. With false, forwards must be set
  /// through the Set*Forward overloads, or the agent's Tick and Reset handle every id.
  /// </summary>
  internal BTPlayerOnhookC0T0(Behave.Runtime.IAgent agent, bool reflectAgent)
	{
        Behave.Runtime.Core.Init();
		Behave.Runtime.Debugging.Register(this, agent);
		m_DidRegisterDebug = true;		Init(agent); if(reflectAgent) { ReflectForwards(agent); }
	}
	
	/// <summary>
	/// Same as the two-argument constructor with reflection on, so matching public methods and
	/// properties on the agent are bound at once.
	/// </summary>
	internal BTPlayerOnhookC0T0(Behave.Runtime.IAgent agent) : this(agent, true)
	{
		
	}
	
	/// <summary>
	/// Builds a tree without an agent: only Core.Init runs and debugging is not registered.
	/// m_DidRegisterDebug therefore stays false and SetActiveComponent skips Debugging.Update. No
	/// forwards are bound, so until Set*Forward or ReflectForwards is called every id falls through
	/// to the agent.
	/// </summary>
	internal BTPlayerOnhookC0T0()
	{
		Behave.Runtime.Core.Init();
	}
	
	/// <summary>
	/// Returns the context as an int. It is taken from the sender at each Tick, replaced by ref4's
	/// context after node 4 ticks, and set back to Unknown by Reset.
	/// </summary>
	public override int ActiveContext { get { return (int)activeContext; } }
	/// <summary>
	/// A fixed value reported to the runtime; no member of this class reads it.
	/// </summary>
	public override float Frequency  { get { return 25.000000f; }}
	
	/// <summary>
	/// Id of the action or decorator whose forward or agent call is in progress. It is -1 between
	/// calls, including after an early Failure return from an init forward.
	/// </summary>
	public override int ActiveID { get { return activeID; } }
	/// <summary>
	/// The integer of whichever of LastTickedAction or LastTickedDecorator was assigned last;
	/// action ids and decorator id 17 share this one field.
	/// </summary>
	public override int LastTicked { get { return lastTicked; } }
	/// <summary>
	/// The setter casts the int to ActionType and copies it into lastTicked. Tick1 and Tick3 assign
	/// 1 and 2 on the sender after each TickAgent call.
	/// </summary>
	public override int LastTickedAction { get { return (int)lastTickedAction; } set { lastTickedAction = (BLPlayerOnhook.ActionType)value; lastTicked = (int)lastTickedAction; } }
    /// <summary>
    /// Tick2 assigns 17 here on the sender. The value also overwrites lastTicked, so LastTicked
    /// reads 17 until an action is recorded again.
    /// </summary>
    public override int LastTickedDecorator { get { return (int)lastTickedDecorator; } set { lastTickedDecorator = (BLPlayerOnhook.DecoratorType)value; lastTicked = (int)lastTickedDecorator; } }
    /// <summary>
    /// The value of Behave.Runtime.Resources.Time read at the start of the latest Tick, whether or
    /// not that tick finished the tree.
    /// </summary>
    public override float LastTickTime { get { return lastTickTime; } }
            
    /// <summary>
    /// A fixed name, also returned by ToString, so that call yields this string rather than the
    /// type name.
    /// </summary>
    public override string Name { get { return "HookBaseCollect.Normal"; } }
    public override string ToString() { return Name; }
    
    /// <summary>
    /// The node id last given to SetActiveComponent, from 0 for the root to 4 for the nested-tree
    /// node; it is -1 before the first tick.
    /// </summary>
    public override int ActiveComponent { get { return activeComponent; } }
				    
    /// <summary>
    /// The init flag passed to the latest TickAgent call; it is not cleared when that call returns.
    /// </summary>
    public override bool TickInit { get { return m_Init; } }
    
    /// <summary>
    /// A fixed count reported to the runtime; it is not read or checked anywhere in this class.
    /// </summary>
    public override int DataSize { get { return 219; } }
    
    /// <summary>
    /// The finalizer unregisters from Behave.Runtime.Debugging even for instances built with the
    /// parameterless constructor, which never registered.
    /// </summary>
    ~BTPlayerOnhookC0T0()
    {        Behave.Runtime.Debugging.Unregister(this);    }
    
    public override bool DebugAvailable { get { return true; } }
    /// <summary>
    /// Obtained by calling BLPlayerOnhook.TreeAssetData(0, 0, this) on every read.
    /// SetActiveComponent casts the result to Behave.Assets.Tree and indexes its Components, so
    /// this call runs once for every node ticked.
    /// </summary>
    public override object AssetData { get { return BLPlayerOnhook.TreeAssetData(0, 0, this); } }
    /// <summary>
    /// The asset component of the current node, as kept by SetActiveComponent.
    /// </summary>
    public override object ActiveAssetComponent { get { return m_ActiveAssetComponent; } }
    /// <summary>
    /// ref4 while node 4 is current, otherwise null.
    /// </summary>
    public override object ActiveReferenceTree { get { return m_ActiveReferenceTree; } }
    /// <summary>
    /// Records the given node id as current. For any id other than -1 it looks up AssetData's
    /// Components at that index, so id must be a valid index into that list. For example,
    /// SetActiveComponent(4) stores Components[4] and sets m_ActiveReferenceTree to ref4, while ids
    /// 0 to 3 clear the reference tree.
    /// </summary>
    private void SetActiveComponent(int id)    {        activeComponent = id;        m_ActiveAssetComponent = (id == -1) ? null : ((Behave.Assets.Tree)AssetData).Components[id];         switch(id)        {                        case 4: m_ActiveReferenceTree = ref4; break;                        default: m_ActiveReferenceTree = null; break;        }
        // Debugging.Update runs only when the full constructor registered this instance.
        if(m_DidRegisterDebug) { Behave.Runtime.Debugging.Update(this); }    }

    /// <summary>
    /// Tick
    /// 
    /// Ticking this tree will tick the first node in the tree, which will tick
    /// those under it, etc.
    /// </summary>
    public override Behave.Runtime.BehaveResult Tick(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)    {        activeContext = (BLPlayerOnhook.ContextType)sender.ActiveContext;        			lastTickTime = Behave.Runtime.Resources.Time;        Behave.Runtime.BehaveResult rval = Tick0(agent, sender, data);        if(rval != Behave.Runtime.BehaveResult.Running)        {            if(sender == this) { Reset(agent, sender, data); }        }        return rval;    }


    
    /// <summary>
    /// Reset
    /// 
    /// Calls reset on any nodes still running their branches
    /// </summary>
    public override void Reset(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)    {        lastTickedAction = BLPlayerOnhook.ActionType.Unknown;        lastTickedDecorator = BLPlayerOnhook.DecoratorType.Unknown;        activeContext = BLPlayerOnhook.ContextType.Unknown;        Reset0(agent, sender, data);    }
        
    /// <summary>
    /// TickAgent
    /// 
    /// TickAgent is called by an action or decorator to delegate control out 
    /// to the agent. It will call the forward registered for the ID or else the 
    /// agent's Tick method for getting the result. It will also set activeID during the call in 
    /// case the method calls any other trees
    /// </summary>
    public override Behave.Runtime.BehaveResult TickAgent(Behave.Runtime.IAgent agent, int id, bool init, Behave.Runtime.Tree sender, string stringParameter, float floatParameter, object data)    {        activeID = id;        m_Init = init;        Behave.Runtime.BehaveResult res;        switch(id)        {            			case 3: 			{								if(init)				{					if(AIFDoFindTarget != null) { if(AIFDoFindTarget(sender, stringParameter, floatParameter, agent, data) == Behave.Runtime.BehaveResult.Failure) { activeID = -1; return Behave.Runtime.BehaveResult.Failure; } }					else if(AIFSDoFindTarget != null) { if(AIFSDoFindTarget(sender) == Behave.Runtime.BehaveResult.Failure) { activeID = -1; return Behave.Runtime.BehaveResult.Failure; } }				}								if(ATFDoFindTarget != null) { res = ATFDoFindTarget(sender, stringParameter, floatParameter, agent, data); activeID = -1; return res; }				else if(ATFSDoFindTarget != null) { res = ATFSDoFindTarget(sender); activeID = -1; return res; }				else if(ATFPDoFindTarget != null) { res = ATFPDoFindTarget(); activeID = -1; return res; }			}			break;			
			// Each case, such as this one for id 4, follows one pattern. When init is true, the
			// full-signature init slot is tried first, then the sender-only one. Only a Failure
			// from init ends the call with Failure; Success or Running go on to the tick. The
			// first non-null of the full, sender-only and parameterless tick slots then gives the
			// result. If no tick slot is set, the case breaks out and agent.Tick(sender, init)
			// decides, even when an init forward already ran. activeID returns to -1 on every
			// path.
			case 4: 			{								if(init)				{					if(AIFDoSkill != null) { if(AIFDoSkill(sender, stringParameter, floatParameter, agent, data) == Behave.Runtime.BehaveResult.Failure) { activeID = -1; return Behave.Runtime.BehaveResult.Failure; } }					else if(AIFSDoSkill != null) { if(AIFSDoSkill(sender) == Behave.Runtime.BehaveResult.Failure) { activeID = -1; return Behave.Runtime.BehaveResult.Failure; } }				}								if(ATFDoSkill != null) { res = ATFDoSkill(sender, stringParameter, floatParameter, agent, data); activeID = -1; return res; }				else if(ATFSDoSkill != null) { res = ATFSDoSkill(sender); activeID = -1; return res; }				else if(ATFPDoSkill != null) { res = ATFPDoSkill(); activeID = -1; return res; }			}			break;			
			// Id 5, DoPickItem, follows the same steps; a failed init forward returns Failure
			// without calling any tick forward or the agent.
			case 5: 			{								if(init)				{					if(AIFDoPickItem != null) { if(AIFDoPickItem(sender, stringParameter, floatParameter, agent, data) == Behave.Runtime.BehaveResult.Failure) { activeID = -1; return Behave.Runtime.BehaveResult.Failure; } }					else if(AIFSDoPickItem != null) { if(AIFSDoPickItem(sender) == Behave.Runtime.BehaveResult.Failure) { activeID = -1; return Behave.Runtime.BehaveResult.Failure; } }				}								if(ATFDoPickItem != null) { res = ATFDoPickItem(sender, stringParameter, floatParameter, agent, data); activeID = -1; return res; }				else if(ATFSDoPickItem != null) { res = ATFSDoPickItem(sender); activeID = -1; return res; }				else if(ATFPDoPickItem != null) { res = ATFPDoPickItem(); activeID = -1; return res; }			}			break;			
			// Id 6, DoAttack. Forwards receive the sender tree, which is not necessarily this
			// instance, plus the string and float the node passed; the nodes of this tree always
			// pass an empty string and 0.
			case 6: 			{								if(init)				{					if(AIFDoAttack != null) { if(AIFDoAttack(sender, stringParameter, floatParameter, agent, data) == Behave.Runtime.BehaveResult.Failure) { activeID = -1; return Behave.Runtime.BehaveResult.Failure; } }					else if(AIFSDoAttack != null) { if(AIFSDoAttack(sender) == Behave.Runtime.BehaveResult.Failure) { activeID = -1; return Behave.Runtime.BehaveResult.Failure; } }				}								if(ATFDoAttack != null) { res = ATFDoAttack(sender, stringParameter, floatParameter, agent, data); activeID = -1; return res; }				else if(ATFSDoAttack != null) { res = ATFSDoAttack(sender); activeID = -1; return res; }				else if(ATFPDoAttack != null) { res = ATFPDoAttack(); activeID = -1; return res; }			}			break;			
			// Id 7, DoCometoEnemy. The parameterless tick slot receives no sender, agent or data,
			// only what its bound target holds.
			case 7: 			{								if(init)				{					if(AIFDoCometoEnemy != null) { if(AIFDoCometoEnemy(sender, stringParameter, floatParameter, agent, data) == Behave.Runtime.BehaveResult.Failure) { activeID = -1; return Behave.Runtime.BehaveResult.Failure; } }					else if(AIFSDoCometoEnemy != null) { if(AIFSDoCometoEnemy(sender) == Behave.Runtime.BehaveResult.Failure) { activeID = -1; return Behave.Runtime.BehaveResult.Failure; } }				}								if(ATFDoCometoEnemy != null) { res = ATFDoCometoEnemy(sender, stringParameter, floatParameter, agent, data); activeID = -1; return res; }				else if(ATFSDoCometoEnemy != null) { res = ATFSDoCometoEnemy(sender); activeID = -1; return res; }				else if(ATFPDoCometoEnemy != null) { res = ATFPDoCometoEnemy(); activeID = -1; return res; }			}			break;			
			// Id 8, DoSelfHealing, follows the same pattern; m_Init keeps the init value after the
			// call and can be read through TickInit.
			case 8: 			{								if(init)				{					if(AIFDoSelfHealing != null) { if(AIFDoSelfHealing(sender, stringParameter, floatParameter, agent, data) == Behave.Runtime.BehaveResult.Failure) { activeID = -1; return Behave.Runtime.BehaveResult.Failure; } }					else if(AIFSDoSelfHealing != null) { if(AIFSDoSelfHealing(sender) == Behave.Runtime.BehaveResult.Failure) { activeID = -1; return Behave.Runtime.BehaveResult.Failure; } }				}								if(ATFDoSelfHealing != null) { res = ATFDoSelfHealing(sender, stringParameter, floatParameter, agent, data); activeID = -1; return res; }				else if(ATFSDoSelfHealing != null) { res = ATFSDoSelfHealing(sender); activeID = -1; return res; }				else if(ATFPDoSelfHealing != null) { res = ATFPDoSelfHealing(); activeID = -1; return res; }			}			break;			
			// Id 1, DoGameOver, is ticked by node 1 (Tick1) of this tree.
			case 1: 			{								if(init)				{					if(AIFDoGameOver != null) { if(AIFDoGameOver(sender, stringParameter, floatParameter, agent, data) == Behave.Runtime.BehaveResult.Failure) { activeID = -1; return Behave.Runtime.BehaveResult.Failure; } }					else if(AIFSDoGameOver != null) { if(AIFSDoGameOver(sender) == Behave.Runtime.BehaveResult.Failure) { activeID = -1; return Behave.Runtime.BehaveResult.Failure; } }				}								if(ATFDoGameOver != null) { res = ATFDoGameOver(sender, stringParameter, floatParameter, agent, data); activeID = -1; return res; }				else if(ATFSDoGameOver != null) { res = ATFSDoGameOver(sender); activeID = -1; return res; }				else if(ATFPDoGameOver != null) { res = ATFPDoGameOver(); activeID = -1; return res; }			}			break;			
			// Id 2, DoSceneOver, is ticked by node 3 (Tick3) only when the decorator with id 17
			// answers Success or Running.
			case 2: 			{								if(init)				{					if(AIFDoSceneOver != null) { if(AIFDoSceneOver(sender, stringParameter, floatParameter, agent, data) == Behave.Runtime.BehaveResult.Failure) { activeID = -1; return Behave.Runtime.BehaveResult.Failure; } }					else if(AIFSDoSceneOver != null) { if(AIFSDoSceneOver(sender) == Behave.Runtime.BehaveResult.Failure) { activeID = -1; return Behave.Runtime.BehaveResult.Failure; } }				}								if(ATFDoSceneOver != null) { res = ATFDoSceneOver(sender, stringParameter, floatParameter, agent, data); activeID = -1; return res; }				else if(ATFSDoSceneOver != null) { res = ATFSDoSceneOver(sender); activeID = -1; return res; }				else if(ATFPDoSceneOver != null) { res = ATFPDoSceneOver(); activeID = -1; return res; }			}			break;			
			// Id 17, SceneOverChecking, is ticked by the decorator node Tick2, whose result
			// chooses what happens to node 3. Any id not listed in these cases goes straight to
			// agent.Tick.
			case 17: 			{								if(init)				{					if(DIFSceneOverChecking != null) { if(DIFSceneOverChecking(sender, stringParameter, floatParameter, agent, data) == Behave.Runtime.BehaveResult.Failure) { activeID = -1; return Behave.Runtime.BehaveResult.Failure; } }					else if(DIFSSceneOverChecking != null) { if(DIFSSceneOverChecking(sender) == Behave.Runtime.BehaveResult.Failure) { activeID = -1; return Behave.Runtime.BehaveResult.Failure; } }				}								if(DTFSceneOverChecking != null) { res = DTFSceneOverChecking(sender, stringParameter, floatParameter, agent, data); activeID = -1; return res; }				else if(DTFSSceneOverChecking != null) { res = DTFSSceneOverChecking(sender); activeID = -1; return res; }				else if(DTFPSceneOverChecking != null) { res = DTFPSceneOverChecking(); activeID = -1; return res; }			}			break;			
		}		res = agent.Tick(sender, init);        activeID = -1;        return res;     	}
        
    /// <summary>
    /// This is the reset counterpart of TickAgent. activeID is set for the call, and the first
    /// non-null of the full, sender-only and result-taking reset slots runs. The result-taking slot
    /// is always given Success, whatever the node's outcome was. With no reset slot set, or for an
    /// id not listed, agent.Reset(sender) runs instead. It is called from the node Reset methods
    /// only when their rst flag shows the node ran.
    /// </summary>
    public override void ResetAgent(Behave.Runtime.IAgent agent, int id, Behave.Runtime.Tree sender, string stringParameter, float floatParameter, object data)    {        activeID = id;        switch(id)        {        			case 3: 			if(ARFDoFindTarget != null) { ARFDoFindTarget(sender, stringParameter, floatParameter, agent, data); activeID = -1; return; }			else if(ARFSDoFindTarget != null) { ARFSDoFindTarget(sender); activeID = -1; return; }			else if(ARFPDoFindTarget != null) { ARFPDoFindTarget(Behave.Runtime.BehaveResult.Success); activeID = -1; return; }			break;			
			// Id 4 reset; a delegate bound from a property setter lands in the result-taking slot.
			case 4: 			if(ARFDoSkill != null) { ARFDoSkill(sender, stringParameter, floatParameter, agent, data); activeID = -1; return; }			else if(ARFSDoSkill != null) { ARFSDoSkill(sender); activeID = -1; return; }			else if(ARFPDoSkill != null) { ARFPDoSkill(Behave.Runtime.BehaveResult.Success); activeID = -1; return; }			break;			
			case 5: 			if(ARFDoPickItem != null) { ARFDoPickItem(sender, stringParameter, floatParameter, agent, data); activeID = -1; return; }			else if(ARFSDoPickItem != null) { ARFSDoPickItem(sender); activeID = -1; return; }			else if(ARFPDoPickItem != null) { ARFPDoPickItem(Behave.Runtime.BehaveResult.Success); activeID = -1; return; }			break;			
			// Id 6 reset; agent.Reset is not called when any reset forward for the id exists.
			case 6: 			if(ARFDoAttack != null) { ARFDoAttack(sender, stringParameter, floatParameter, agent, data); activeID = -1; return; }			else if(ARFSDoAttack != null) { ARFSDoAttack(sender); activeID = -1; return; }			else if(ARFPDoAttack != null) { ARFPDoAttack(Behave.Runtime.BehaveResult.Success); activeID = -1; return; }			break;			
			case 7: 			if(ARFDoCometoEnemy != null) { ARFDoCometoEnemy(sender, stringParameter, floatParameter, agent, data); activeID = -1; return; }			else if(ARFSDoCometoEnemy != null) { ARFSDoCometoEnemy(sender); activeID = -1; return; }			else if(ARFPDoCometoEnemy != null) { ARFPDoCometoEnemy(Behave.Runtime.BehaveResult.Success); activeID = -1; return; }			break;			
			case 8: 			if(ARFDoSelfHealing != null) { ARFDoSelfHealing(sender, stringParameter, floatParameter, agent, data); activeID = -1; return; }			else if(ARFSDoSelfHealing != null) { ARFSDoSelfHealing(sender); activeID = -1; return; }			else if(ARFPDoSelfHealing != null) { ARFPDoSelfHealing(Behave.Runtime.BehaveResult.Success); activeID = -1; return; }			break;			
			// Id 1 reset, reached from Reset1 after node 1 finishes or when the root resets.
			case 1: 			if(ARFDoGameOver != null) { ARFDoGameOver(sender, stringParameter, floatParameter, agent, data); activeID = -1; return; }			else if(ARFSDoGameOver != null) { ARFSDoGameOver(sender); activeID = -1; return; }			else if(ARFPDoGameOver != null) { ARFPDoGameOver(Behave.Runtime.BehaveResult.Success); activeID = -1; return; }			break;			
			// Id 2 reset, reached from Reset3.
			case 2: 			if(ARFDoSceneOver != null) { ARFDoSceneOver(sender, stringParameter, floatParameter, agent, data); activeID = -1; return; }			else if(ARFSDoSceneOver != null) { ARFSDoSceneOver(sender); activeID = -1; return; }			else if(ARFPDoSceneOver != null) { ARFPDoSceneOver(Behave.Runtime.BehaveResult.Success); activeID = -1; return; }			break;			
			// Id 17 reset, reached from Reset2 before Reset3 resets the guarded action.
			case 17: 			if(DRFSceneOverChecking != null) { DRFSceneOverChecking(sender, stringParameter, floatParameter, agent, data); activeID = -1; return; }			else if(DRFSSceneOverChecking != null) { DRFSSceneOverChecking(sender); activeID = -1; return; }			else if(DRFPSceneOverChecking != null) { DRFPSceneOverChecking(Behave.Runtime.BehaveResult.Success); activeID = -1; return; }			break;			
        }        agent.Reset(sender);        activeID = -1;    }
    
	


    /// <summary>
    /// Set the initialization method associated with the action's and/or 
    /// decorator's ID.
    /// </summary>
    public override void SetInitForward(int id, Behave.Runtime.TickForward init)    {        switch(id)        {        			case 3: AIFDoFindTarget = init; if(init != null) { AIFSDoFindTarget = null; } break;			
			// In this overload, a non-null full-signature init delegate clears the sender-only
			// slot for the same id, so TickAgent sees a single init forward. Passing null clears
			// only this slot and leaves any sender-only one active. This case is id 4.
			case 4: AIFDoSkill = init; if(init != null) { AIFSDoSkill = null; } break;			
			case 5: AIFDoPickItem = init; if(init != null) { AIFSDoPickItem = null; } break;			
			case 6: AIFDoAttack = init; if(init != null) { AIFSDoAttack = null; } break;			
			case 7: AIFDoCometoEnemy = init; if(init != null) { AIFSDoCometoEnemy = null; } break;			
			case 8: AIFDoSelfHealing = init; if(init != null) { AIFSDoSelfHealing = null; } break;			
			case 1: AIFDoGameOver = init; if(init != null) { AIFSDoGameOver = null; } break;			
			case 2: AIFDoSceneOver = init; if(init != null) { AIFSDoSceneOver = null; } break;			
			case 17: DIFSceneOverChecking = init; if(init != null) { DIFSSceneOverChecking = null; } break;			
			// Any id other than 1 to 8 and 17 is logged as an error with BLPlayerOnhook's IsAction
			// and IsDecorator answers, and the delegate is not stored.
			default: Behave.Runtime.Resources.LogError("Unable to register init forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + "."); break;        }    }
    
    /// <summary>
    /// Set the tick method associated with the action's and/or 
    /// decorator's ID.
    /// </summary>
    public override void SetTickForward(int id, Behave.Runtime.TickForward tick)    {        switch(id)        {        			case 3: ATFDoFindTarget = tick; if(tick != null) { ATFSDoFindTarget = null; }  if(tick != null) { ATFPDoFindTarget = null; }  break;			
			// A non-null full-signature tick delegate clears the sender-only and parameterless
			// slots, so the id keeps a single tick forward. A null delegate clears just this slot.
			case 4: ATFDoSkill = tick; if(tick != null) { ATFSDoSkill = null; }  if(tick != null) { ATFPDoSkill = null; }  break;			
			case 5: ATFDoPickItem = tick; if(tick != null) { ATFSDoPickItem = null; }  if(tick != null) { ATFPDoPickItem = null; }  break;			
			case 6: ATFDoAttack = tick; if(tick != null) { ATFSDoAttack = null; }  if(tick != null) { ATFPDoAttack = null; }  break;			
			case 7: ATFDoCometoEnemy = tick; if(tick != null) { ATFSDoCometoEnemy = null; }  if(tick != null) { ATFPDoCometoEnemy = null; }  break;			
			case 8: ATFDoSelfHealing = tick; if(tick != null) { ATFSDoSelfHealing = null; }  if(tick != null) { ATFPDoSelfHealing = null; }  break;			
			case 1: ATFDoGameOver = tick; if(tick != null) { ATFSDoGameOver = null; }  if(tick != null) { ATFPDoGameOver = null; }  break;			
			case 2: ATFDoSceneOver = tick; if(tick != null) { ATFSDoSceneOver = null; }  if(tick != null) { ATFPDoSceneOver = null; }  break;			
			case 17: DTFSceneOverChecking = tick; if(tick != null) { DTFSSceneOverChecking = null; }  if(tick != null) { DTFPSceneOverChecking = null; }  break;			
			// An unknown id is logged and the tick delegate is dropped.
			default: Behave.Runtime.Resources.LogError("Unable to register tick forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + "."); break;        }    }    
    /// <summary>
    /// Set the reset method associated with the action's and/or 
    /// decorator's ID.
    /// </summary>
    public override void SetResetForward(int id, Behave.Runtime.ResetForward reset)    {        switch(id)        {        			case 3: ARFDoFindTarget = reset; if(reset != null) { ARFSDoFindTarget = null; }  if(reset != null) { ARFPDoFindTarget = null; }  break;			
			// A non-null full-signature reset delegate clears the sender-only and result-taking
			// reset slots for the id.
			case 4: ARFDoSkill = reset; if(reset != null) { ARFSDoSkill = null; }  if(reset != null) { ARFPDoSkill = null; }  break;			
			case 5: ARFDoPickItem = reset; if(reset != null) { ARFSDoPickItem = null; }  if(reset != null) { ARFPDoPickItem = null; }  break;			
			case 6: ARFDoAttack = reset; if(reset != null) { ARFSDoAttack = null; }  if(reset != null) { ARFPDoAttack = null; }  break;			
			case 7: ARFDoCometoEnemy = reset; if(reset != null) { ARFSDoCometoEnemy = null; }  if(reset != null) { ARFPDoCometoEnemy = null; }  break;			
			case 8: ARFDoSelfHealing = reset; if(reset != null) { ARFSDoSelfHealing = null; }  if(reset != null) { ARFPDoSelfHealing = null; }  break;			
			case 1: ARFDoGameOver = reset; if(reset != null) { ARFSDoGameOver = null; }  if(reset != null) { ARFPDoGameOver = null; }  break;			
			case 2: ARFDoSceneOver = reset; if(reset != null) { ARFSDoSceneOver = null; }  if(reset != null) { ARFPDoSceneOver = null; }  break;			
			case 17: DRFSceneOverChecking = reset; if(reset != null) { DRFSSceneOverChecking = null; }  if(reset != null) { DRFPSceneOverChecking = null; }  break;			
			// An unknown id is logged and the reset delegate is dropped.
			default: Behave.Runtime.Resources.LogError("Unable to register reset forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + "."); break;        }    }

    /// <summary>
    /// Set the initialization method associated with the action's and/or 
    /// decorator's ID.
    /// </summary>
    public override void SetInitForward(int id, Behave.Runtime.TickForwardShort init)    {        switch(id)        {        			case 3: AIFSDoFindTarget = init; if(init != null) { AIFDoFindTarget = null; } break;			
			// This mirrors the full-signature overload. A non-null sender-only init delegate
			// clears the full-signature slot, which TickAgent would otherwise try first and so
			// hide this one.
			case 4: AIFSDoSkill = init; if(init != null) { AIFDoSkill = null; } break;			
			case 5: AIFSDoPickItem = init; if(init != null) { AIFDoPickItem = null; } break;			
			case 6: AIFSDoAttack = init; if(init != null) { AIFDoAttack = null; } break;			
			case 7: AIFSDoCometoEnemy = init; if(init != null) { AIFDoCometoEnemy = null; } break;			
			case 8: AIFSDoSelfHealing = init; if(init != null) { AIFDoSelfHealing = null; } break;			
			case 1: AIFSDoGameOver = init; if(init != null) { AIFDoGameOver = null; } break;			
			case 2: AIFSDoSceneOver = init; if(init != null) { AIFDoSceneOver = null; } break;			
			case 17: DIFSSceneOverChecking = init; if(init != null) { DIFSceneOverChecking = null; } break;			
			// An unknown id is logged and nothing changes.
			default: Behave.Runtime.Resources.LogError("Unable to register init forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + "."); break;        }    }
    
    /// <summary>
    /// Set the tick method associated with the action's and/or 
    /// decorator's ID.
    /// </summary>
    public override void SetTickForward(int id, Behave.Runtime.TickForwardShort tick)    {        switch(id)        {        			case 3: ATFSDoFindTarget = tick; if(tick != null) { ATFDoFindTarget = null; }  if(tick != null) { ATFPDoFindTarget = null; }  break;			
			// A non-null sender-only delegate clears the full and parameterless tick slots.
			// Without clearing the full slot, TickAgent would keep calling the older
			// full-signature forward, since it checks that slot first.
			case 4: ATFSDoSkill = tick; if(tick != null) { ATFDoSkill = null; }  if(tick != null) { ATFPDoSkill = null; }  break;			
			case 5: ATFSDoPickItem = tick; if(tick != null) { ATFDoPickItem = null; }  if(tick != null) { ATFPDoPickItem = null; }  break;			
			case 6: ATFSDoAttack = tick; if(tick != null) { ATFDoAttack = null; }  if(tick != null) { ATFPDoAttack = null; }  break;			
			case 7: ATFSDoCometoEnemy = tick; if(tick != null) { ATFDoCometoEnemy = null; }  if(tick != null) { ATFPDoCometoEnemy = null; }  break;			
			case 8: ATFSDoSelfHealing = tick; if(tick != null) { ATFDoSelfHealing = null; }  if(tick != null) { ATFPDoSelfHealing = null; }  break;			
			case 1: ATFSDoGameOver = tick; if(tick != null) { ATFDoGameOver = null; }  if(tick != null) { ATFPDoGameOver = null; }  break;			
			case 2: ATFSDoSceneOver = tick; if(tick != null) { ATFDoSceneOver = null; }  if(tick != null) { ATFPDoSceneOver = null; }  break;			
			case 17: DTFSSceneOverChecking = tick; if(tick != null) { DTFSceneOverChecking = null; }  if(tick != null) { DTFPSceneOverChecking = null; }  break;			
			// An unknown id is logged and nothing changes.
			default: Behave.Runtime.Resources.LogError("Unable to register tick forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + "."); break;        }    }    
    /// <summary>
    /// Set the reset method associated with the action's and/or 
    /// decorator's ID.
    /// </summary>
    public override void SetResetForward(int id, Behave.Runtime.ResetForwardShort reset)    {        switch(id)        {        			case 3: ARFSDoFindTarget = reset; if(reset != null) { ARFDoFindTarget = null; }  if(reset != null) { ARFPDoFindTarget = null; }  break;			
			// A non-null sender-only reset delegate clears the full and result-taking reset slots;
			// ResetAgent would otherwise prefer the full one.
			case 4: ARFSDoSkill = reset; if(reset != null) { ARFDoSkill = null; }  if(reset != null) { ARFPDoSkill = null; }  break;			
			case 5: ARFSDoPickItem = reset; if(reset != null) { ARFDoPickItem = null; }  if(reset != null) { ARFPDoPickItem = null; }  break;			
			case 6: ARFSDoAttack = reset; if(reset != null) { ARFDoAttack = null; }  if(reset != null) { ARFPDoAttack = null; }  break;			
			case 7: ARFSDoCometoEnemy = reset; if(reset != null) { ARFDoCometoEnemy = null; }  if(reset != null) { ARFPDoCometoEnemy = null; }  break;			
			case 8: ARFSDoSelfHealing = reset; if(reset != null) { ARFDoSelfHealing = null; }  if(reset != null) { ARFPDoSelfHealing = null; }  break;			
			case 1: ARFSDoGameOver = reset; if(reset != null) { ARFDoGameOver = null; }  if(reset != null) { ARFPDoGameOver = null; }  break;			
			case 2: ARFSDoSceneOver = reset; if(reset != null) { ARFDoSceneOver = null; }  if(reset != null) { ARFPDoSceneOver = null; }  break;			
			case 17: DRFSSceneOverChecking = reset; if(reset != null) { DRFSceneOverChecking = null; }  if(reset != null) { DRFPSceneOverChecking = null; }  break;			
			// An unknown id is logged and nothing changes.
			default: Behave.Runtime.Resources.LogError("Unable to register reset forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + "."); break;        }    }

    /// <summary>
    /// Set the tick method associated with the action's and/or 
    /// decorator's ID.
    /// </summary>
    public override void SetTickForward(int id, Behave.Runtime.TickForwardProperty tick)    {        switch(id)        {        			case 3: ATFPDoFindTarget = tick; if(tick != null) { ATFDoFindTarget = null; }  if(tick != null) { ATFSDoFindTarget = null; }  break;			
			// Parameterless tick delegates, such as a property getter bound by ReflectForwards,
			// are checked last by TickAgent. Storing one must therefore clear the full and
			// sender-only slots to take effect.
			case 4: ATFPDoSkill = tick; if(tick != null) { ATFDoSkill = null; }  if(tick != null) { ATFSDoSkill = null; }  break;			
			case 5: ATFPDoPickItem = tick; if(tick != null) { ATFDoPickItem = null; }  if(tick != null) { ATFSDoPickItem = null; }  break;			
			case 6: ATFPDoAttack = tick; if(tick != null) { ATFDoAttack = null; }  if(tick != null) { ATFSDoAttack = null; }  break;			
			case 7: ATFPDoCometoEnemy = tick; if(tick != null) { ATFDoCometoEnemy = null; }  if(tick != null) { ATFSDoCometoEnemy = null; }  break;			
			case 8: ATFPDoSelfHealing = tick; if(tick != null) { ATFDoSelfHealing = null; }  if(tick != null) { ATFSDoSelfHealing = null; }  break;			
			case 1: ATFPDoGameOver = tick; if(tick != null) { ATFDoGameOver = null; }  if(tick != null) { ATFSDoGameOver = null; }  break;			
			case 2: ATFPDoSceneOver = tick; if(tick != null) { ATFDoSceneOver = null; }  if(tick != null) { ATFSDoSceneOver = null; }  break;			
			case 17: DTFPSceneOverChecking = tick; if(tick != null) { DTFSceneOverChecking = null; }  if(tick != null) { DTFSSceneOverChecking = null; }  break;			
			// An unknown id is logged and nothing changes.
			default: Behave.Runtime.Resources.LogError("Unable to register tick forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + "."); break;        }    }    
    /// <summary>
    /// Set the reset method associated with the action's and/or 
    /// decorator's ID.
    /// </summary>
    public override void SetResetForward(int id, Behave.Runtime.ResetForwardProperty reset)    {        switch(id)        {        			case 3: ARFPDoFindTarget = reset; if(reset != null) { ARFDoFindTarget = null; }  if(reset != null) { ARFSDoFindTarget = null; }  break;			
			// Result-taking reset delegates, such as a property setter bound by ReflectForwards,
			// come last in ResetAgent, so storing one clears the other two reset slots.
			case 4: ARFPDoSkill = reset; if(reset != null) { ARFDoSkill = null; }  if(reset != null) { ARFSDoSkill = null; }  break;			
			case 5: ARFPDoPickItem = reset; if(reset != null) { ARFDoPickItem = null; }  if(reset != null) { ARFSDoPickItem = null; }  break;			
			case 6: ARFPDoAttack = reset; if(reset != null) { ARFDoAttack = null; }  if(reset != null) { ARFSDoAttack = null; }  break;			
			case 7: ARFPDoCometoEnemy = reset; if(reset != null) { ARFDoCometoEnemy = null; }  if(reset != null) { ARFSDoCometoEnemy = null; }  break;			
			case 8: ARFPDoSelfHealing = reset; if(reset != null) { ARFDoSelfHealing = null; }  if(reset != null) { ARFSDoSelfHealing = null; }  break;			
			case 1: ARFPDoGameOver = reset; if(reset != null) { ARFDoGameOver = null; }  if(reset != null) { ARFSDoGameOver = null; }  break;			
			case 2: ARFPDoSceneOver = reset; if(reset != null) { ARFDoSceneOver = null; }  if(reset != null) { ARFSDoSceneOver = null; }  break;			
			case 17: DRFPSceneOverChecking = reset; if(reset != null) { DRFSceneOverChecking = null; }  if(reset != null) { DRFSSceneOverChecking = null; }  break;			
			// An unknown id is logged and nothing changes.
			default: Behave.Runtime.Resources.LogError("Unable to register reset forward for ID " + id + " - IsAction: " + BLPlayerOnhook.IsAction(id) + ", IsDecorator: " + BLPlayerOnhook.IsDecorator(id) + "."); break;        }    }

    /// <summary>
    /// For each of the nine ids, binds forwards found by name on the target's runtime type, using
    /// public instance members only; a null target binds nothing. For id 3 the names are
    /// InitDoFindTargetAction, TickDoFindTargetAction and ResetDoFindTargetAction, plus the
    /// property DoFindTargetAction. This first pass asks for the full signature (Tree, string,
    /// float, IAgent, object). It drops any match whose return type is wrong: init and tick must
    /// return BehaveResult, reset must return void. Forwards already set for an id are kept unless
    /// a member for that slot kind is found.
    /// </summary>
    public override void ReflectForwards(object target)    {        if(target != null)        {            System.Type type = target.GetType();                    			{				System.Reflection.MethodInfo init = type.GetMethod("InitDoFindTargetAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(init != null && init.ReturnType != typeof(Behave.Runtime.BehaveResult)) { init = null; } System.Reflection.MethodInfo tick = type.GetMethod("TickDoFindTargetAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(tick != null && tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) { tick = null; } System.Reflection.MethodInfo reset = type.GetMethod("ResetDoFindTargetAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(reset != null && reset.ReturnType != typeof(void)) { reset = null; }
				// If the full signature is missing, a method of the same name taking only a Tree
				// is tried, and bInit, bTick or bReset marks that the short form was found. A
				// public BehaveResult property with no index parameters then fills what is still
				// missing: its getter becomes the tick and its setter the reset. Init has no
				// property fallback. For example, a target with TickDoFindTargetAction(Tree) and a
				// DoFindTargetAction property gets a sender-only tick and a setter-based reset. If
				// the property lacks a getter or setter, that slot stays unregistered.
				bool bInit = false; if(init == null) { init = type.GetMethod("InitDoFindTargetAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(init != null && init.ReturnType != typeof(Behave.Runtime.BehaveResult)) { init = null; } 					bInit = (init != null); } 				bool bTick = false; if(tick == null) { tick = type.GetMethod("TickDoFindTargetAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(tick != null && tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) { tick = null; } 					bTick = (tick != null); } 				bool bReset = false; if(reset == null) { reset = type.GetMethod("ResetDoFindTargetAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(reset != null && reset.ReturnType != typeof(void)) { reset = null; } 					bReset = (reset != null); } System.Reflection.PropertyInfo prop = type.GetProperty("DoFindTargetAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, typeof(Behave.Runtime.BehaveResult),				new System.Type[]{}, null); 				bool bTickProp = false, bResetProp = false; if(prop != null) 				{ 					if(tick == null) { tick = prop.GetGetMethod(); bTickProp = true; } 					if(reset == null) { reset = prop.GetSetMethod(); bResetProp = true; } 				} 				if(init != null) 				{ 					if(bInit) { SetInitForward(3, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, init)); } 					else { SetInitForward(3, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, init)); } 				}
				// The tick delegate type follows how tick was found. A property getter gives the
				// parameterless form, a sender-only method gives TickForwardShort, and otherwise
				// the full TickForward is used. The matching SetTickForward overload then clears
				// the other tick slots for id 3.
				if(tick != null) 				{ 					if(bTickProp) { SetTickForward(3, (Behave.Runtime.TickForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, tick)); } 					else if(bTick) { SetTickForward(3, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, tick)); } 					else { SetTickForward(3, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, tick)); } 				}
				// Reset is registered the same way: a setter gives the result-taking form, a
				// sender-only method gives ResetForwardShort, and otherwise the full ResetForward
				// is used.
				if(reset != null) 				{ 					if(bResetProp) { SetResetForward(3, (Behave.Runtime.ResetForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, reset)); } 					else if(bReset) { SetResetForward(3, (Behave.Runtime.ResetForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, reset)); } 					else { SetResetForward(3, (Behave.Runtime.ResetForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, reset)); } 				}			}			
			{				System.Reflection.MethodInfo init = type.GetMethod("InitDoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(init != null && init.ReturnType != typeof(Behave.Runtime.BehaveResult)) { init = null; } System.Reflection.MethodInfo tick = type.GetMethod("TickDoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(tick != null && tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) { tick = null; } System.Reflection.MethodInfo reset = type.GetMethod("ResetDoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(reset != null && reset.ReturnType != typeof(void)) { reset = null; }
				// Same lookup for id 4, using InitDoSkillAction, TickDoSkillAction and
				// ResetDoSkillAction and the property DoSkillAction.
				bool bInit = false; if(init == null) { init = type.GetMethod("InitDoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(init != null && init.ReturnType != typeof(Behave.Runtime.BehaveResult)) { init = null; } 					bInit = (init != null); } 				bool bTick = false; if(tick == null) { tick = type.GetMethod("TickDoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(tick != null && tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) { tick = null; } 					bTick = (tick != null); } 				bool bReset = false; if(reset == null) { reset = type.GetMethod("ResetDoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(reset != null && reset.ReturnType != typeof(void)) { reset = null; } 					bReset = (reset != null); } System.Reflection.PropertyInfo prop = type.GetProperty("DoSkillAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, typeof(Behave.Runtime.BehaveResult),				new System.Type[]{}, null); 				bool bTickProp = false, bResetProp = false; if(prop != null) 				{ 					if(tick == null) { tick = prop.GetGetMethod(); bTickProp = true; } 					if(reset == null) { reset = prop.GetSetMethod(); bResetProp = true; } 				} 				if(init != null) 				{ 					if(bInit) { SetInitForward(4, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, init)); } 					else { SetInitForward(4, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, init)); } 				}
				if(tick != null) 				{ 					if(bTickProp) { SetTickForward(4, (Behave.Runtime.TickForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, tick)); } 					else if(bTick) { SetTickForward(4, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, tick)); } 					else { SetTickForward(4, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, tick)); } 				}
				if(reset != null) 				{ 					if(bResetProp) { SetResetForward(4, (Behave.Runtime.ResetForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, reset)); } 					else if(bReset) { SetResetForward(4, (Behave.Runtime.ResetForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, reset)); } 					else { SetResetForward(4, (Behave.Runtime.ResetForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, reset)); } 				}			}			
			{				System.Reflection.MethodInfo init = type.GetMethod("InitDoPickItemAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(init != null && init.ReturnType != typeof(Behave.Runtime.BehaveResult)) { init = null; } System.Reflection.MethodInfo tick = type.GetMethod("TickDoPickItemAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(tick != null && tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) { tick = null; } System.Reflection.MethodInfo reset = type.GetMethod("ResetDoPickItemAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(reset != null && reset.ReturnType != typeof(void)) { reset = null; }
				// Same lookup for id 5, using InitDoPickItemAction, TickDoPickItemAction and
				// ResetDoPickItemAction and the property DoPickItemAction.
				bool bInit = false; if(init == null) { init = type.GetMethod("InitDoPickItemAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(init != null && init.ReturnType != typeof(Behave.Runtime.BehaveResult)) { init = null; } 					bInit = (init != null); } 				bool bTick = false; if(tick == null) { tick = type.GetMethod("TickDoPickItemAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(tick != null && tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) { tick = null; } 					bTick = (tick != null); } 				bool bReset = false; if(reset == null) { reset = type.GetMethod("ResetDoPickItemAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(reset != null && reset.ReturnType != typeof(void)) { reset = null; } 					bReset = (reset != null); } System.Reflection.PropertyInfo prop = type.GetProperty("DoPickItemAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, typeof(Behave.Runtime.BehaveResult),				new System.Type[]{}, null); 				bool bTickProp = false, bResetProp = false; if(prop != null) 				{ 					if(tick == null) { tick = prop.GetGetMethod(); bTickProp = true; } 					if(reset == null) { reset = prop.GetSetMethod(); bResetProp = true; } 				} 				if(init != null) 				{ 					if(bInit) { SetInitForward(5, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, init)); } 					else { SetInitForward(5, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, init)); } 				}
				if(tick != null) 				{ 					if(bTickProp) { SetTickForward(5, (Behave.Runtime.TickForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, tick)); } 					else if(bTick) { SetTickForward(5, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, tick)); } 					else { SetTickForward(5, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, tick)); } 				}
				if(reset != null) 				{ 					if(bResetProp) { SetResetForward(5, (Behave.Runtime.ResetForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, reset)); } 					else if(bReset) { SetResetForward(5, (Behave.Runtime.ResetForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, reset)); } 					else { SetResetForward(5, (Behave.Runtime.ResetForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, reset)); } 				}			}			
			{				System.Reflection.MethodInfo init = type.GetMethod("InitDoAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(init != null && init.ReturnType != typeof(Behave.Runtime.BehaveResult)) { init = null; } System.Reflection.MethodInfo tick = type.GetMethod("TickDoAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(tick != null && tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) { tick = null; } System.Reflection.MethodInfo reset = type.GetMethod("ResetDoAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(reset != null && reset.ReturnType != typeof(void)) { reset = null; }
				// Same lookup for id 6, using the DoAttackAction names.
				bool bInit = false; if(init == null) { init = type.GetMethod("InitDoAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(init != null && init.ReturnType != typeof(Behave.Runtime.BehaveResult)) { init = null; } 					bInit = (init != null); } 				bool bTick = false; if(tick == null) { tick = type.GetMethod("TickDoAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(tick != null && tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) { tick = null; } 					bTick = (tick != null); } 				bool bReset = false; if(reset == null) { reset = type.GetMethod("ResetDoAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(reset != null && reset.ReturnType != typeof(void)) { reset = null; } 					bReset = (reset != null); } System.Reflection.PropertyInfo prop = type.GetProperty("DoAttackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, typeof(Behave.Runtime.BehaveResult),				new System.Type[]{}, null); 				bool bTickProp = false, bResetProp = false; if(prop != null) 				{ 					if(tick == null) { tick = prop.GetGetMethod(); bTickProp = true; } 					if(reset == null) { reset = prop.GetSetMethod(); bResetProp = true; } 				} 				if(init != null) 				{ 					if(bInit) { SetInitForward(6, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, init)); } 					else { SetInitForward(6, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, init)); } 				}
				if(tick != null) 				{ 					if(bTickProp) { SetTickForward(6, (Behave.Runtime.TickForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, tick)); } 					else if(bTick) { SetTickForward(6, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, tick)); } 					else { SetTickForward(6, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, tick)); } 				}
				if(reset != null) 				{ 					if(bResetProp) { SetResetForward(6, (Behave.Runtime.ResetForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, reset)); } 					else if(bReset) { SetResetForward(6, (Behave.Runtime.ResetForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, reset)); } 					else { SetResetForward(6, (Behave.Runtime.ResetForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, reset)); } 				}			}			
			{				System.Reflection.MethodInfo init = type.GetMethod("InitDoCometoEnemyAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(init != null && init.ReturnType != typeof(Behave.Runtime.BehaveResult)) { init = null; } System.Reflection.MethodInfo tick = type.GetMethod("TickDoCometoEnemyAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(tick != null && tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) { tick = null; } System.Reflection.MethodInfo reset = type.GetMethod("ResetDoCometoEnemyAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(reset != null && reset.ReturnType != typeof(void)) { reset = null; }
				// Same lookup for id 7, using the DoCometoEnemyAction names.
				bool bInit = false; if(init == null) { init = type.GetMethod("InitDoCometoEnemyAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(init != null && init.ReturnType != typeof(Behave.Runtime.BehaveResult)) { init = null; } 					bInit = (init != null); } 				bool bTick = false; if(tick == null) { tick = type.GetMethod("TickDoCometoEnemyAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(tick != null && tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) { tick = null; } 					bTick = (tick != null); } 				bool bReset = false; if(reset == null) { reset = type.GetMethod("ResetDoCometoEnemyAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(reset != null && reset.ReturnType != typeof(void)) { reset = null; } 					bReset = (reset != null); } System.Reflection.PropertyInfo prop = type.GetProperty("DoCometoEnemyAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, typeof(Behave.Runtime.BehaveResult),				new System.Type[]{}, null); 				bool bTickProp = false, bResetProp = false; if(prop != null) 				{ 					if(tick == null) { tick = prop.GetGetMethod(); bTickProp = true; } 					if(reset == null) { reset = prop.GetSetMethod(); bResetProp = true; } 				} 				if(init != null) 				{ 					if(bInit) { SetInitForward(7, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, init)); } 					else { SetInitForward(7, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, init)); } 				}
				if(tick != null) 				{ 					if(bTickProp) { SetTickForward(7, (Behave.Runtime.TickForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, tick)); } 					else if(bTick) { SetTickForward(7, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, tick)); } 					else { SetTickForward(7, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, tick)); } 				}
				if(reset != null) 				{ 					if(bResetProp) { SetResetForward(7, (Behave.Runtime.ResetForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, reset)); } 					else if(bReset) { SetResetForward(7, (Behave.Runtime.ResetForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, reset)); } 					else { SetResetForward(7, (Behave.Runtime.ResetForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, reset)); } 				}			}			
			{				System.Reflection.MethodInfo init = type.GetMethod("InitDoSelfHealingAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(init != null && init.ReturnType != typeof(Behave.Runtime.BehaveResult)) { init = null; } System.Reflection.MethodInfo tick = type.GetMethod("TickDoSelfHealingAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(tick != null && tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) { tick = null; } System.Reflection.MethodInfo reset = type.GetMethod("ResetDoSelfHealingAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(reset != null && reset.ReturnType != typeof(void)) { reset = null; }
				// Same lookup for id 8, using the DoSelfHealingAction names.
				bool bInit = false; if(init == null) { init = type.GetMethod("InitDoSelfHealingAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(init != null && init.ReturnType != typeof(Behave.Runtime.BehaveResult)) { init = null; } 					bInit = (init != null); } 				bool bTick = false; if(tick == null) { tick = type.GetMethod("TickDoSelfHealingAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(tick != null && tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) { tick = null; } 					bTick = (tick != null); } 				bool bReset = false; if(reset == null) { reset = type.GetMethod("ResetDoSelfHealingAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(reset != null && reset.ReturnType != typeof(void)) { reset = null; } 					bReset = (reset != null); } System.Reflection.PropertyInfo prop = type.GetProperty("DoSelfHealingAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, typeof(Behave.Runtime.BehaveResult),				new System.Type[]{}, null); 				bool bTickProp = false, bResetProp = false; if(prop != null) 				{ 					if(tick == null) { tick = prop.GetGetMethod(); bTickProp = true; } 					if(reset == null) { reset = prop.GetSetMethod(); bResetProp = true; } 				} 				if(init != null) 				{ 					if(bInit) { SetInitForward(8, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, init)); } 					else { SetInitForward(8, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, init)); } 				}
				if(tick != null) 				{ 					if(bTickProp) { SetTickForward(8, (Behave.Runtime.TickForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, tick)); } 					else if(bTick) { SetTickForward(8, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, tick)); } 					else { SetTickForward(8, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, tick)); } 				}
				if(reset != null) 				{ 					if(bResetProp) { SetResetForward(8, (Behave.Runtime.ResetForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, reset)); } 					else if(bReset) { SetResetForward(8, (Behave.Runtime.ResetForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, reset)); } 					else { SetResetForward(8, (Behave.Runtime.ResetForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, reset)); } 				}			}			
			{				System.Reflection.MethodInfo init = type.GetMethod("InitDoGameOverAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(init != null && init.ReturnType != typeof(Behave.Runtime.BehaveResult)) { init = null; } System.Reflection.MethodInfo tick = type.GetMethod("TickDoGameOverAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(tick != null && tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) { tick = null; } System.Reflection.MethodInfo reset = type.GetMethod("ResetDoGameOverAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(reset != null && reset.ReturnType != typeof(void)) { reset = null; }
				// Same lookup for id 1, which node 1 ticks, using the DoGameOverAction names.
				bool bInit = false; if(init == null) { init = type.GetMethod("InitDoGameOverAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(init != null && init.ReturnType != typeof(Behave.Runtime.BehaveResult)) { init = null; } 					bInit = (init != null); } 				bool bTick = false; if(tick == null) { tick = type.GetMethod("TickDoGameOverAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(tick != null && tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) { tick = null; } 					bTick = (tick != null); } 				bool bReset = false; if(reset == null) { reset = type.GetMethod("ResetDoGameOverAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(reset != null && reset.ReturnType != typeof(void)) { reset = null; } 					bReset = (reset != null); } System.Reflection.PropertyInfo prop = type.GetProperty("DoGameOverAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, typeof(Behave.Runtime.BehaveResult),				new System.Type[]{}, null); 				bool bTickProp = false, bResetProp = false; if(prop != null) 				{ 					if(tick == null) { tick = prop.GetGetMethod(); bTickProp = true; } 					if(reset == null) { reset = prop.GetSetMethod(); bResetProp = true; } 				} 				if(init != null) 				{ 					if(bInit) { SetInitForward(1, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, init)); } 					else { SetInitForward(1, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, init)); } 				}
				if(tick != null) 				{ 					if(bTickProp) { SetTickForward(1, (Behave.Runtime.TickForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, tick)); } 					else if(bTick) { SetTickForward(1, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, tick)); } 					else { SetTickForward(1, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, tick)); } 				}
				if(reset != null) 				{ 					if(bResetProp) { SetResetForward(1, (Behave.Runtime.ResetForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, reset)); } 					else if(bReset) { SetResetForward(1, (Behave.Runtime.ResetForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, reset)); } 					else { SetResetForward(1, (Behave.Runtime.ResetForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, reset)); } 				}			}			
			{				System.Reflection.MethodInfo init = type.GetMethod("InitDoSceneOverAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(init != null && init.ReturnType != typeof(Behave.Runtime.BehaveResult)) { init = null; } System.Reflection.MethodInfo tick = type.GetMethod("TickDoSceneOverAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(tick != null && tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) { tick = null; } System.Reflection.MethodInfo reset = type.GetMethod("ResetDoSceneOverAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(reset != null && reset.ReturnType != typeof(void)) { reset = null; }
				// Same lookup for id 2, which node 3 ticks, using the DoSceneOverAction names.
				bool bInit = false; if(init == null) { init = type.GetMethod("InitDoSceneOverAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(init != null && init.ReturnType != typeof(Behave.Runtime.BehaveResult)) { init = null; } 					bInit = (init != null); } 				bool bTick = false; if(tick == null) { tick = type.GetMethod("TickDoSceneOverAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(tick != null && tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) { tick = null; } 					bTick = (tick != null); } 				bool bReset = false; if(reset == null) { reset = type.GetMethod("ResetDoSceneOverAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(reset != null && reset.ReturnType != typeof(void)) { reset = null; } 					bReset = (reset != null); } System.Reflection.PropertyInfo prop = type.GetProperty("DoSceneOverAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, typeof(Behave.Runtime.BehaveResult),				new System.Type[]{}, null); 				bool bTickProp = false, bResetProp = false; if(prop != null) 				{ 					if(tick == null) { tick = prop.GetGetMethod(); bTickProp = true; } 					if(reset == null) { reset = prop.GetSetMethod(); bResetProp = true; } 				} 				if(init != null) 				{ 					if(bInit) { SetInitForward(2, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, init)); } 					else { SetInitForward(2, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, init)); } 				}
				if(tick != null) 				{ 					if(bTickProp) { SetTickForward(2, (Behave.Runtime.TickForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, tick)); } 					else if(bTick) { SetTickForward(2, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, tick)); } 					else { SetTickForward(2, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, tick)); } 				}
				if(reset != null) 				{ 					if(bResetProp) { SetResetForward(2, (Behave.Runtime.ResetForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, reset)); } 					else if(bReset) { SetResetForward(2, (Behave.Runtime.ResetForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, reset)); } 					else { SetResetForward(2, (Behave.Runtime.ResetForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, reset)); } 				}			}			
			{				System.Reflection.MethodInfo init = type.GetMethod("InitSceneOverCheckingDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(init != null && init.ReturnType != typeof(Behave.Runtime.BehaveResult)) { init = null; } System.Reflection.MethodInfo tick = type.GetMethod("TickSceneOverCheckingDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(tick != null && tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) { tick = null; } System.Reflection.MethodInfo reset = type.GetMethod("ResetSceneOverCheckingDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null,				new System.Type[]{typeof(Behave.Runtime.Tree), typeof(string), typeof(float), typeof(Behave.Runtime.IAgent), typeof(object)}, null); if(reset != null && reset.ReturnType != typeof(void)) { reset = null; }
				// The decorator uses the suffix Decorator instead of Action:
				// InitSceneOverCheckingDecorator, TickSceneOverCheckingDecorator and
				// ResetSceneOverCheckingDecorator, plus the property SceneOverCheckingDecorator,
				// bound to id 17.
				bool bInit = false; if(init == null) { init = type.GetMethod("InitSceneOverCheckingDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(init != null && init.ReturnType != typeof(Behave.Runtime.BehaveResult)) { init = null; } 					bInit = (init != null); } 				bool bTick = false; if(tick == null) { tick = type.GetMethod("TickSceneOverCheckingDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(tick != null && tick.ReturnType != typeof(Behave.Runtime.BehaveResult)) { tick = null; } 					bTick = (tick != null); } 				bool bReset = false; if(reset == null) { reset = type.GetMethod("ResetSceneOverCheckingDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, 					new System.Type[]{typeof(Behave.Runtime.Tree)}, null); 					if(reset != null && reset.ReturnType != typeof(void)) { reset = null; } 					bReset = (reset != null); } System.Reflection.PropertyInfo prop = type.GetProperty("SceneOverCheckingDecorator", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, typeof(Behave.Runtime.BehaveResult),				new System.Type[]{}, null); 				bool bTickProp = false, bResetProp = false; if(prop != null) 				{ 					if(tick == null) { tick = prop.GetGetMethod(); bTickProp = true; } 					if(reset == null) { reset = prop.GetSetMethod(); bResetProp = true; } 				} 				if(init != null) 				{ 					if(bInit) { SetInitForward(17, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, init)); } 					else { SetInitForward(17, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, init)); } 				}
				if(tick != null) 				{ 					if(bTickProp) { SetTickForward(17, (Behave.Runtime.TickForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardProperty), target, tick)); } 					else if(bTick) { SetTickForward(17, (Behave.Runtime.TickForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForwardShort), target, tick)); } 					else { SetTickForward(17, (Behave.Runtime.TickForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.TickForward), target, tick)); } 				}
				// After this block every id has been looked up once. Calling ReflectForwards again
				// with another target overrides only the slots that target supplies.
				if(reset != null) 				{ 					if(bResetProp) { SetResetForward(17, (Behave.Runtime.ResetForwardProperty)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardProperty), target, reset)); } 					else if(bReset) { SetResetForward(17, (Behave.Runtime.ResetForwardShort)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForwardShort), target, reset)); } 					else { SetResetForward(17, (Behave.Runtime.ResetForward)System.Delegate.CreateDelegate(typeof(Behave.Runtime.ResetForward), target, reset)); } 				}			}			        }    }
    
    /// <summary>
    /// Clears all 72 delegate slots, eight for each of the nine ids. Every later TickAgent and
    /// ResetAgent call then falls through to the agent's Tick and Reset until forwards are set
    /// again.
    /// </summary>
    public override void ResetForwards()     {             AIFDoFindTarget = null;  AIFSDoFindTarget = null;  ATFDoFindTarget = null;  ATFSDoFindTarget = null;  ATFPDoFindTarget = null;  ARFDoFindTarget = null;  ARFSDoFindTarget = null;  ARFPDoFindTarget = null;         AIFDoSkill = null;  AIFSDoSkill = null;  ATFDoSkill = null;  ATFSDoSkill = null;  ATFPDoSkill = null;  ARFDoSkill = null;  ARFSDoSkill = null;  ARFPDoSkill = null;         AIFDoPickItem = null;  AIFSDoPickItem = null;  ATFDoPickItem = null;  ATFSDoPickItem = null;  ATFPDoPickItem = null;  ARFDoPickItem = null;  ARFSDoPickItem = null;  ARFPDoPickItem = null;         AIFDoAttack = null;  AIFSDoAttack = null;  ATFDoAttack = null;  ATFSDoAttack = null;  ATFPDoAttack = null;  ARFDoAttack = null;  ARFSDoAttack = null;  ARFPDoAttack = null;         AIFDoCometoEnemy = null;  AIFSDoCometoEnemy = null;  ATFDoCometoEnemy = null;  ATFSDoCometoEnemy = null;  ATFPDoCometoEnemy = null;  ARFDoCometoEnemy = null;  ARFSDoCometoEnemy = null;  ARFPDoCometoEnemy = null;         AIFDoSelfHealing = null;  AIFSDoSelfHealing = null;  ATFDoSelfHealing = null;  ATFSDoSelfHealing = null;  ATFPDoSelfHealing = null;  ARFDoSelfHealing = null;  ARFSDoSelfHealing = null;  ARFPDoSelfHealing = null;         AIFDoGameOver = null;  AIFSDoGameOver = null;  ATFDoGameOver = null;  ATFSDoGameOver = null;  ATFPDoGameOver = null;  ARFDoGameOver = null;  ARFSDoGameOver = null;  ARFPDoGameOver = null;         AIFDoSceneOver = null;  AIFSDoSceneOver = null;  ATFDoSceneOver = null;  ATFSDoSceneOver = null;  ATFPDoSceneOver = null;  ARFDoSceneOver = null;  ARFSDoSceneOver = null;  ARFPDoSceneOver = null;         DIFSceneOverChecking = null;  DIFSSceneOverChecking = null;  DTFSceneOverChecking = null;  DTFSSceneOverChecking = null;  DTFPSceneOverChecking = null;  DRFSceneOverChecking = null;  DRFSSceneOverChecking = null;  DRFPSceneOverChecking = null;   }
    
    
  /// <summary>
  /// Root node, a priority selector. rst0 is set so Reset0 will do its work later, and component 0
  /// becomes current. Tick calls this and, when the result is not Running and the sender is this
  /// tree, resets the whole tree. When the tree is ticked from another tree, resetting is left to
  /// that sender.
  /// </summary>
  Behave.Runtime.BehaveResult Tick0(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)  {    rst0 = true;    SetActiveComponent(0);    
    // The agent is asked which priority leads, through SelectTopPriority(sender, 0, 1, 2), only at
    // a fresh start (init0). PriorityGameOver picks node 1, PrioritySceneOver node 2 and
    // PriorityKilling node 4. Unknown or any other answer returns Failure before any child runs,
    // and init0 stays true, so the agent is asked again next time. While a child is Running the
    // choice is not revisited, so a change of priority takes effect only after that child ends.
    if(init0) { switch((BLPlayerOnhook.PriorityType)agent.SelectTopPriority(sender, 0, 1, 2)) {    case BLPlayerOnhook.PriorityType.PriorityGameOver: idx0 = (int)1; break;    case BLPlayerOnhook.PriorityType.PrioritySceneOver: idx0 = (int)2; break;    case BLPlayerOnhook.PriorityType.PriorityKilling: idx0 = (int)4; break;    case BLPlayerOnhook.PriorityType.Unknown: return Behave.Runtime.BehaveResult.Failure;    default: return Behave.Runtime.BehaveResult.Failure; } }
    // The chosen child is ticked. Success or Failure passes straight up after Reset0 restores
    // init0 and idx0 and resets the children that ran. Running clears init0, so the next tick
    // resumes idx0. For example, if SelectTopPriority returns PrioritySceneOver, idx0 becomes 2;
    // if Tick2 answers Running, init0 turns false and the next tick runs Tick2 again without a new
    // selection.
    Behave.Runtime.BehaveResult rval = Behave.Runtime.BehaveResult.Failure;        switch(idx0) {        case 1: rval = Tick1(agent, sender, data); break;        case 2: rval = Tick2(agent, sender, data); break;        case 4: rval = Tick4(agent, sender, data); break;    }    switch(rval)    {        case Behave.Runtime.BehaveResult.Success: Reset0(agent, sender, data); return rval;        case Behave.Runtime.BehaveResult.Failure: Reset0(agent, sender, data); return rval;        case Behave.Runtime.BehaveResult.Running: init0 = false; return rval;        default: return Behave.Runtime.BehaveResult.Failure;    }  }
  /// <summary>
  /// Resets the root only if it ticked since the last reset. Each child reset has its own rst
  /// guard, so the children that did not run return at once; Reset3 is reached through Reset2.
  /// </summary>
  void Reset0(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)  {    if(!rst0) { return; } init0 = true; idx0 = 0;     Reset1(agent, sender, data);    Reset2(agent, sender, data);    Reset4(agent, sender, data);    rst0 = false; }
      	/// <summary>
      	/// Node 1 is an action leaf for id 1. It goes through sender.TickAgent, so the sender
      	/// tree's forwards and agent handle it, passing an empty string and 0. Id 1 is then
      	/// recorded as the sender's LastTickedAction.
      	/// </summary>
      	Behave.Runtime.BehaveResult Tick1(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)	{    rst1 = true;    SetActiveComponent(1);    
      		// init1 becomes false only while the action is Running, so TickAgent sees init true on
      		// the first tick of each run and false on later ones. A finished action is reset at
      		// once through Reset1, which restores init1 and calls ResetAgent for id 1.
      		act1: {				Behave.Runtime.BehaveResult rval = sender.TickAgent(agent, 1, init1, sender, string.Empty, (float)0, data);				sender.LastTickedAction = 1; init1 = (rval != Behave.Runtime.BehaveResult.Running);				switch(rval) 				{ 					case Behave.Runtime.BehaveResult.Success: Reset1(agent, sender, data); return Behave.Runtime.BehaveResult.Success; 					case Behave.Runtime.BehaveResult.Failure: Reset1(agent, sender, data); return Behave.Runtime.BehaveResult.Failure; 					default: break; 				} 			}
    // Reached when TickAgent answered Running or any value other than Success and Failure; all of
    // these count as Running here.
    return Behave.Runtime.BehaveResult.Running;  }
  /// <summary>
  /// Guarded by rst1, so ResetAgent for id 1 runs once per run, whether Reset1 comes from Tick1
  /// itself or from Reset0.
  /// </summary>
  void Reset1(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)  {    if(!rst1) { return; } init1 = true;     sender.ResetAgent(agent, 1, sender, string.Empty, (float)0, data);     rst1 = false; }
      	/// <summary>
      	/// Node 2 is a decorator with id 17 over node 3. The decorator is ticked through
      	/// sender.TickAgent every time this node runs, with init2 as its init flag, and id 17 is
      	/// recorded as the sender's LastTickedDecorator.
      	/// </summary>
      	Behave.Runtime.BehaveResult Tick2(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)	{    rst2 = true;    SetActiveComponent(2);    
      		// The decorator's answer decides the child. Success ticks node 3 and passes on its
      		// result, resetting node 2 when it ends. Failure skips the child, resets the node and
      		// reports Success. Running also ticks node 3, but a finished child has already reset
      		// itself in Tick3 and node 2 stays Running, so the guarded action starts over on the
      		// next tick. For example, decorator Running with action Success returns Running;
      		// decorator Failure on the next tick gives Reset2 and Success to the root.
      		dec2: 			{				Behave.Runtime.BehaveResult rval = sender.TickAgent(agent, 17, init2, sender, string.Empty, (float)0, data);				sender.LastTickedDecorator = 17;				switch(rval) 				{ 					case Behave.Runtime.BehaveResult.Success: 					{						switch(Tick3(agent, sender, data)) 						{ 							case Behave.Runtime.BehaveResult.Success: Reset2(agent, sender, data); return Behave.Runtime.BehaveResult.Success; 							case Behave.Runtime.BehaveResult.Failure: Reset2(agent, sender, data); return Behave.Runtime.BehaveResult.Failure; 							default: init2 = false; return Behave.Runtime.BehaveResult.Running; 						} 					} 					case Behave.Runtime.BehaveResult.Failure:					Reset2(agent, sender, data); return Behave.Runtime.BehaveResult.Success; 					default: 					{						switch(Tick3(agent, sender, data)) 						{ 							case Behave.Runtime.BehaveResult.Success: case Behave.Runtime.BehaveResult.Failure: Reset3(agent, sender, data); break; 						}					init2 = false; return Behave.Runtime.BehaveResult.Running; 					} 				} 			}
  }
  /// <summary>
  /// Resets the decorator through ResetAgent for id 17 before the child, and restores init2 so the
  /// next run passes init true.
  /// </summary>
  void Reset2(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)  {    if(!rst2) { return; } init2 = true;     sender.ResetAgent(agent, 17, sender, string.Empty, (float)0, data);    Reset3(agent, sender, data);    rst2 = false; }
      	/// <summary>
      	/// Node 3 is the action with id 2 under the decorator. It has the same shape as node 1 and
      	/// records 2 as the sender's LastTickedAction.
      	/// </summary>
      	Behave.Runtime.BehaveResult Tick3(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)	{    rst3 = true;    SetActiveComponent(3);    
      		// init3 tracks whether the next TickAgent call starts the action fresh; Success and
      		// Failure reset the node at once through Reset3.
      		act3: {				Behave.Runtime.BehaveResult rval = sender.TickAgent(agent, 2, init3, sender, string.Empty, (float)0, data);				sender.LastTickedAction = 2; init3 = (rval != Behave.Runtime.BehaveResult.Running);				switch(rval) 				{ 					case Behave.Runtime.BehaveResult.Success: Reset3(agent, sender, data); return Behave.Runtime.BehaveResult.Success; 					case Behave.Runtime.BehaveResult.Failure: Reset3(agent, sender, data); return Behave.Runtime.BehaveResult.Failure; 					default: break; 				} 			}
    // Running, or any unexpected value, from the action is passed up to Tick2 as Running.
    return Behave.Runtime.BehaveResult.Running;  }
  /// <summary>
  /// Calls ResetAgent for id 2; calls after the first return early through rst3 until node 3 ticks
  /// again.
  /// </summary>
  void Reset3(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)  {    if(!rst3) { return; } init3 = true;     sender.ResetAgent(agent, 2, sender, string.Empty, (float)0, data);     rst3 = false; }
      	/// <summary>
      	/// Node 4 runs the nested tree ref4, which becomes the active reference tree through
      	/// SetActiveComponent(4).
      	/// </summary>
      	Behave.Runtime.BehaveResult Tick4(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)	{    rst4 = true;    SetActiveComponent(4);    
      		// ref4 is ticked with the same agent, sender and data, and its context then replaces
      		// activeContext. Success and Failure reset ref4 through Reset4 before being passed up,
      		// and anything else is treated as Running.
      		sub4: {				Behave.Runtime.BehaveResult rval = ref4.Tick(agent, sender, data);				activeContext = (BLPlayerOnhook.ContextType)ref4.ActiveContext;				switch(rval) 				{ 					case Behave.Runtime.BehaveResult.Success: Reset4(agent, sender, data); return Behave.Runtime.BehaveResult.Success; 					case Behave.Runtime.BehaveResult.Failure: Reset4(agent, sender, data); return Behave.Runtime.BehaveResult.Failure; 					default: break; 				} 			}
    // A Running nested tree keeps the root on node 4, because Tick0 then leaves init0 false.
    return Behave.Runtime.BehaveResult.Running;  }
  /// <summary>
  /// Node 4 has no init flag; resetting it hands over to ref4.Reset, guarded by rst4 so ref4 is
  /// reset once per run.
  /// </summary>
  void Reset4(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)  {    if(!rst4) { return; }     ref4.Reset(agent, sender, data);     rst4 = false; }
    }
