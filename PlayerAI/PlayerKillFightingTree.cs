/*
 * Runs a fixed fighting behaviour tree for an agent on the Behave runtime. Tick walks a root
 * selector whose children are an escape decorator guarding an escape action, then skill, attack
 * and tracking actions. Each node calls back into the sender tree's TickAgent and ResetAgent with
 * a numeric id: 3, 4, 5 and 6 for the actions and 10 for the decorator. Those methods dispatch to
 * delegates registered for that id or, where none is registered, to the agent's own Tick and
 * Reset. Delegates come from the Set*Forward overloads or from ReflectForwards, which binds public
 * members found by name on a target. Node state (the selector index and the init and rst flags)
 * persists between ticks, so a Running node resumes on the next call, and Reset0 returns every
 * node that has run to its starting state.
 */
using System;
using System.Reflection;
using Behave.Runtime;

/// <summary>
/// Behaviour tree for the fighting state. The root is a selector of four children: the escape
/// decorator, then skill (id 3), attack (id 4) and tracking (id 5). Each tick moves past at most one
/// failed child, so reaching tracking takes at least four ticks.
/// </summary>
public class PlayerKillFightingTree : Tree
{
	#region Generated
	
	/// <summary>
	/// Time read from Resources.Time at the start of the latest Tick, exposed through LastTickTime.
	/// </summary>
	private float lastTickTime;
	/// <summary>
	/// Numeric id of whichever action or decorator was marked most recently. The LastTickedAction
	/// and LastTickedDecorator setters both write it, so Tick5 storing 10 and then Tick4 storing 6
	/// leaves it at 6.
	/// </summary>
	private int lastTicked;
	/// <summary>
	/// Context copied from the sender at each Tick and cleared to Unknown by Reset.
	/// </summary>
	private BLPlayerKill.ContextType activeContext;
	
	/// <summary>
	/// Init flag passed to the most recent TickAgent call. Nothing clears it afterwards, so
	/// TickInit reports the last value seen.
	/// </summary>
	private bool m_Init;
	
	/// <summary>
	/// Set only by the agent-taking constructor after Debugging.Register. The parameterless
	/// constructor leaves it false, so SetActiveComponent then skips Debugging.Update.
	/// </summary>
	private bool m_DidRegisterDebug;
	
	/// <summary>
	/// Node index last entered, from 0 for the root selector up to 5 for the decorator. It starts
	/// at -1 and afterwards keeps the last index passed to SetActiveComponent.
	/// </summary>
	private int activeComponent =	-1;
	/// <summary>
	/// Agent id being served by TickAgent or ResetAgent. It is set on entry and put back to -1
	/// before every return, so it differs from -1 only while a forward or the agent fallback is
	/// running.
	/// </summary>
	private int activeID =			-1;
	
	/// <summary>
	/// Forwards for the skill action, id 3. The AIF pair holds the init callback, either in full
	/// form (sender, string, float, agent, data) or in short form taking only the sender. The ATF
	/// trio holds the tick callback in full, short or parameterless property-getter form. The ARF
	/// trio holds the reset callback, whose property form is a setter that receives a BehaveResult.
	/// The same layout repeats for attack, tracking, escape and the decorator.
	/// </summary>
	private TickForward AIFDoSkill;
	private TickForwardShort AIFSDoSkill;
	
	private TickForward ATFDoSkill;
	private TickForwardShort ATFSDoSkill;
	private TickForwardProperty ATFPDoSkill;
	
	private ResetForward ARFDoSkill;
	private ResetForwardShort ARFSDoSkill;
	private ResetForwardProperty ARFPDoSkill;
	
	/// <summary>
	/// Last action id marked by the nodes; Reset returns it to Unknown.
	/// </summary>
	private BLPlayerKill.ActionType lastTickedAction =			BLPlayerKill.ActionType.Unknown;
	
	/// <summary>
	/// Attack action forwards, id 4, laid out as for skill.
	/// </summary>
	private TickForward AIFDoAttack;
	private TickForwardShort AIFSDoAttack;
	
	private TickForward ATFDoAttack;
	private TickForwardShort ATFSDoAttack;
	private TickForwardProperty ATFPDoAttack;
	
	private ResetForward ARFDoAttack;
	private ResetForwardShort ARFSDoAttack;
	private ResetForwardProperty ARFPDoAttack;
	
	/// <summary>
	/// Tracking action forwards, id 5.
	/// </summary>
	private TickForward AIFDoTracking;
	private TickForwardShort AIFSDoTracking;
	
	private TickForward ATFDoTracking;
	private TickForwardShort ATFSDoTracking;
	private TickForwardProperty ATFPDoTracking;
	
	private ResetForward ARFDoTracking;
	private ResetForwardShort ARFSDoTracking;
	private ResetForwardProperty ARFPDoTracking;
	
	/// <summary>
	/// Escape action forwards, id 6. Only the decorator node ticks this action.
	/// </summary>
	private TickForward AIFDoEscape;
	private TickForwardShort AIFSDoEscape;
	
	private TickForward ATFDoEscape;
	private TickForwardShort ATFSDoEscape;
	private TickForwardProperty ATFPDoEscape;
	
	private ResetForward ARFDoEscape;
	private ResetForwardShort ARFSDoEscape;
	private ResetForwardProperty ARFPDoEscape;
	
	/// <summary>
	/// Last decorator id marked by Tick5; Reset returns it to Unknown.
	/// </summary>
	private BLPlayerKill.DecoratorType lastTickedDecorator =			BLPlayerKill.DecoratorType.Unknown;
	
	/// <summary>
	/// Escape decorator forwards, id 10. They carry a D prefix but use the same init, tick and
	/// reset forms as the actions.
	/// </summary>
	private TickForward DIFDeEscape;
	private TickForwardShort DIFSDeEscape;
	
	private TickForward DTFDeEscape;
	private TickForwardShort DTFSDeEscape;
	private TickForwardProperty DTFPDeEscape;
	
	private ResetForward DRFDeEscape;
	private ResetForwardShort DRFSDeEscape;
	private ResetForwardProperty DRFPDeEscape;
	
	/// <summary>
	/// Asset component matching activeComponent, looked up by SetActiveComponent; null when the id
	/// is -1.
	/// </summary>
	private Behave.Assets.Component m_ActiveAssetComponent;
	/// <summary>
	/// SetActiveComponent sets this to null for every component id.
	/// </summary>
	private Behave.Runtime.Tree m_ActiveReferenceTree;
	
	/// <summary>
	/// Core.Init runs first, then the tree is registered with Debugging and initialised for the
	/// agent through the base Init. When reflectAgent is true, ReflectForwards receives the agent
	/// itself, so forwards bind to public members of the agent's runtime type. When it is false,
	/// forwards must be set through the Set*Forward methods, or TickAgent and ResetAgent fall back
	/// to agent.Tick and agent.Reset.
	/// </summary>
	internal PlayerKillFightingTree(IAgent agent, bool reflectAgent)
	{
		Core.Init();
		
		Debugging.Register(this, agent);
		
		m_DidRegisterDebug = true;
		
		base.Init(agent);
		
		if (reflectAgent)
		{
			ReflectForwards(agent);
		}
	}
	
	/// <summary>
	/// Reflects forwards from the agent by default.
	/// </summary>
	internal PlayerKillFightingTree(IAgent agent)
		: this(agent, true) { }
	
	/// <summary>
	/// Only runs Core.Init. There is no base Init, no debugging registration and no forward, so
	/// m_DidRegisterDebug stays false.
	/// </summary>
	internal PlayerKillFightingTree()
	{
		Core.Init();
	}
	
	/// <summary>
	/// Cast of the context that was copied from the sender at the latest Tick.
	/// </summary>
	public override int						ActiveContext {				get { return (int)activeContext; } }
	
	public override float						Frequency {					get { return 25f; } }
	public override int						ActiveID {					get { return activeID; } }
	public override int						LastTicked {				get { return lastTicked; } }
	/// <summary>
	/// Setting the last action also overwrites lastTicked, so LastTicked follows whichever of this
	/// setter and the decorator setter ran last.
	/// </summary>
	public override int						LastTickedAction
	{
		get { return (int)lastTickedAction; }
		set
		{
			lastTickedAction =				(BLPlayerKill.ActionType)value;
			lastTicked =					(int)lastTickedAction;
		}
	}
	public override int						LastTickedDecorator
	{
		get { return (int)lastTickedDecorator; }
		set
		{
			lastTickedDecorator =			(BLPlayerKill.DecoratorType)value;
			lastTicked =					(int)lastTickedDecorator;
		}
	}
	public override float						LastTickTime {				get { return lastTickTime; } }
	public override string						Name {						get { return "PlayerKill.Fighting"; } }
	
	public override string						ToString()
	{
		return Name;
	}
	
	/// <summary>
	/// Node index last passed to SetActiveComponent. It is not cleared when a tick ends.
	/// </summary>
	public override int						ActiveComponent {			get { return activeComponent; } }
	public override bool						TickInit {					get { return m_Init; } }
	
	public override int						DataSize {					get { return 85; } }
	
	/// <summary>
	/// Removes the tree from Debugging when the garbage collector finalises it.
	/// </summary>
	~PlayerKillFightingTree()
	{
		Debugging.Unregister(this);
	}
	
	public override bool						DebugAvailable {			get { return true; } }
	/// <summary>
	/// Built anew by BLPlayerKill.TreeAssetData on every read. SetActiveComponent casts it to
	/// Behave.Assets.Tree to reach the component entries.
	/// </summary>
	public override object						AssetData {					get { return BLPlayerKill.TreeAssetData(0, 1, this); } }
	
	public override object					ActiveAssetComponent {		get { return m_ActiveAssetComponent; } }
	public override object					ActiveReferenceTree {		get { return m_ActiveReferenceTree; } }
	
	/// <summary>
	/// Records which node is being entered. For ids 0 to 5 it fetches the matching entry of the
	/// asset tree's Components, and -1 clears it to null. The switch has only a default branch, so
	/// no node here refers to another tree. When the tree is registered with Debugging, each call
	/// pushes an update, so the debugger sees every node as it is entered.
	/// </summary>
	private void SetActiveComponent(int id)
	{
		activeComponent =				id;
		
		m_ActiveAssetComponent =		id == -1 ? null : ((Behave.Assets.Tree)AssetData).Components[id];
		
		switch (id)
		{
			default:
				m_ActiveReferenceTree =	null;
				break;
		}
		
		if (m_DidRegisterDebug)			Debugging.Update(this);
	}
	
	/// <summary>
	/// Entry point for one tick. The context and time are recorded first so that the nodes and the
	/// debugger see current values, and then the root selector runs. Once the root finishes with
	/// Success or Failure, the tree resets itself only when it is ticking on its own account. When
	/// another tree is the sender, this method returns the result without calling Reset.
	/// </summary>
	public override BehaveResult Tick(IAgent agent, Tree sender, object data)
	{
		// Taken from the sender, so a tree ticked on behalf of another reports that tree's
		// context.
		activeContext =					(BLPlayerKill.ContextType)sender.ActiveContext;
		lastTickTime =					Resources.Time;
		
		BehaveResult result =			Tick0(agent, sender, data);
		
		if (result != BehaveResult.Running)
		{
			if (sender == this)			Reset(agent, sender, data);
		}
		
		return result;
	}
	
	/// <summary>
	/// Clears the last-ticked markers and the context, then resets the node graph through Reset0.
	/// Nodes whose rst flag is false are skipped, so a tree that has never ticked sends no
	/// ResetAgent calls.
	/// </summary>
	public override void Reset(IAgent agent, Tree sender, object data)
	{
		lastTickedAction =				BLPlayerKill.ActionType.Unknown;
		lastTickedDecorator =			BLPlayerKill.DecoratorType.Unknown;
		
		activeContext =					BLPlayerKill.ContextType.Unknown;
		
		Reset0(agent, sender, data);
	}
	
	/// <summary>
	/// Runs one step of the action or decorator with the given id. With init true, the init forward
	/// runs first, with the full form preferred over the short one. Only a Success from init ends
	/// the call early with Success; any other init result is dropped before the tick forward runs.
	/// If the id has no tick forward, or is not one of 3, 4, 5, 6 or 10, agent.Tick(sender, init)
	/// supplies the result. Example: id 4 with init true and only ATFSDoAttack set skips init and
	/// returns ATFSDoAttack(sender).
	/// </summary>
	public override BehaveResult TickAgent(IAgent agent, int id, bool init, Tree sender, string stringParameter, float floatParameter, object data)
	{
		activeID =						id;
		m_Init =						init;
		
		BehaveResult result;
		switch (id)
		{
			case 3:
				if (init)
				{
					if (AIFDoSkill != null)
					{
						if (AIFDoSkill(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Success)
						{
							activeID = -1;
							return BehaveResult.Success;
						}
					}
					else if (AIFSDoSkill != null)
					{
						if (AIFSDoSkill(sender) == BehaveResult.Success)
						{
							activeID = -1;
							return BehaveResult.Success;
						}
					}
				}
				
				// At most one of the three tick forms is non-null, because every non-null
				// registration clears the other two. The full, short, property order therefore
				// only picks out which single form exists.
				if (ATFDoSkill != null)
				{
					result =			ATFDoSkill(sender, stringParameter, floatParameter, agent, data);
					activeID =			-1;
					return result;
				}
				else if (ATFSDoSkill != null)
				{
					result =			ATFSDoSkill(sender);
					activeID =			-1;
					return result;
				}
				else if (ATFPDoSkill != null)
				{
					result =			ATFPDoSkill();
					activeID =			-1;
					return result;
				}
				// No tick forward is registered for this id, so control falls through to the agent
				// fallback below.
				break;
			
			case 4:
				if (init)
				{
					if (AIFDoAttack != null)
					{
						if (AIFDoAttack(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Success)
						{
							activeID = -1;
							return BehaveResult.Success;
						}
					}
					else if (AIFSDoAttack != null)
					{
						if (AIFSDoAttack(sender) == BehaveResult.Success)
						{
							activeID = -1;
							return BehaveResult.Success;
						}
					}
				}
				
				if (ATFDoAttack != null)
				{
					result =			ATFDoAttack(sender, stringParameter, floatParameter, agent, data);
					activeID =			-1;
					return result;
				}
				else if (ATFSDoAttack != null)
				{
					result =			ATFSDoAttack(sender);
					activeID =			-1;
					return result;
				}
				else if (ATFPDoAttack != null)
				{
					result =			ATFPDoAttack();
					activeID =			-1;
					return result;
				}
				break;
			
			case 5:
				if (init)
				{
					if (AIFDoTracking != null)
					{
						if (AIFDoTracking(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Success)
						{
							activeID = -1;
							return BehaveResult.Success;
						}
					}
					else if (AIFSDoTracking != null)
					{
						if (AIFSDoTracking(sender) == BehaveResult.Success)
						{
							activeID = -1;
							return BehaveResult.Success;
						}
					}
				}
				
				if (ATFDoTracking != null)
				{
					result =			ATFDoTracking(sender, stringParameter, floatParameter, agent, data);
					activeID =			-1;
					return result;
				}
				else if (ATFSDoTracking != null)
				{
					result =			ATFSDoTracking(sender);
					activeID =			-1;
					return result;
				}
				else if (ATFPDoTracking != null)
				{
					result =			ATFPDoTracking();
					activeID =			-1;
					return result;
				}
				break;
			
			case 6:
				if (init)
				{
					if (AIFDoEscape != null)
					{
						if (AIFDoEscape(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Success)
						{
							activeID = -1;
							return BehaveResult.Success;
						}
					}
					else if (AIFSDoEscape != null)
					{
						if (AIFSDoEscape(sender) == BehaveResult.Success)
						{
							activeID = -1;
							return BehaveResult.Success;
						}
					}
				}
				
				if (ATFDoEscape != null)
				{
					result =			ATFDoEscape(sender, stringParameter, floatParameter, agent, data);
					activeID =			-1;
					return result;
				}
				else if (ATFSDoEscape != null)
				{
					result =			ATFSDoEscape(sender);
					activeID =			-1;
					return result;
				}
				else if (ATFPDoEscape != null)
				{
					result =			ATFPDoEscape();
					activeID =			-1;
					return result;
				}
				break;
			
			case 10:
				if (init)
				{
					if (DIFDeEscape != null)
					{
						if (DIFDeEscape(sender, stringParameter, floatParameter, agent, data) == BehaveResult.Success)
						{
							activeID = -1;
							return BehaveResult.Success;
						}
					}
					else if (DIFSDeEscape != null)
					{
						if (DIFSDeEscape(sender) == BehaveResult.Success)
						{
							activeID = -1;
							return BehaveResult.Success;
						}
					}
				}
				
				if (DTFDeEscape != null)
				{
					result =			DTFDeEscape(sender, stringParameter, floatParameter, agent, data);
					activeID =			-1;
					return result;
				}
				else if (DTFSDeEscape != null)
				{
					result =			DTFSDeEscape(sender);
					activeID =			-1;
					return result;
				}
				else if (DTFPDeEscape != null)
				{
					result =			DTFPDeEscape();
					activeID =			-1;
					return result;
				}
				break;
		}
		
		// Fallback for ids with no tick forward and ids outside this tree. The agent decides,
		// given the same init flag.
		result =						agent.Tick(sender, init);
		activeID =						-1;
		return							result;
	}
	
	/// <summary>
	/// Reset counterpart of TickAgent. The registered reset forward for the id runs, in full, short
	/// or property-setter form, and only if none is set does agent.Reset(sender) run. The property
	/// form is a setter, so it is handed BehaveResult.Failure as its value. The nodes pass
	/// string.Empty and 0f as the string and float arguments.
	/// </summary>
	public override void ResetAgent(IAgent agent, int id, Tree sender, string stringParameter, float floatParameter, object data)
	{
		activeID =						id;
		
		switch (id)
		{
			case 3:
				if (ARFDoSkill != null)
				{
					ARFDoSkill(sender, stringParameter, floatParameter, agent, data);
					activeID =			-1;
					return;
				}
				else if (ARFSDoSkill != null)
				{
					ARFSDoSkill(sender);
					activeID =			-1;
					return;
				}
				else if (ARFPDoSkill != null)
				{
					ARFPDoSkill(BehaveResult.Failure);
					activeID =			-1;
					return;
				}
				break;
			
			case 4:
				if (ARFDoAttack != null)
				{
					ARFDoAttack(sender, stringParameter, floatParameter, agent, data);
					activeID =			-1;
					return;
				}
				else if (ARFSDoAttack != null)
				{
					ARFSDoAttack(sender);
					activeID =			-1;
					return;
				}
				else if (ARFPDoAttack != null)
				{
					ARFPDoAttack(BehaveResult.Failure);
					activeID =			-1;
					return;
				}
				break;
			
			case 5:
				if (ARFDoTracking != null)
				{
					ARFDoTracking(sender, stringParameter, floatParameter, agent, data);
					activeID =			-1;
					return;
				}
				else if (ARFSDoTracking != null)
				{
					ARFSDoTracking(sender);
					activeID =			-1;
					return;
				}
				else if (ARFPDoTracking != null)
				{
					ARFPDoTracking(BehaveResult.Failure);
					activeID =			-1;
					return;
				}
				break;
			
			case 6:
				if (ARFDoEscape != null)
				{
					ARFDoEscape(sender, stringParameter, floatParameter, agent, data);
					activeID =			-1;
					return;
				}
				else if (ARFSDoEscape != null)
				{
					ARFSDoEscape(sender);
					activeID =			-1;
					return;
				}
				else if (ARFPDoEscape != null)
				{
					ARFPDoEscape(BehaveResult.Failure);
					activeID =			-1;
					return;
				}
				break;
			
			case 10:
				if (DRFDeEscape != null)
				{
					DRFDeEscape(sender, stringParameter, floatParameter, agent, data);
					activeID =			-1;
					return;
				}
				else if (DRFSDeEscape != null)
				{
					DRFSDeEscape(sender);
					activeID =			-1;
					return;
				}
				else if (DRFPDeEscape != null)
				{
					DRFPDeEscape(BehaveResult.Failure);
					activeID =			-1;
					return;
				}
				break;
		}
		
		// Reached for ids without a reset forward and for ids this tree does not know.
		agent.Reset(sender);
		activeID =						-1;
	}
	
	/// <summary>
	/// Registers a full-form init forward for an id. A non-null delegate clears the short form for
	/// the same id, so TickAgent finds only the new one. Passing null clears only the full slot and
	/// leaves any short one in place. Ids other than 3, 4, 5, 6 and 10 are not stored; they are
	/// logged through Resources.LogError together with the BLPlayerKill action and decorator
	/// checks.
	/// </summary>
	public override void SetInitForward(int id, TickForward init)
	{
		switch (id)
		{	
			case 3:
				AIFDoSkill =			init;
				if (init != null) AIFSDoSkill =			null;
				break;
			
			case 4:
				AIFDoAttack =			init;
				if (init != null) AIFSDoAttack =			null;
				break;
			
			case 5:
				AIFDoTracking =			init;
				if (init != null) AIFSDoTracking =			null;
				break;
			
			case 6:
				AIFDoEscape =			init;
				if (init != null) AIFSDoEscape =			null;
				break;
			
			case 10:
				DIFDeEscape =			init;
				if (init != null) DIFSDeEscape =			null;
				break;
			
			default:
				Resources.LogError("Unable to register init forward for ID " + id + " - IsAction: " + BLPlayerKill.IsAction(id) + ", IsDecorator: " + BLPlayerKill.IsDecorator(id) + ".");
				break;
		}
	}
	
	/// <summary>
	/// Full-form tick forward. A non-null delegate clears the short and property forms for the same
	/// id, keeping at most one tick form per id. Example: SetTickForward(5, f) after a property
	/// getter was set for 5 leaves only f.
	/// </summary>
	public override void SetTickForward(int id, TickForward tick)
	{
		switch (id)
		{	
			case 3:
				ATFDoSkill =			tick;
				if (tick != null) ATFSDoSkill =			null;
				if (tick != null) ATFPDoSkill =			null;
				break;
			
			case 4:
				ATFDoAttack =			tick;
				if (tick != null) ATFSDoAttack =			null;
				if (tick != null) ATFPDoAttack =			null;
				break;
			
			case 5:
				ATFDoTracking =			tick;
				if (tick != null) ATFSDoTracking =			null;
				if (tick != null) ATFPDoTracking =			null;
				break;
			
			case 6:
				ATFDoEscape =			tick;
				if (tick != null) ATFSDoEscape =			null;
				if (tick != null) ATFPDoEscape =			null;
				break;
			
			case 10:
				DTFDeEscape =			tick;
				if (tick != null) DTFSDeEscape =			null;
				if (tick != null) DTFPDeEscape =			null;
				break;
			
			default:
				Resources.LogError("Unable to register tick forward for ID " + id + " - IsAction: " + BLPlayerKill.IsAction(id) + ", IsDecorator: " + BLPlayerKill.IsDecorator(id) + ".");
				break;
		}
	}
	
	/// <summary>
	/// Full-form reset forward. It applies the same clearing rule as the tick setters to the reset
	/// slots.
	/// </summary>
	public override void SetResetForward(int id, ResetForward reset)
	{
		switch (id)
		{	
			case 3:
				ARFDoSkill =			reset;
				if (reset != null) ARFSDoSkill =			null;
				if (reset != null) ARFPDoSkill =			null;
				break;
			
			case 4:
				ARFDoAttack =			reset;
				if (reset != null) ARFSDoAttack =			null;
				if (reset != null) ARFPDoAttack =			null;
				break;
			
			case 5:
				ARFDoTracking =			reset;
				if (reset != null) ARFSDoTracking =			null;
				if (reset != null) ARFPDoTracking =			null;
				break;
			
			case 6:
				ARFDoEscape =			reset;
				if (reset != null) ARFSDoEscape =			null;
				if (reset != null) ARFPDoEscape =			null;
				break;
			
			case 10:
				DRFDeEscape =			reset;
				if (reset != null) DRFSDeEscape =			null;
				if (reset != null) DRFPDeEscape =			null;
				break;
			
			default:
				Resources.LogError("Unable to register reset forward for ID " + id + " - IsAction: " + BLPlayerKill.IsAction(id) + ", IsDecorator: " + BLPlayerKill.IsDecorator(id) + ".");
				break;
		}
	}
	
	/// <summary>
	/// Short-form init forward taking only the sender tree. A non-null value clears the full form.
	/// </summary>
	public override void SetInitForward(int id, TickForwardShort init)
	{
		switch (id)
		{	
			case 3:
				AIFSDoSkill =			init;
				if (init != null) AIFDoSkill =			null;
				break;
			
			case 4:
				AIFSDoAttack =			init;
				if (init != null) AIFDoAttack =			null;
				break;
			
			case 5:
				AIFSDoTracking =			init;
				if (init != null) AIFDoTracking =			null;
				break;
			
			case 6:
				AIFSDoEscape =			init;
				if (init != null) AIFDoEscape =			null;
				break;
			
			case 10:
				DIFSDeEscape =			init;
				if (init != null) DIFDeEscape =			null;
				break;
			
			default:
				Resources.LogError("Unable to register init forward for ID " + id + " - IsAction: " + BLPlayerKill.IsAction(id) + ", IsDecorator: " + BLPlayerKill.IsDecorator(id) + ".");
				break;
		}
	}
	
	/// <summary>
	/// Short-form tick forward. A non-null value clears the full and property forms.
	/// </summary>
	public override void SetTickForward(int id, TickForwardShort tick)
	{
		switch (id)
		{	
			case 3:
				ATFSDoSkill =			tick;
				if (tick != null) ATFDoSkill =			null;
				if (tick != null) ATFPDoSkill =			null;
				break;
			
			case 4:
				ATFSDoAttack =			tick;
				if (tick != null) ATFDoAttack =			null;
				if (tick != null) ATFPDoAttack =			null;
				break;
			
			case 5:
				ATFSDoTracking =			tick;
				if (tick != null) ATFDoTracking =			null;
				if (tick != null) ATFPDoTracking =			null;
				break;
			
			case 6:
				ATFSDoEscape =			tick;
				if (tick != null) ATFDoEscape =			null;
				if (tick != null) ATFPDoEscape =			null;
				break;
			
			case 10:
				DTFSDeEscape =			tick;
				if (tick != null) DTFDeEscape =			null;
				if (tick != null) DTFPDeEscape =			null;
				break;
			
			default:
				Resources.LogError("Unable to register tick forward for ID " + id + " - IsAction: " + BLPlayerKill.IsAction(id) + ", IsDecorator: " + BLPlayerKill.IsDecorator(id) + ".");
				break;
		}
	}
	
	/// <summary>
	/// Short-form reset forward. A non-null value clears the full and property forms.
	/// </summary>
	public override void SetResetForward(int id, ResetForwardShort reset)
	{
		switch (id)
		{	
			case 3:
				ARFSDoSkill =			reset;
				if (reset != null) ARFDoSkill =			null;
				if (reset != null) ARFPDoSkill =			null;
				break;
			
			case 4:
				ARFSDoAttack =			reset;
				if (reset != null) ARFDoAttack =			null;
				if (reset != null) ARFPDoAttack =			null;
				break;
			
			case 5:
				ARFSDoTracking =			reset;
				if (reset != null) ARFDoTracking =			null;
				if (reset != null) ARFPDoTracking =			null;
				break;
			
			case 6:
				ARFSDoEscape =			reset;
				if (reset != null) ARFDoEscape =			null;
				if (reset != null) ARFPDoEscape =			null;
				break;
			
			case 10:
				DRFSDeEscape =			reset;
				if (reset != null) DRFDeEscape =			null;
				if (reset != null) DRFPDeEscape =			null;
				break;
			
			default:
				Resources.LogError("Unable to register reset forward for ID " + id + " - IsAction: " + BLPlayerKill.IsAction(id) + ", IsDecorator: " + BLPlayerKill.IsDecorator(id) + ".");
				break;
		}
	}
	
	/// <summary>
	/// Parameterless tick forward, as ReflectForwards binds from a BehaveResult property getter. A
	/// non-null value clears the full and short forms. Init has no property form.
	/// </summary>
	public override void SetTickForward(int id, TickForwardProperty tick)
	{
		switch (id)
		{	
			case 3:
				ATFPDoSkill =			tick;
				if (tick != null) ATFDoSkill =			null;
				if (tick != null) ATFSDoSkill =			null;
				break;
			
			case 4:
				ATFPDoAttack =			tick;
				if (tick != null) ATFDoAttack =			null;
				if (tick != null) ATFSDoAttack =			null;
				break;
			
			case 5:
				ATFPDoTracking =			tick;
				if (tick != null) ATFDoTracking =			null;
				if (tick != null) ATFSDoTracking =			null;
				break;
			
			case 6:
				ATFPDoEscape =			tick;
				if (tick != null) ATFDoEscape =			null;
				if (tick != null) ATFSDoEscape =			null;
				break;
			
			case 10:
				DTFPDeEscape =			tick;
				if (tick != null) DTFDeEscape =			null;
				if (tick != null) DTFSDeEscape =			null;
				break;
			
			default:
				Resources.LogError("Unable to register tick forward for ID " + id + " - IsAction: " + BLPlayerKill.IsAction(id) + ", IsDecorator: " + BLPlayerKill.IsDecorator(id) + ".");
				break;
		}
	}
	
	/// <summary>
	/// Property-setter reset forward, which ResetAgent calls with BehaveResult.Failure. A non-null
	/// value clears the full and short forms.
	/// </summary>
	public override void SetResetForward(int id, ResetForwardProperty reset)
	{
		switch (id)
		{	
			case 3:
				ARFPDoSkill =			reset;
				if (reset != null) ARFDoSkill =			null;
				if (reset != null) ARFSDoSkill =			null;
				break;
			
			case 4:
				ARFPDoAttack =			reset;
				if (reset != null) ARFDoAttack =			null;
				if (reset != null) ARFSDoAttack =			null;
				break;
			
			case 5:
				ARFPDoTracking =			reset;
				if (reset != null) ARFDoTracking =			null;
				if (reset != null) ARFSDoTracking =			null;
				break;
			
			case 6:
				ARFPDoEscape =			reset;
				if (reset != null) ARFDoEscape =			null;
				if (reset != null) ARFSDoEscape =			null;
				break;
			
			case 10:
				DRFPDeEscape =			reset;
				if (reset != null) DRFDeEscape =			null;
				if (reset != null) DRFSDeEscape =			null;
				break;
			
			default:
				Resources.LogError("Unable to register reset forward for ID " + id + " - IsAction: " + BLPlayerKill.IsAction(id) + ", IsDecorator: " + BLPlayerKill.IsDecorator(id) + ".");
				break;
		}
	}
	
	/// <summary>
	/// Binds forwards for all five ids by looking up public instance members on the target's
	/// runtime type. For each of init, tick and reset it first looks for the signature (Tree,
	/// string, float, IAgent, object) and then for one taking only Tree. Any match whose return
	/// type is not BehaveResult for init and tick, or void for reset, is dropped. A public
	/// BehaveResult property named after the node can then fill a still-empty tick slot with its
	/// getter and a still-empty reset slot with its setter. Found members become delegates bound to
	/// target and go through the Set*Forward methods.
	/// </summary>
	public override void ReflectForwards(object target)
	{
		// A null target binds nothing, and forwards already registered stay as they are.
		if (target != null)
		{
			// Members that are not found leave earlier registrations for that id untouched;
			// ResetForwards is what clears them.
			Type type = target.GetType();
			MethodInfo initMethod, tickMethod, resetMethod;
			bool useShortInit, useShortTick, useShortReset, getProperty, setProperty;
			PropertyInfo property;
			
			initMethod = null;
			tickMethod = null;
			resetMethod = null;
			useShortInit = false;
			useShortTick = false;
			useShortReset = false;
			getProperty = false;
			setProperty = false;
			
			// Example: a target with a public BehaveResult TickDoSkillAction(Tree) and no
			// five-argument overload fails this lookup, matches the one-argument lookup below, and
			// gets a TickForwardShort for id 3.
			initMethod = type.GetMethod("InitDoSkillAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
			// A same-named method with the wrong return type is treated as absent, so the lookup
			// moves on to the next form instead of reaching CreateDelegate with a mismatched
			// signature.
			if (initMethod != null && initMethod.ReturnType != typeof(BehaveResult))
				initMethod = null;
			tickMethod = type.GetMethod("TickDoSkillAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
			if (tickMethod != null && tickMethod.ReturnType != typeof(BehaveResult))
				tickMethod = null;
			resetMethod = type.GetMethod("ResetDoSkillAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
			if (resetMethod != null && resetMethod.ReturnType != typeof(void))
				resetMethod = null;
			if (initMethod == null)
			{
				initMethod = type.GetMethod("InitDoSkillAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree) }, null);
				if (initMethod != null && initMethod.ReturnType != typeof(BehaveResult))
					initMethod = null;
				// Remembered so the delegate is created as TickForwardShort. Without this flag the
				// one-argument method would be bound to the five-argument TickForward type.
				useShortInit = initMethod != null;
			}
			if (tickMethod == null)
			{
				tickMethod = type.GetMethod("TickDoSkillAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree) }, null);
				if (tickMethod != null && tickMethod.ReturnType != typeof(BehaveResult))
					tickMethod = null;
				useShortTick = tickMethod != null;
			}
			if (resetMethod == null)
			{
				resetMethod = type.GetMethod("ResetDoSkillAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree) }, null);
				if (resetMethod != null && resetMethod.ReturnType != typeof(void))
					resetMethod = null;
				useShortReset = resetMethod != null;
			}
			
			// The property must have type BehaveResult and no index parameters. It only fills
			// slots the methods left empty, so a TickDoSkillAction method wins over the property
			// getter.
			property = type.GetProperty("DoSkillAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, typeof(BehaveResult), new Type[] { }, null);
			if (property != null)
			{
				if (tickMethod == null)
				{
					// GetGetMethod returns null when there is no public getter, and then no tick
					// forward is set even though getProperty is true.
					tickMethod = property.GetGetMethod();
					getProperty = true;
				}
				if (resetMethod == null)
				{
					// The setter takes the BehaveResult that ResetAgent passes in. With no public
					// setter, resetMethod stays null and no reset forward is registered.
					resetMethod = property.GetSetMethod();
					setProperty = true;
				}
			}
			
			// The flags choose the delegate type that matches the found signature, and each Set
			// call then clears the other forms for id 3.
			if (initMethod != null)
			{
				if (useShortInit)		SetInitForward(3, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, initMethod));
				else					SetInitForward(3, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, initMethod));
			}
			if (tickMethod != null)
			{
				if (getProperty)		SetTickForward(3, (TickForwardProperty)Delegate.CreateDelegate(typeof(TickForwardProperty), target, tickMethod));
				else if (useShortTick)	SetTickForward(3, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, tickMethod));
				else					SetTickForward(3, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, tickMethod));
			}
			if (resetMethod != null)
			{
				if (setProperty)		SetResetForward(3, (ResetForwardProperty)Delegate.CreateDelegate(typeof(ResetForwardProperty), target, resetMethod));
				else if (useShortReset)	SetResetForward(3, (ResetForwardShort)Delegate.CreateDelegate(typeof(ResetForwardShort), target, resetMethod));
				else					SetResetForward(3, (ResetForward)Delegate.CreateDelegate(typeof(ResetForward), target, resetMethod));
			}
			
			// The flags are only set inside the branches above, so they are cleared here.
			// Otherwise a short init found for skill would make the attack block bind a
			// full-signature init method as TickForwardShort.
			initMethod = null;
			tickMethod = null;
			resetMethod = null;
			useShortInit = false;
			useShortTick = false;
			useShortReset = false;
			getProperty = false;
			setProperty = false;
			
			// Same lookup for the attack action, registered under id 4.
			initMethod = type.GetMethod("InitDoAttackAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
			if (initMethod != null && initMethod.ReturnType != typeof(BehaveResult))
				initMethod = null;
			tickMethod = type.GetMethod("TickDoAttackAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
			if (tickMethod != null && tickMethod.ReturnType != typeof(BehaveResult))
				tickMethod = null;
			resetMethod = type.GetMethod("ResetDoAttackAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
			if (resetMethod != null && resetMethod.ReturnType != typeof(void))
				resetMethod = null;
			if (initMethod == null)
			{
				initMethod = type.GetMethod("InitDoAttackAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree) }, null);
				if (initMethod != null && initMethod.ReturnType != typeof(BehaveResult))
					initMethod = null;
				useShortInit = initMethod != null;
			}
			if (tickMethod == null)
			{
				tickMethod = type.GetMethod("TickDoAttackAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree) }, null);
				if (tickMethod != null && tickMethod.ReturnType != typeof(BehaveResult))
					tickMethod = null;
				useShortTick = tickMethod != null;
			}
			if (resetMethod == null)
			{
				resetMethod = type.GetMethod("ResetDoAttackAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree) }, null);
				if (resetMethod != null && resetMethod.ReturnType != typeof(void))
					resetMethod = null;
				useShortReset = resetMethod != null;
			}
			
			property = type.GetProperty("DoAttackAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, typeof(BehaveResult), new Type[] { }, null);
			if (property != null)
			{
				if (tickMethod == null)
				{
					tickMethod = property.GetGetMethod();
					getProperty = true;
				}
				if (resetMethod == null)
				{
					resetMethod = property.GetSetMethod();
					setProperty = true;
				}
			}
			
			if (initMethod != null)
			{
				if (useShortInit)		SetInitForward(4, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, initMethod));
				else					SetInitForward(4, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, initMethod));
			}
			if (tickMethod != null)
			{
				if (getProperty)		SetTickForward(4, (TickForwardProperty)Delegate.CreateDelegate(typeof(TickForwardProperty), target, tickMethod));
				else if (useShortTick)	SetTickForward(4, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, tickMethod));
				else					SetTickForward(4, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, tickMethod));
			}
			if (resetMethod != null)
			{
				if (setProperty)		SetResetForward(4, (ResetForwardProperty)Delegate.CreateDelegate(typeof(ResetForwardProperty), target, resetMethod));
				else if (useShortReset)	SetResetForward(4, (ResetForwardShort)Delegate.CreateDelegate(typeof(ResetForwardShort), target, resetMethod));
				else					SetResetForward(4, (ResetForward)Delegate.CreateDelegate(typeof(ResetForward), target, resetMethod));
			}
			
			initMethod = null;
			tickMethod = null;
			resetMethod = null;
			useShortInit = false;
			useShortTick = false;
			useShortReset = false;
			getProperty = false;
			setProperty = false;
			
			// Same lookup for the tracking action, id 5.
			initMethod = type.GetMethod("InitDoTrackingAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
			if (initMethod != null && initMethod.ReturnType != typeof(BehaveResult))
				initMethod = null;
			tickMethod = type.GetMethod("TickDoTrackingAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
			if (tickMethod != null && tickMethod.ReturnType != typeof(BehaveResult))
				tickMethod = null;
			resetMethod = type.GetMethod("ResetDoTrackingAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
			if (resetMethod != null && resetMethod.ReturnType != typeof(void))
				resetMethod = null;
			if (initMethod == null)
			{
				initMethod = type.GetMethod("InitDoTrackingAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree) }, null);
				if (initMethod != null && initMethod.ReturnType != typeof(BehaveResult))
					initMethod = null;
				useShortInit = initMethod != null;
			}
			if (tickMethod == null)
			{
				tickMethod = type.GetMethod("TickDoTrackingAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree) }, null);
				if (tickMethod != null && tickMethod.ReturnType != typeof(BehaveResult))
					tickMethod = null;
				useShortTick = tickMethod != null;
			}
			if (resetMethod == null)
			{
				resetMethod = type.GetMethod("ResetDoTrackingAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree) }, null);
				if (resetMethod != null && resetMethod.ReturnType != typeof(void))
					resetMethod = null;
				useShortReset = resetMethod != null;
			}
			
			property = type.GetProperty("DoTrackingAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, typeof(BehaveResult), new Type[] { }, null);
			if (property != null)
			{
				if (tickMethod == null)
				{
					tickMethod = property.GetGetMethod();
					getProperty = true;
				}
				if (resetMethod == null)
				{
					resetMethod = property.GetSetMethod();
					setProperty = true;
				}
			}
			
			if (initMethod != null)
			{
				if (useShortInit)		SetInitForward(5, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, initMethod));
				else					SetInitForward(5, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, initMethod));
			}
			if (tickMethod != null)
			{
				if (getProperty)		SetTickForward(5, (TickForwardProperty)Delegate.CreateDelegate(typeof(TickForwardProperty), target, tickMethod));
				else if (useShortTick)	SetTickForward(5, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, tickMethod));
				else					SetTickForward(5, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, tickMethod));
			}
			if (resetMethod != null)
			{
				if (setProperty)		SetResetForward(5, (ResetForwardProperty)Delegate.CreateDelegate(typeof(ResetForwardProperty), target, resetMethod));
				else if (useShortReset)	SetResetForward(5, (ResetForwardShort)Delegate.CreateDelegate(typeof(ResetForwardShort), target, resetMethod));
				else					SetResetForward(5, (ResetForward)Delegate.CreateDelegate(typeof(ResetForward), target, resetMethod));
			}
			
			initMethod = null;
			tickMethod = null;
			resetMethod = null;
			useShortInit = false;
			useShortTick = false;
			useShortReset = false;
			getProperty = false;
			setProperty = false;
			
			// Same lookup for the escape action, id 6.
			initMethod = type.GetMethod("InitDoEscapeAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
			if (initMethod != null && initMethod.ReturnType != typeof(BehaveResult))
				initMethod = null;
			tickMethod = type.GetMethod("TickDoEscapeAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
			if (tickMethod != null && tickMethod.ReturnType != typeof(BehaveResult))
				tickMethod = null;
			resetMethod = type.GetMethod("ResetDoEscapeAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
			if (resetMethod != null && resetMethod.ReturnType != typeof(void))
				resetMethod = null;
			if (initMethod == null)
			{
				initMethod = type.GetMethod("InitDoEscapeAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree) }, null);
				if (initMethod != null && initMethod.ReturnType != typeof(BehaveResult))
					initMethod = null;
				useShortInit = initMethod != null;
			}
			if (tickMethod == null)
			{
				tickMethod = type.GetMethod("TickDoEscapeAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree) }, null);
				if (tickMethod != null && tickMethod.ReturnType != typeof(BehaveResult))
					tickMethod = null;
				useShortTick = tickMethod != null;
			}
			if (resetMethod == null)
			{
				resetMethod = type.GetMethod("ResetDoEscapeAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree) }, null);
				if (resetMethod != null && resetMethod.ReturnType != typeof(void))
					resetMethod = null;
				useShortReset = resetMethod != null;
			}
			
			property = type.GetProperty("DoEscapeAction", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, typeof(BehaveResult), new Type[] { }, null);
			if (property != null)
			{
				if (tickMethod == null)
				{
					tickMethod = property.GetGetMethod();
					getProperty = true;
				}
				if (resetMethod == null)
				{
					resetMethod = property.GetSetMethod();
					setProperty = true;
				}
			}
			
			if (initMethod != null)
			{
				if (useShortInit)		SetInitForward(6, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, initMethod));
				else					SetInitForward(6, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, initMethod));
			}
			if (tickMethod != null)
			{
				if (getProperty)		SetTickForward(6, (TickForwardProperty)Delegate.CreateDelegate(typeof(TickForwardProperty), target, tickMethod));
				else if (useShortTick)	SetTickForward(6, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, tickMethod));
				else					SetTickForward(6, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, tickMethod));
			}
			if (resetMethod != null)
			{
				if (setProperty)		SetResetForward(6, (ResetForwardProperty)Delegate.CreateDelegate(typeof(ResetForwardProperty), target, resetMethod));
				else if (useShortReset)	SetResetForward(6, (ResetForwardShort)Delegate.CreateDelegate(typeof(ResetForwardShort), target, resetMethod));
				else					SetResetForward(6, (ResetForward)Delegate.CreateDelegate(typeof(ResetForward), target, resetMethod));
			}
			
			initMethod = null;
			tickMethod = null;
			resetMethod = null;
			useShortInit = false;
			useShortTick = false;
			useShortReset = false;
			getProperty = false;
			setProperty = false;
			
			// The decorator members use the Decorator suffix instead of Action and are registered
			// under id 10.
			initMethod = type.GetMethod("InitDeEscapeDecorator", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
			if (initMethod != null && initMethod.ReturnType != typeof(BehaveResult))
				initMethod = null;
			tickMethod = type.GetMethod("TickDeEscapeDecorator", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
			if (tickMethod != null && tickMethod.ReturnType != typeof(BehaveResult))
				tickMethod = null;
			resetMethod = type.GetMethod("ResetDeEscapeDecorator", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree), typeof(string), typeof(float), typeof(IAgent), typeof(object) }, null);
			if (resetMethod != null && resetMethod.ReturnType != typeof(void))
				resetMethod = null;
			if (initMethod == null)
			{
				initMethod = type.GetMethod("InitDeEscapeDecorator", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree) }, null);
				if (initMethod != null && initMethod.ReturnType != typeof(BehaveResult))
					initMethod = null;
				useShortInit = initMethod != null;
			}
			if (tickMethod == null)
			{
				tickMethod = type.GetMethod("TickDeEscapeDecorator", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree) }, null);
				if (tickMethod != null && tickMethod.ReturnType != typeof(BehaveResult))
					tickMethod = null;
				useShortTick = tickMethod != null;
			}
			if (resetMethod == null)
			{
				resetMethod = type.GetMethod("ResetDeEscapeDecorator", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, new Type[] { typeof(Tree) }, null);
				if (resetMethod != null && resetMethod.ReturnType != typeof(void))
					resetMethod = null;
				useShortReset = resetMethod != null;
			}
			
			property = type.GetProperty("DeEscapeDecorator", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public, null, typeof(BehaveResult), new Type[] { }, null);
			if (property != null)
			{
				if (tickMethod == null)
				{
					tickMethod = property.GetGetMethod();
					getProperty = true;
				}
				if (resetMethod == null)
				{
					resetMethod = property.GetSetMethod();
					setProperty = true;
				}
			}
			
			if (initMethod != null)
			{
				if (useShortInit)		SetInitForward(10, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, initMethod));
				else					SetInitForward(10, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, initMethod));
			}
			if (tickMethod != null)
			{
				if (getProperty)		SetTickForward(10, (TickForwardProperty)Delegate.CreateDelegate(typeof(TickForwardProperty), target, tickMethod));
				else if (useShortTick)	SetTickForward(10, (TickForwardShort)Delegate.CreateDelegate(typeof(TickForwardShort), target, tickMethod));
				else					SetTickForward(10, (TickForward)Delegate.CreateDelegate(typeof(TickForward), target, tickMethod));
			}
			if (resetMethod != null)
			{
				if (setProperty)		SetResetForward(10, (ResetForwardProperty)Delegate.CreateDelegate(typeof(ResetForwardProperty), target, resetMethod));
				else if (useShortReset)	SetResetForward(10, (ResetForwardShort)Delegate.CreateDelegate(typeof(ResetForwardShort), target, resetMethod));
				else					SetResetForward(10, (ResetForward)Delegate.CreateDelegate(typeof(ResetForward), target, resetMethod));
			}
		}
	}
	
	/// <summary>
	/// Clears every forward slot for all five ids, so TickAgent and ResetAgent fall back to the
	/// agent until forwards are set again.
	/// </summary>
	public override void ResetForwards()
	{
		AIFDoSkill =			null;
		AIFSDoSkill =			null;
		
		ATFDoSkill =			null;
		ATFSDoSkill =			null;
		ATFPDoSkill =			null;
		
		ARFDoSkill =			null;
		ARFSDoSkill =			null;
		ARFPDoSkill =			null;
		
		AIFDoAttack =			null;
		AIFSDoAttack =			null;
		
		ATFDoAttack =			null;
		ATFSDoAttack =			null;
		ATFPDoAttack =			null;
		
		ARFDoAttack =			null;
		ARFSDoAttack =			null;
		ARFPDoAttack =			null;
		
		AIFDoTracking =			null;
		AIFSDoTracking =			null;
		
		ATFDoTracking =			null;
		ATFSDoTracking =			null;
		ATFPDoTracking =			null;
		
		ARFDoTracking =			null;
		ARFSDoTracking =			null;
		ARFPDoTracking =			null;
		
		AIFDoEscape =			null;
		AIFSDoEscape =			null;
		
		ATFDoEscape =			null;
		ATFSDoEscape =			null;
		ATFPDoEscape =			null;
		
		ARFDoEscape =			null;
		ARFSDoEscape =			null;
		ARFPDoEscape =			null;
		
		DIFDeEscape =			null;
		DIFSDeEscape =			null;
		
		DTFDeEscape =			null;
		DTFSDeEscape =			null;
		DTFPDeEscape =			null;
		
		DRFDeEscape =			null;
		DRFSDeEscape =			null;
		DRFPDeEscape =			null;
	}
	
	/// <summary>
	/// idx0 is the current child of the root selector (0 to 3). Each initN is true when node N must
	/// run its init on the next tick. Each rstN is true when node N has run since its last reset.
	/// </summary>
	int idx0;
	/// <summary>
	/// Starting true makes each node's first TickAgent call run its init forward.
	/// </summary>
	bool init1 =	true;
	bool init2 =	true;
	bool init3 =	true;
	bool init4 =	true;
	bool init5 =	true;
	/// <summary>
	/// Reset guards: a ResetN call does nothing while rstN is false. A node that has not run since
	/// its last reset therefore sends no ResetAgent, and a node that already reset itself on
	/// finishing is not reset twice when its parent resets.
	/// </summary>
	bool rst0, rst1, rst2, rst3, rst4, rst5;
	
	/// <summary>
	/// Root selector. A Success from any child resets all children and ends the whole tree with
	/// Success. A Failure moves to the next child and returns Running. Failure from child 3 makes
	/// idx0 4, which resets the tree and returns Failure. For example, with each child failing at
	/// once, the tree returns Running, Running, Running and then Failure on the fourth tick.
	/// </summary>
	private BehaveResult Tick0(IAgent agent, Tree sender, object data)
	{
		// Marked first so that any Reset0 reached during this tick, whether from a child's Success
		// or from the final Failure, really clears idx0 and the children.
		rst0 =							true;
		// Each node reports its own index 0 to 5 to the debugger as it is entered. These indexes
		// differ from the agent ids 3, 4, 5, 6 and 10 used with TickAgent.
		SetActiveComponent(0);
		switch (idx0)
		{
			// Child 0 is the decorator node Tick5; children 1 to 3 are the skill, attack and
			// tracking nodes.
			case 0: switch (Tick5(agent, sender, data)) { case BehaveResult.Success: Reset0(agent, sender, data); return BehaveResult.Success; case BehaveResult.Failure: idx0++; if (idx0 >= 4) { Reset0(agent, sender, data); return BehaveResult.Failure; } else return BehaveResult.Running; } break;
			case 1: switch (Tick1(agent, sender, data)) { case BehaveResult.Success: Reset0(agent, sender, data); return BehaveResult.Success; case BehaveResult.Failure: idx0++; if (idx0 >= 4) { Reset0(agent, sender, data); return BehaveResult.Failure; } else return BehaveResult.Running; } break;
			case 2: switch (Tick2(agent, sender, data)) { case BehaveResult.Success: Reset0(agent, sender, data); return BehaveResult.Success; case BehaveResult.Failure: idx0++; if (idx0 >= 4) { Reset0(agent, sender, data); return BehaveResult.Failure; } else return BehaveResult.Running; } break;
			case 3: switch (Tick3(agent, sender, data)) { case BehaveResult.Success: Reset0(agent, sender, data); return BehaveResult.Success; case BehaveResult.Failure: idx0++; if (idx0 >= 4) { Reset0(agent, sender, data); return BehaveResult.Failure; } else return BehaveResult.Running; } break;
			default: Reset0(agent, sender, data); return BehaveResult.Success;
		}
		// Reached when the current child returns Running. idx0 is left unchanged, so the same
		// child is ticked again on the next call.
		return							BehaveResult.Running;
	}
	/// <summary>
	/// Puts the selector back to child 0 and resets each child in order: decorator, skill, attack,
	/// tracking. Each child reset is itself skipped if that child has not run.
	/// </summary>
	private void Reset0(IAgent agent, Tree sender, object data)
	{
		if (!rst0)						return;
		
		idx0 =							0;
		
		Reset5(agent, sender, data);
		Reset1(agent, sender, data);
		Reset2(agent, sender, data);
		Reset3(agent, sender, data);
		rst0 =							false;
	}
	
	/// <summary>
	/// Skill node. It ticks id 3 through the sender, so the forwards registered on the sender tree
	/// handle it. Success and Failure reset the node and are passed up, and Running is passed up
	/// unchanged.
	/// </summary>
	private BehaveResult Tick1(IAgent agent, Tree sender, object data)
	{
		rst1 =							true;
		SetActiveComponent(1);
		// init1 is true on the first tick after a reset or a finished run, and false while the
		// action keeps returning Running. For example, Running and then Success passes init true
		// and then init false.
		BehaveResult result =			sender.TickAgent(agent, 3, init1, sender, string.Empty, 0f, data);
		// When the sender is this tree, this also updates LastTicked.
		sender.LastTickedAction =		3;
		init1 =							result != BehaveResult.Running ? true : false;
		switch (result)
		{
			case BehaveResult.Failure:
				Reset1(agent, sender, data);
				return BehaveResult.Failure;
			case BehaveResult.Success:
				Reset1(agent, sender, data);
				return BehaveResult.Success;
		}
		return							BehaveResult.Running;
	}
	/// <summary>
	/// Returns the node to its starting state. The next tick runs init again, and the sender's
	/// ResetAgent for id 3 is called once.
	/// </summary>
	private void Reset1(IAgent agent, Tree sender, object data)
	{
		if (!rst1)						return;
		
		init1 =							true;
		sender.ResetAgent(agent, 3, sender, string.Empty, 0f, data);
		rst1 =							false;
	}
	
	/// <summary>
	/// Attack node, following the same pattern as the skill node with id 4.
	/// </summary>
	private BehaveResult Tick2(IAgent agent, Tree sender, object data)
	{
		rst2 =							true;
		SetActiveComponent(2);
		BehaveResult result =			sender.TickAgent(agent, 4, init2, sender, string.Empty, 0f, data);
		sender.LastTickedAction =		4;
		init2 =							result != BehaveResult.Running ? true : false;
		switch (result)
		{
			case BehaveResult.Failure:
				Reset2(agent, sender, data);
				return BehaveResult.Failure;
			case BehaveResult.Success:
				Reset2(agent, sender, data);
				return BehaveResult.Success;
		}
		return							BehaveResult.Running;
	}
	private void Reset2(IAgent agent, Tree sender, object data)
	{
		if (!rst2)						return;
		
		init2 =							true;
		sender.ResetAgent(agent, 4, sender, string.Empty, 0f, data);
		rst2 =							false;
	}
	
	/// <summary>
	/// Tracking node, id 5, the last child of the selector. Its Failure makes the whole tree fail.
	/// </summary>
	private BehaveResult Tick3(IAgent agent, Tree sender, object data)
	{
		rst3 =							true;
		SetActiveComponent(3);
		BehaveResult result =			sender.TickAgent(agent, 5, init3, sender, string.Empty, 0f, data);
		sender.LastTickedAction =		5;
		init3 =							result != BehaveResult.Running ? true : false;
		switch (result)
		{
			case BehaveResult.Failure:
				Reset3(agent, sender, data);
				return BehaveResult.Failure;
			case BehaveResult.Success:
				Reset3(agent, sender, data);
				return BehaveResult.Success;
		}
		return							BehaveResult.Running;
	}
	private void Reset3(IAgent agent, Tree sender, object data)
	{
		if (!rst3)						return;
		
		init3 =							true;
		sender.ResetAgent(agent, 5, sender, string.Empty, 0f, data);
		rst3 =							false;
	}
	
	/// <summary>
	/// The escape action. Only Tick5 ticks it, and only while the decorator does not return
	/// Failure.
	/// </summary>
	private BehaveResult Tick4(IAgent agent, Tree sender, object data)
	{
		rst4 =							true;
		SetActiveComponent(4);
		// init4 stays false between ticks while escape keeps returning Running, including ticks
		// where the decorator itself is Running.
		BehaveResult result =			sender.TickAgent(agent, 6, init4, sender, string.Empty, 0f, data);
		sender.LastTickedAction =		6;
		init4 =							result != BehaveResult.Running ? true : false;
		switch (result)
		{
			case BehaveResult.Failure:
				Reset4(agent, sender, data);
				return BehaveResult.Failure;
			case BehaveResult.Success:
				Reset4(agent, sender, data);
				return BehaveResult.Success;
		}
		return							BehaveResult.Running;
	}
	/// <summary>
	/// Called by Tick4 when escape finishes, by the decorator's Running branch, and by Reset5.
	/// </summary>
	private void Reset4(IAgent agent, Tree sender, object data)
	{
		if (!rst4)						return;
		
		init4 =							true;
		sender.ResetAgent(agent, 6, sender, string.Empty, 0f, data);
		rst4 =							false;
	}
	
	/// <summary>
	/// The escape decorator, child 0 of the root. A decorator Failure is turned into Success, which
	/// ends the root selector without escaping. A decorator Success runs escape and passes escape's
	/// result up. A decorator Running also runs escape, but always reports Running; if escape finishes, it
	/// is reset so it can start again on the next tick.
	/// </summary>
	private BehaveResult Tick5(IAgent agent, Tree sender, object data)
	{
		rst5 =							true;
		SetActiveComponent(5);
		// init5 becomes false only on the Running returns below and true again through Reset5. A
		// decorator that keeps returning Running is therefore not re-initialised when escape
		// starts over.
		BehaveResult result =			sender.TickAgent(agent, 10, init5, sender, string.Empty, 0f, data);
		sender.LastTickedDecorator =	10;
		switch (result)
		{
			case BehaveResult.Success:
				// Example: the decorator and escape both return Success. Tick4 resets escape and
				// clears rst4, then Reset5 resets the decorator and calls Reset4, which returns at
				// once, so escape's ResetAgent runs only once.
				switch (Tick4(agent, sender, data))
				{
					case BehaveResult.Failure:
						Reset5(agent, sender, data);
						return BehaveResult.Failure;
					case BehaveResult.Success:
						Reset5(agent, sender, data);
						return BehaveResult.Success;
					default:
						init5 =			false;
						return			BehaveResult.Running;
				}
			case BehaveResult.Failure:
				Reset5(agent, sender, data);
				return BehaveResult.Success;
			// Decorator Running: escape is still ticked, and nothing here resets the decorator.
			// The next tick passes init false to the decorator, and Tick0 keeps idx0 at 0.
			default:
				switch (Tick4(agent, sender, data))
				{
					case BehaveResult.Failure:
					case BehaveResult.Success:
						Reset4(agent, sender, data);
						break;
				}
				init5 =					false;
				return					BehaveResult.Running;
		}
	}
	/// <summary>
	/// Resets the decorator through the sender's ResetAgent for id 10 before the escape action it
	/// guards. It is reached from Tick5's finishing paths and from Reset0.
	/// </summary>
	private void Reset5(IAgent agent, Tree sender, object data)
	{
		if (!rst5)						return;
		
		init5 =							true;
		sender.ResetAgent(agent, 10, sender, string.Empty, 0f, data);
		Reset4(agent, sender, data);
		rst5 =							false;
	}
	#endregion Generated
}
