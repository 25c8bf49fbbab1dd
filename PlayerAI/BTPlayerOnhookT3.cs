/*
 * Runs a four-step sequence in a fixed order: action 6 (ExecuteStep), then 3 (CheckInAttack), then
 * 4 (CloseEnemy), then 15 (Skill). Tick stores the agent and data, then Tick0 picks the step from
 * idx0 and calls one of Tick1..Tick4. Each of those asks sender.TickAgent to run its action.
 * TickAgent calls the delegate registered for that action id, or falls back to the agent's own
 * Tick. Reset0 and Reset1..Reset4 undo only the steps that ran since the last reset, using the rst
 * flags. A reset requested in the middle of a tick is deferred until the tick has finished.
 */
using System;
using Behave.Runtime;

public class BTPlayerOnhookT3: Behave.Runtime.Tree {
	private float activeFloatParameter;
	private IAgent activeAgent;
	private System.Object activeData;
	private Tree activeReferenceTree;
	private float lastTickTime;
	private int lastTicked;
	/// <summary>
	/// -1 means no component; SetActiveComponent overwrites it each time a step runs.
	/// </summary>
	private int activeComponent=-1;
	/// <summary>
	/// Holds the action id only while TickAgent or ResetAgent is running, and is put back to -1
	/// afterwards.
	/// </summary>
	private int activeID=-1;
	private string activeStringParameter=string.Empty;
	private BLPlayerOnhook.ContextType activeContext=BLPlayerOnhook.ContextType.Unknown;
	private BLPlayerOnhook.ActionType lastTickedAction=BLPlayerOnhook.ActionType.Unknown;
	private BLPlayerOnhook.DecoratorType lastTickedDecorator=BLPlayerOnhook.DecoratorType.Unknown;
	/// <summary>
	/// Stays true for the whole of Tick, so a Reset that arrives during a tick is turned into
	/// resetRequest instead of running in the middle of it.
	/// </summary>
	private bool tickActive=false;
	private bool resetRequest=false;
	private bool init=false;
	/// <summary>
	/// One flag per step, passed as the init argument to TickAgent; true means the next call starts
	/// the action fresh rather than continuing it.
	/// </summary>
	private bool init1=true;
	private bool init2=true;
	private bool init3=true;
	private bool init4=true;
	/// <summary>
	/// Per-action delegates, set by the SetInitForward, SetTickForward and SetResetForward methods.
	/// AIF runs once when an action starts, ATF runs on each tick, and ARF runs on reset; a null
	/// entry falls back to the agent.
	/// </summary>
	private Behave.Runtime.TickForward AIFDoSkill=null;
	private Behave.Runtime.TickForward ATFDoSkill=null;
	private Behave.Runtime.ResetForward ARFDoSkill=null;
	private Behave.Runtime.TickForward AIFDoExecuteStep=null;
	private Behave.Runtime.TickForward ATFDoExecuteStep=null;
	private Behave.Runtime.ResetForward ARFDoExecuteStep=null;
	private Behave.Runtime.TickForward AIFDoCheckInAttack=null;
	private Behave.Runtime.TickForward ATFDoCheckInAttack=null;
	private Behave.Runtime.ResetForward ARFDoCheckInAttack=null;
	private Behave.Runtime.TickForward AIFDoCloseEnemy=null;
	private Behave.Runtime.TickForward ATFDoCloseEnemy=null;
	private Behave.Runtime.ResetForward ARFDoCloseEnemy=null;
	/// <summary>
	/// Index of the current step in the sequence, from 0 to 3; a value of 4 or more means the
	/// sequence is finished.
	/// </summary>
	private int idx0=0;
	/// <summary>
	/// Each rst flag marks a component that has been ticked since its last reset, so the reset
	/// methods skip parts that never ran.
	/// </summary>
	private bool rst0=false;
	private bool rst1=false;
	private bool rst2=false;
	private bool rst3=false;
	private bool rst4=false;

	/// <summary>
	/// Core.Init runs before Init(agent). With reflectAgent set, the agent's methods are also bound
	/// to the action ids through ReflectForwards.
	/// </summary>
	internal BTPlayerOnhookT3(IAgent agent, bool reflectAgent) {
		Behave.Runtime.Core.Init();
		this.Init(agent);
		if(reflectAgent) {
			this.ReflectForwards(agent);
		}
	}
	
	internal BTPlayerOnhookT3(IAgent agent) : this(agent, true) {
	}
	
	/// <summary>
	/// Builds the tree without an agent or any delegate bindings; only Core.Init is run.
	/// </summary>
	internal BTPlayerOnhookT3() {
		Behave.Runtime.Core.Init();
	}
	
	public override System.Type LibraryActions { get { return typeof(BLPlayerOnhook.ActionType); } }
	
	public override bool TickActive { get { return this.tickActive; } }

	public override int ActiveContext { get { return (int)this.activeContext; } set { this.activeContext = (BLPlayerOnhook.ContextType)value; } }
	
	public override float Frequency { get { return 25; } }
	
	public override int ActiveID { get { return this.activeID; } }
	
	public override string ActiveStringParameter { get { return this.activeStringParameter; } }
	
	public override float ActiveFloatParameter { get { return this.activeFloatParameter; } }
	
	public override IAgent ActiveAgent { get { return this.activeAgent; } }
	
	public override System.Object ActiveData { get {return this.activeData; } }
	
	public override int LastTicked { get { return this.lastTicked; } }

	/// <summary>
	/// Setting this also copies the numeric id into lastTicked, so LastTicked reports whichever
	/// action or decorator was set most recently.
	/// </summary>
	public override int LastTickedAction { get { return (int)this.lastTickedAction; } set { this.lastTickedAction = (BLPlayerOnhook.ActionType)value; this.lastTicked = (int)this.lastTickedAction; } }

	public override int LastTickedDecorator { get { return (int)this.lastTickedDecorator; } set { this.lastTickedDecorator = (BLPlayerOnhook.DecoratorType)value; this.lastTicked = (int)this.lastTickedDecorator; } }
	
	public override float LastTickTime { get { return this.lastTickTime; } }
	
	public override string Name { get { return "TaskEnemyCollect/Start"; } }
	
	public override string ToString() { return this.Name; }
	
	public override int ActiveComponent { get { return this.activeComponent; } }
	
	public override bool TickInit { get { return this.init; } }

	public override Behave.Runtime.Tree ActiveReferenceTree { get { return this.activeReferenceTree; } }
	
	public override int DataSize { get { return 56; } }
	
	public override bool DebugAvailable { get { return false; } }
	
	public override System.Byte[] AssetData { get { return null; } }
	
	public override bool Plugged { get { return true; } set { } }
	
	/// <summary>
	/// Clears activeReferenceTree every time, because none of this tree's components is a reference
	/// to another tree.
	/// </summary>
	private void SetActiveComponent(int id) {
		this.activeComponent=id;
		this.activeReferenceTree=null;
	}
	
	public override BehaveResult Tick(IAgent agent, Tree sender, System.Object data) {
		this.tickActive=true;
		this.activeAgent=agent;
		this.activeData=data;
		this.lastTickTime=Behave.Runtime.Resources.Time;
		// activeAgent and activeData are set only while Tick0 runs, and are cleared again before
		// any deferred reset.
		BehaveResult res=this.Tick0(sender);
		this.activeData=null;
		this.activeAgent=null;
		this.tickActive=false;
		// Runs a reset that was requested during the tick, now that tickActive is false.
		if(this.resetRequest) {
			this.Reset(agent, sender, data);
		}
		return res;
	}
	
	public override void Reset(IAgent agent, Tree sender, System.Object data) {
		// A reset requested during a tick only sets a flag; Tick carries it out after Tick0
		// returns.
		if(this.tickActive) {
			this.resetRequest=true;
			return;
		}
		this.resetRequest=false;
		this.activeAgent=agent;
		this.activeData=data;
		this.Reset0(sender);
		this.activeData=null;
		this.activeAgent=null;
		this.lastTickedAction=BLPlayerOnhook.ActionType.Unknown;
		this.lastTickedDecorator=BLPlayerOnhook.DecoratorType.Unknown;
		this.activeContext=BLPlayerOnhook.ContextType.Unknown;
	}
	
	/// <summary>
	/// Dispatches on the action id. During a tick, sender is this tree, so the step methods reach
	/// here through sender.TickAgent.
	/// </summary>
	public override BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter) {
		BehaveResult result=BehaveResult.Success;
		this.activeID=id;
		this.init=init;
		this.activeStringParameter=stringParameter;
		this.activeFloatParameter=floatParameter;
		int cnvIDX=id;
		switch(cnvIDX) {
			case 15:{
				// The init delegate runs only on the first call; if it returns Failure, the tick
				// delegate is skipped. If there is no tick delegate, sender.ActiveAgent.Tick
				// handles the action.
				if(init && this.AIFDoSkill!=null && this.AIFDoSkill(sender)==BehaveResult.Failure) {
					result=BehaveResult.Failure;
				} else if(this.ATFDoSkill!=null) {
					result=this.ATFDoSkill(sender);
				} else {
					result=sender.ActiveAgent.Tick(sender);
				}
				break;
			}
			case 6:{
				if(init && this.AIFDoExecuteStep!=null && this.AIFDoExecuteStep(sender)==BehaveResult.Failure) {
					result=BehaveResult.Failure;
				} else if(this.ATFDoExecuteStep!=null) {
					result=this.ATFDoExecuteStep(sender);
				} else {
					result=sender.ActiveAgent.Tick(sender);
				}
				break;
			}
			case 3:{
				if(init && this.AIFDoCheckInAttack!=null && this.AIFDoCheckInAttack(sender)==BehaveResult.Failure) {
					result=BehaveResult.Failure;
				} else if(this.ATFDoCheckInAttack!=null) {
					result=this.ATFDoCheckInAttack(sender);
				} else {
					result=sender.ActiveAgent.Tick(sender);
				}
				break;
			}
			case 4:{
				if(init && this.AIFDoCloseEnemy!=null && this.AIFDoCloseEnemy(sender)==BehaveResult.Failure) {
					result=BehaveResult.Failure;
				} else if(this.ATFDoCloseEnemy!=null) {
					result=this.ATFDoCloseEnemy(sender);
				} else {
					result=sender.ActiveAgent.Tick(sender);
				}
				break;
			}
			// Any id other than 15, 6, 3 or 4 is logged and fails.
			default: {
				Behave.Runtime.Resources.LogError("Tree evaluation error: Invalid ID: "+id);
				result=BehaveResult.Failure;
				break;
			}
		}
		// Clears the per-call state so it holds only during a single dispatch.
		this.activeID=-1;
		this.activeStringParameter=string.Empty;
		this.activeFloatParameter=0;
		return result;
	}
	
	/// <summary>
	/// If a reset delegate is registered for the id, it is called and the method returns early. In
	/// every other case, unknown ids included, sender.ActiveAgent.Reset is called instead.
	/// </summary>
	public override void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter) {
		this.activeID=id;
		this.activeStringParameter=stringParameter;
		this.activeFloatParameter=floatParameter;
		int cnvIDX=id;
		switch(cnvIDX) {
			case 15:{
				if(this.ARFDoSkill!=null) {
					this.ARFDoSkill(sender);
					this.activeID=-1;
					return;
				}
				break;
			}
			case 6:{
				if(this.ARFDoExecuteStep!=null) {
					this.ARFDoExecuteStep(sender);
					this.activeID=-1;
					return;
				}
				break;
			}
			case 3:{
				if(this.ARFDoCheckInAttack!=null) {
					this.ARFDoCheckInAttack(sender);
					this.activeID=-1;
					return;
				}
				break;
			}
			case 4:{
				if(this.ARFDoCloseEnemy!=null) {
					this.ARFDoCloseEnemy(sender);
					this.activeID=-1;
					return;
				}
				break;
			}
		}
		sender.ActiveAgent.Reset(sender);
		this.activeID=-1;
		this.activeStringParameter=string.Empty;
		this.activeFloatParameter=0;
	}

	/// <summary>
	/// Returns false for an id this tree does not use, and leaves every field unchanged in that
	/// case.
	/// </summary>
	public override bool SetInitForward(int id, Behave.Runtime.TickForward init) {
		switch(id) {
			case 15: { this.AIFDoSkill=init; break; }
			case 6: { this.AIFDoExecuteStep=init; break; }
			case 3: { this.AIFDoCheckInAttack=init; break; }
			case 4: { this.AIFDoCloseEnemy=init; break; }
			default: return false;
		}
		return true;
	}
	
	public override bool SetTickForward(int id, Behave.Runtime.TickForward tick) {
		switch(id) {
			case 15: { this.ATFDoSkill=tick; break; }
			case 6: { this.ATFDoExecuteStep=tick; break; }
			case 3: { this.ATFDoCheckInAttack=tick; break; }
			case 4: { this.ATFDoCloseEnemy=tick; break; }
			default: return false;
		}
		return true;
	}
	
	public override bool SetResetForward(int id, Behave.Runtime.ResetForward reset) {
		switch(id) {
			case 15: { this.ARFDoSkill=reset; break; }
			case 6: { this.ARFDoExecuteStep=reset; break; }
			case 3: { this.ARFDoCheckInAttack=reset; break; }
			case 4: { this.ARFDoCloseEnemy=reset; break; }
			default: return false;
		}
		return true;
	}
	
	/// <summary>
	/// Passes each of the four action ids, with a method name, to the base ReflectForwards
	/// overload; nothing is done when target is null.
	/// </summary>
	public override void ReflectForwards(System.Object target) {
		if(target!=null) {
			this.ReflectForwards(target, 15, "DoSkillAction");
			this.ReflectForwards(target, 6, "DoExecuteStepAction");
			this.ReflectForwards(target, 3, "DoCheckInAttackAction");
			this.ReflectForwards(target, 4, "DoCloseEnemyAction");
		}
	}
	
	/// <summary>
	/// Hands each of the twelve delegate fields by reference, together with target, to
	/// Resources.ClearDelegate.
	/// </summary>
	public override void ResetForwards(System.Object target) {
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFDoSkill, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFDoSkill, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFDoSkill, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFDoExecuteStep, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFDoExecuteStep, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFDoExecuteStep, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFDoCheckInAttack, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFDoCheckInAttack, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFDoCheckInAttack, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.AIFDoCloseEnemy, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.TickForward>(ref this.ATFDoCloseEnemy, target);
		Behave.Runtime.Resources.ClearDelegate<Behave.Runtime.ResetForward>(ref this.ARFDoCloseEnemy, target);
	}
	
	/// <summary>
	/// Runs at most one step per call. For example, when every action succeeds at once, the first
	/// four calls move idx0 from 0 to 1, 2, 3 and 4. The first three calls return Running, and the
	/// fourth returns Success and resets the sequence.
	/// </summary>
	BehaveResult Tick0(Tree sender) {
		this.rst0=true;
		this.SetActiveComponent(0);
		BehaveResult tickResult;
		switch(this.idx0) {
			case 0: { tickResult=this.Tick1(sender); break; }
			case 1: { tickResult=this.Tick2(sender); break; }
			case 2: { tickResult=this.Tick3(sender); break; }
			case 3: { tickResult=this.Tick4(sender); break; }
			// Reached only when idx0 is out of range; the sequence resets and counts as having
			// succeeded.
			default: {
				this.Reset0(sender);
				return BehaveResult.Success;
			}
		}
		switch(tickResult) {
			case BehaveResult.Success: {
				this.idx0++;
				// After the last step, idx0 becomes 4. Reset0 then sets it back to 0, so the next
				// Tick starts again at ExecuteStep.
				if(this.idx0>=4) {
					this.Reset0(sender);
					return BehaveResult.Success;
				}
				return BehaveResult.Running;
			}
			// When any step fails, the whole sequence fails and every step that ran is reset, so
			// the next tick starts again from ExecuteStep.
			case BehaveResult.Failure: {
				this.Reset0(sender);
				return BehaveResult.Failure;
			}
		}
		// Reached when the step returned Running; idx0 is not changed, so the same step runs again
		// on the next tick.
		return BehaveResult.Running;
	}
	
	/// <summary>
	/// Does nothing unless Tick0 has run since the last reset. Otherwise it puts idx0 back to 0 and
	/// resets the four steps, each of which is skipped unless it ran.
	/// </summary>
	void Reset0(Tree sender) {
		if(!this.rst0) {
			return;
		}
		this.idx0=0;
		this.Reset1(sender);
		this.Reset2(sender);
		this.Reset3(sender);
		this.Reset4(sender);
		this.rst0=false;
	}
	
	BehaveResult Tick1(Tree sender) {
		this.rst1=true;
		this.SetActiveComponent(1);
		// The init1 value passed here is true on the first call and false while the action is
		// still Running.
		BehaveResult tickAgentRes=sender.TickAgent(6 /*ExecuteStep*/, this.init1, sender, string.Empty, 0);
		sender.LastTickedAction=6 /*ExecuteStep*/;
		// The flag goes back to true once the action finishes, so the next run starts it fresh.
		this.init1=(tickAgentRes!=BehaveResult.Running);
		if(tickAgentRes==BehaveResult.Success) {
			this.Reset1(sender);
			return BehaveResult.Success;
		} else if(tickAgentRes==BehaveResult.Failure) {
			this.Reset1(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}
	
	/// <summary>
	/// Sets init1 back to true and has the sender reset action 6; this is skipped if the step has
	/// not been ticked since its last reset.
	/// </summary>
	void Reset1(Tree sender) {
		if(!this.rst1) {
			return;
		}
		this.init1=true;
		sender.ResetAgent(6/*ExecuteStep*/, sender, string.Empty, 0);
		this.rst1=false;
	}
	
	/// <summary>
	/// Works like Tick1, but for action 3 (CheckInAttack) with flags init2 and rst2.
	/// </summary>
	BehaveResult Tick2(Tree sender) {
		this.rst2=true;
		this.SetActiveComponent(2/*Check in attack*/);
		BehaveResult tickAgentRes=sender.TickAgent(3 /*CheckInAttack*/, this.init2, sender, string.Empty, 0);
		sender.LastTickedAction=3 /*CheckInAttack*/;
		this.init2=(tickAgentRes!=BehaveResult.Running);
		if(tickAgentRes==BehaveResult.Success) {
			this.Reset2(sender);
			return BehaveResult.Success;
		} else if(tickAgentRes==BehaveResult.Failure) {
			this.Reset2(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}
	
	void Reset2(Tree sender) {
		if(!this.rst2) {
			return;
		}
		this.init2=true;
		sender.ResetAgent(3/*CheckInAttack*/, sender, string.Empty, 0);
		this.rst2=false;
	}
	
	/// <summary>
	/// Works like Tick1, but for action 4 (CloseEnemy) with flags init3 and rst3.
	/// </summary>
	BehaveResult Tick3(Tree sender) {
		this.rst3=true;
		this.SetActiveComponent(3/*Check close enemy*/);
		BehaveResult tickAgentRes=sender.TickAgent(4 /*CloseEnemy*/, this.init3, sender, string.Empty, 0);
		sender.LastTickedAction=4 /*CloseEnemy*/;
		this.init3=(tickAgentRes!=BehaveResult.Running);
		if(tickAgentRes==BehaveResult.Success) {
			this.Reset3(sender);
			return BehaveResult.Success;
		} else if(tickAgentRes==BehaveResult.Failure) {
			this.Reset3(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}
	
	void Reset3(Tree sender) {
		if(!this.rst3) {
			return;
		}
		this.init3=true;
		sender.ResetAgent(4/*CloseEnemy*/, sender, string.Empty, 0);
		this.rst3=false;
	}
	
	/// <summary>
	/// The last step, for action 15 (Skill). Its Success is what lets Tick0 report Success for the
	/// whole sequence.
	/// </summary>
	BehaveResult Tick4(Tree sender) {
		this.rst4=true;
		this.SetActiveComponent(4);
		BehaveResult tickAgentRes=sender.TickAgent(15 /*Skill*/, this.init4, sender, string.Empty, 0);
		sender.LastTickedAction=15 /*Skill*/;
		this.init4=(tickAgentRes!=BehaveResult.Running);
		if(tickAgentRes==BehaveResult.Success) {
			this.Reset4(sender);
			return BehaveResult.Success;
		} else if(tickAgentRes==BehaveResult.Failure) {
			this.Reset4(sender);
			return BehaveResult.Failure;
		}
		return BehaveResult.Running;
	}
	
	/// <summary>
	/// Resets action 15 through the sender, but only when Tick4 has run since the last reset.
	/// </summary>
	void Reset4(Tree sender) {
		if(!this.rst4) {
			return;
		}
		this.init4=true;
		sender.ResetAgent(15/*Skill*/, sender, string.Empty, 0);
		this.rst4=false;
	}
}
