/*
 * Runs a player behaviour tree: each Tick asks the agent for its top priority, picks one of three
 * branches and keeps ticking that branch while it reports Running. Branch 1 runs the action bound
 * to id 9, branch 2 runs the action at id 13 under the decorator at id 22, and branch 4 ticks a
 * nested BTPlayerOnhookT0 tree. Leaves ask the sender tree's TickAgent and ResetAgent to run an
 * id; this class's own versions call the delegates bound to that id, or fall back to the agent's
 * Tick and Reset. Per-node init and rst flags carry state between ticks, and a Reset that arrives
 * during a Tick is put off until the Tick ends.
 */
using System;
using Behave.Runtime;
using Behave.Runtime.Tasks;

public class BTPlayerOnhookT1 : Behave.Runtime.Tree {

private float activeFloatParameter;

private Behave.Runtime.IAgent activeAgent;

private object activeData;

private Behave.Runtime.Tree activeReferenceTree;

private float lastTickTime;

private int lastTicked;

private bool tickActive;

private bool resetRequest;

private bool init;

/// <summary>
/// Each of the nine ids has three forwards. The AIF or DIF one runs only when TickAgent gets init
/// true, the ATF or DTF one on a tick, and the ARF or DRF one on reset. A null forward makes
/// TickAgent or ResetAgent fall back to the agent.
/// </summary>
private Behave.Runtime.TickForward AIFDoPickItem;

private Behave.Runtime.TickForward ATFDoPickItem;

private Behave.Runtime.ResetForward ARFDoPickItem;

private Behave.Runtime.TickForward AIFDoFindTarget;

private Behave.Runtime.TickForward ATFDoFindTarget;

private Behave.Runtime.ResetForward ARFDoFindTarget;

private Behave.Runtime.TickForward AIFDoSelfHealing;

private Behave.Runtime.TickForward ATFDoSelfHealing;

private Behave.Runtime.ResetForward ARFDoSelfHealing;

private Behave.Runtime.TickForward AIFDoSkill;

private Behave.Runtime.TickForward ATFDoSkill;

private Behave.Runtime.ResetForward ARFDoSkill;

private Behave.Runtime.TickForward AIFDoAttack;

private Behave.Runtime.TickForward ATFDoAttack;

private Behave.Runtime.ResetForward ARFDoAttack;

private Behave.Runtime.TickForward AIFDoCometoEnemy;

private Behave.Runtime.TickForward ATFDoCometoEnemy;

private Behave.Runtime.ResetForward ARFDoCometoEnemy;

private Behave.Runtime.TickForward AIFDoGameOver;

private Behave.Runtime.TickForward ATFDoGameOver;

private Behave.Runtime.ResetForward ARFDoGameOver;

private Behave.Runtime.TickForward AIFDoSceneOver;

private Behave.Runtime.TickForward ATFDoSceneOver;

private Behave.Runtime.ResetForward ARFDoSceneOver;

private Behave.Runtime.TickForward DIFSceneOverChecking;

private Behave.Runtime.TickForward DTFSceneOverChecking;

private Behave.Runtime.ResetForward DRFSceneOverChecking;

/// <summary>
/// Holds the branch chosen by Tick0: 1, 2 or 4, and 0 after Reset0. It is kept between ticks so
/// that a Running branch is resumed rather than chosen again.
/// </summary>
private int idx0;

/// <summary>
/// Each rstN is set when node N is ticked and cleared by ResetN, so ResetN does nothing for a node
/// that has not been ticked since its last reset.
/// </summary>
private bool rst0;

private bool rst1;

private bool rst2;

private bool rst3;

private bool rst4;

/// <summary>
/// Sets every field before base.Init, then, when reflectAgent is true, binds forwards on the agent
/// by method name through ReflectForwards.
/// </summary>
internal BTPlayerOnhookT1(Behave.Runtime.IAgent agent, bool reflectAgent)
{
this.activeComponent = -1;
this.activeID = -1;
this.activeStringParameter = string.Empty;
this.activeContext = BLPlayerOnhook.ContextType.Unknown;
this.lastTickedAction = BLPlayerOnhook.ActionType.Unknown;
this.lastTickedDecorator = BLPlayerOnhook.DecoratorType.Unknown;
// Each initN is true when node N's next tick should count as a fresh start. A node sets it back to
// true when it finishes or is reset.
this.init0 = true;
this.init1 = true;
this.init2 = true;
this.init3 = true;
// The nested tree that branch 4 runs; SetActiveComponent exposes it as ActiveReferenceTree while
// component 4 is active.
this.ref4 = new BTPlayerOnhookT0();
Behave.Runtime.Core.Init();
base.Init(agent);
if (reflectAgent)
{
this.ReflectForwards(agent);
}
}

internal BTPlayerOnhookT1(Behave.Runtime.IAgent agent) : 
this(agent, true)
{
}

private int activeComponent = -1;

private int activeID = -1;

private string activeStringParameter = string.Empty;

private BLPlayerOnhook.ContextType activeContext = BLPlayerOnhook.ContextType.Unknown;

private BLPlayerOnhook.ActionType lastTickedAction = BLPlayerOnhook.ActionType.Unknown;

private BLPlayerOnhook.DecoratorType lastTickedDecorator = BLPlayerOnhook.DecoratorType.Unknown;

private bool init0 = true;

private bool init1 = true;

private bool init2 = true;

private bool init3 = true;

private BTPlayerOnhookT0 ref4 = new BTPlayerOnhookT0();

/// <summary>
/// Only initialises the runtime core; unlike the agent constructors it does not call base.Init or
/// bind any forwards.
/// </summary>
internal BTPlayerOnhookT1()
{
Behave.Runtime.Core.Init();
}

public override Type LibraryActions {
    get {
        return typeof(BLPlayerOnhook.ActionType);
    }
}

/// <summary>
/// True only between the start and the end of Tick; Reset reads the matching field to decide
/// whether to defer.
/// </summary>
public override bool TickActive {
    get {
        return this.tickActive;
    }
}

public override int ActiveContext {
    get {
        return ((int)(activeContext));
    }
    set {
        activeContext = ((BLPlayerOnhook.ContextType)(value));
    }
}

public override float Frequency {
    get {
        return 25F;
    }
}

public override int ActiveID {
    get {
        return activeID;
    }
}

public override string ActiveStringParameter {
    get {
        return activeStringParameter;
    }
}

public override float ActiveFloatParameter {
    get {
        return activeFloatParameter;
    }
}

public override Behave.Runtime.IAgent ActiveAgent {
    get {
        return activeAgent;
    }
}

public override object ActiveData {
    get {
        return activeData;
    }
}

public override int LastTicked {
    get {
        return lastTicked;
    }
}

/// <summary>
/// Both this setter and LastTickedDecorator write lastTicked, so LastTicked holds whichever of the
/// two was set last.
/// </summary>
public override int LastTickedAction {
    get {
        return ((int)(lastTickedAction));
    }
    set {
        lastTickedAction = ((BLPlayerOnhook.ActionType)(value));
        lastTicked = ((int)(lastTickedAction));
    }
}

public override int LastTickedDecorator {
    get {
        return ((int)(lastTickedDecorator));
    }
    set {
        lastTickedDecorator = ((BLPlayerOnhook.DecoratorType)(value));
        lastTicked = ((int)(lastTickedDecorator));
    }
}

public override float LastTickTime {
    get {
        return lastTickTime;
    }
}

public override string Name {
    get {
        return "HookBaseCollect/Normal";
    }
}

public override string ToString()
{
return this.Name;
}

public override int ActiveComponent {
    get {
        return activeComponent;
    }
}

public override bool TickInit {
    get {
        return init;
    }
}

public override Behave.Runtime.Tree ActiveReferenceTree {
    get {
        return activeReferenceTree;
    }
}

public override int DataSize {
    get {
        return 146;
    }
}

public override bool DebugAvailable {
    get {
        return false;
    }
}

public override byte[] AssetData {
    get {
        return null;
    }
}

public override bool Plugged {
    get {
        return true;
    }
    set {
    }
}

/// <summary>
/// Records the node being ticked; only component 4 has a reference tree, and every other id clears
/// it to null.
/// </summary>
private void SetActiveComponent(int id)
{
activeComponent = id;
switch (id)
{
case 4:
activeReferenceTree = ref4;
return;
default:
activeReferenceTree = null;
return;
}
}

/// <summary>
/// Agent and data are held only for the length of the tick and cleared afterwards, so the
/// ActiveAgent and ActiveData properties are null outside a tick.
/// </summary>
public override Behave.Runtime.BehaveResult Tick(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
{
tickActive = true;
activeAgent = agent;
activeData = data;
lastTickTime = Behave.Runtime.Resources.Time;
Behave.Runtime.BehaveResult result = Tick0(sender);
activeData = null;
activeAgent = null;
tickActive = false;
// A Reset called from inside the tick only set resetRequest; it runs here, after tickActive is
// false, so the tree state is not torn down while nodes are still running.
if (resetRequest)
{
Reset(agent, sender, data);
}
return result;
}

/// <summary>
/// Calls made during a tick are deferred through resetRequest. Otherwise this runs Reset0 with the
/// agent and data in place, then clears the last-ticked and context markers back to Unknown.
/// </summary>
public override void Reset(Behave.Runtime.IAgent agent, Behave.Runtime.Tree sender, object data)
{
if (tickActive)
{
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
/// Runs a leaf by id and stores init, so TickInit shows it to the bound code. The same pattern
/// holds for every id: the init forward runs first when init is true, and if it returns Running the
/// tick forward is skipped this time.
/// </summary>
public override Behave.Runtime.BehaveResult TickAgent(int id, bool init, Behave.Runtime.Tree sender, string stringParameter, float floatParameter)
{
Behave.Runtime.BehaveResult result = Behave.Runtime.BehaveResult.Success;
activeID = id;
this.init = init;
activeStringParameter = stringParameter;
activeFloatParameter = floatParameter;
switch (id)
{
case 12:
// For example, with id 12 and init true, an AIFDoPickItem that returns Running makes the result
// Running; if it returns Success, ATFDoPickItem runs in the same call.
if (init && (AIFDoPickItem != null) && (AIFDoPickItem(sender) == Behave.Runtime.BehaveResult.Running))
{
result = Behave.Runtime.BehaveResult.Running;
}
else if (ATFDoPickItem != null)
{
result = ATFDoPickItem(sender);
}
else
{
// With no tick forward bound, the sender's agent handles the tick itself.
result = sender.ActiveAgent.Tick(sender);
}
break;
case 7:
if (init && (AIFDoFindTarget != null) && (AIFDoFindTarget(sender) == Behave.Runtime.BehaveResult.Running))
{
result = Behave.Runtime.BehaveResult.Running;
}
else if (ATFDoFindTarget != null)
{
result = ATFDoFindTarget(sender);
}
else
{
result = sender.ActiveAgent.Tick(sender);
}
break;
case 14:
if (init && (AIFDoSelfHealing != null) && (AIFDoSelfHealing(sender) == Behave.Runtime.BehaveResult.Running))
{
result = Behave.Runtime.BehaveResult.Running;
}
else if (ATFDoSelfHealing != null)
{
result = ATFDoSelfHealing(sender);
}
else
{
result = sender.ActiveAgent.Tick(sender);
}
break;
case 15:
if (init && (AIFDoSkill != null) && (AIFDoSkill(sender) == Behave.Runtime.BehaveResult.Running))
{
result = Behave.Runtime.BehaveResult.Running;
}
else if (ATFDoSkill != null)
{
result = ATFDoSkill(sender);
}
else
{
result = sender.ActiveAgent.Tick(sender);
}
break;
case 2:
if (init && (AIFDoAttack != null) && (AIFDoAttack(sender) == Behave.Runtime.BehaveResult.Running))
{
result = Behave.Runtime.BehaveResult.Running;
}
else if (ATFDoAttack != null)
{
result = ATFDoAttack(sender);
}
else
{
result = sender.ActiveAgent.Tick(sender);
}
break;
case 5:
if (init && (AIFDoCometoEnemy != null) && (AIFDoCometoEnemy(sender) == Behave.Runtime.BehaveResult.Running))
{
result = Behave.Runtime.BehaveResult.Running;
}
else if (ATFDoCometoEnemy != null)
{
result = ATFDoCometoEnemy(sender);
}
else
{
result = sender.ActiveAgent.Tick(sender);
}
break;
case 9:
if (init && (AIFDoGameOver != null) && (AIFDoGameOver(sender) == Behave.Runtime.BehaveResult.Running))
{
result = Behave.Runtime.BehaveResult.Running;
}
else if (ATFDoGameOver != null)
{
result = ATFDoGameOver(sender);
}
else
{
result = sender.ActiveAgent.Tick(sender);
}
break;
case 13:
if (init && (AIFDoSceneOver != null) && (AIFDoSceneOver(sender) == Behave.Runtime.BehaveResult.Running))
{
result = Behave.Runtime.BehaveResult.Running;
}
else if (ATFDoSceneOver != null)
{
result = ATFDoSceneOver(sender);
}
else
{
result = sender.ActiveAgent.Tick(sender);
}
break;
case 22:
if (init && (DIFSceneOverChecking != null) && (DIFSceneOverChecking(sender) == Behave.Runtime.BehaveResult.Running))
{
result = Behave.Runtime.BehaveResult.Running;
}
else if (DTFSceneOverChecking != null)
{
result = DTFSceneOverChecking(sender);
}
else
{
result = sender.ActiveAgent.Tick(sender);
}
break;
// Ids outside the nine that this tree binds are logged and reported as Failure.
default:
Resources.LogError(("Tree evaluation error: Invalid ID: " + id));
result = Behave.Runtime.BehaveResult.Failure;
break;
}
// Clears the per-call parameters so that ActiveID is -1 between calls.
activeID = -1;
activeStringParameter = string.Empty;
activeFloatParameter = 0F;
return result;
}

/// <summary>
/// Calls the id's reset forward when one is bound and returns early. If none is bound, or the id is
/// unknown, the sender's agent resets itself instead.
/// </summary>
public override void ResetAgent(int id, Behave.Runtime.Tree sender, string stringParameter, float floatParameter)
{
activeID = id;
activeStringParameter = stringParameter;
activeFloatParameter = floatParameter;
switch (id)
{
case 12:
if (ARFDoPickItem != null)
{
ARFDoPickItem(sender);
activeID = -1;
return;
}
break;
case 7:
if (ARFDoFindTarget != null)
{
ARFDoFindTarget(sender);
activeID = -1;
return;
}
break;
case 14:
if (ARFDoSelfHealing != null)
{
ARFDoSelfHealing(sender);
activeID = -1;
return;
}
break;
case 15:
if (ARFDoSkill != null)
{
ARFDoSkill(sender);
activeID = -1;
return;
}
break;
case 2:
if (ARFDoAttack != null)
{
ARFDoAttack(sender);
activeID = -1;
return;
}
break;
case 5:
if (ARFDoCometoEnemy != null)
{
ARFDoCometoEnemy(sender);
activeID = -1;
return;
}
break;
case 9:
if (ARFDoGameOver != null)
{
ARFDoGameOver(sender);
activeID = -1;
return;
}
break;
case 13:
if (ARFDoSceneOver != null)
{
ARFDoSceneOver(sender);
activeID = -1;
return;
}
break;
case 22:
if (DRFSceneOverChecking != null)
{
DRFSceneOverChecking(sender);
activeID = -1;
return;
}
break;
}
sender.ActiveAgent.Reset(sender);
activeID = -1;
activeStringParameter = string.Empty;
activeFloatParameter = 0F;
}

/// <summary>
/// Each setter accepts only the nine ids the tree uses and returns false for any other, so the
/// caller can tell that the id is not used here.
/// </summary>
public override bool SetInitForward(int id, Behave.Runtime.TickForward init)
{
switch (id)
{
case 12:
AIFDoPickItem = init;
return true;
case 7:
AIFDoFindTarget = init;
return true;
case 14:
AIFDoSelfHealing = init;
return true;
case 15:
AIFDoSkill = init;
return true;
case 2:
AIFDoAttack = init;
return true;
case 5:
AIFDoCometoEnemy = init;
return true;
case 9:
AIFDoGameOver = init;
return true;
case 13:
AIFDoSceneOver = init;
return true;
case 22:
DIFSceneOverChecking = init;
return true;
}
return false;
}

public override bool SetTickForward(int id, Behave.Runtime.TickForward tick)
{
switch (id)
{
case 12:
ATFDoPickItem = tick;
return true;
case 7:
ATFDoFindTarget = tick;
return true;
case 14:
ATFDoSelfHealing = tick;
return true;
case 15:
ATFDoSkill = tick;
return true;
case 2:
ATFDoAttack = tick;
return true;
case 5:
ATFDoCometoEnemy = tick;
return true;
case 9:
ATFDoGameOver = tick;
return true;
case 13:
ATFDoSceneOver = tick;
return true;
case 22:
DTFSceneOverChecking = tick;
return true;
}
return false;
}

public override bool SetResetForward(int id, Behave.Runtime.ResetForward reset)
{
switch (id)
{
case 12:
ARFDoPickItem = reset;
return true;
case 7:
ARFDoFindTarget = reset;
return true;
case 14:
ARFDoSelfHealing = reset;
return true;
case 15:
ARFDoSkill = reset;
return true;
case 2:
ARFDoAttack = reset;
return true;
case 5:
ARFDoCometoEnemy = reset;
return true;
case 9:
ARFDoGameOver = reset;
return true;
case 13:
ARFDoSceneOver = reset;
return true;
case 22:
DRFSceneOverChecking = reset;
return true;
}
return false;
}

/// <summary>
/// Asks the base class to bind forwards for each id from target by method name, for example id 9 to
/// DoGameOverAction and id 22 to SceneOverCheckingDecorator. A null target binds nothing.
/// </summary>
public override void ReflectForwards(object target)
{
if (target != null)
{
base.ReflectForwards(target, 12, "DoPickItemAction");
base.ReflectForwards(target, 7, "DoFindTargetAction");
base.ReflectForwards(target, 14, "DoSelfHealingAction");
base.ReflectForwards(target, 15, "DoSkillAction");
base.ReflectForwards(target, 2, "DoAttackAction");
base.ReflectForwards(target, 5, "DoCometoEnemyAction");
base.ReflectForwards(target, 9, "DoGameOverAction");
base.ReflectForwards(target, 13, "DoSceneOverAction");
base.ReflectForwards(target, 22, "SceneOverCheckingDecorator");
}
}

/// <summary>
/// Passes all 27 forward fields, three per id, to ClearDelegate along with target; this covers the
/// same ids that ReflectForwards and the setters handle.
/// </summary>
public override void ResetForwards(object target)
{
Behave.Runtime.Resources.ClearDelegate(ref AIFDoPickItem, target);
Behave.Runtime.Resources.ClearDelegate(ref ATFDoPickItem, target);
Behave.Runtime.Resources.ClearDelegate(ref ARFDoPickItem, target);
Behave.Runtime.Resources.ClearDelegate(ref AIFDoFindTarget, target);
Behave.Runtime.Resources.ClearDelegate(ref ATFDoFindTarget, target);
Behave.Runtime.Resources.ClearDelegate(ref ARFDoFindTarget, target);
Behave.Runtime.Resources.ClearDelegate(ref AIFDoSelfHealing, target);
Behave.Runtime.Resources.ClearDelegate(ref ATFDoSelfHealing, target);
Behave.Runtime.Resources.ClearDelegate(ref ARFDoSelfHealing, target);
Behave.Runtime.Resources.ClearDelegate(ref AIFDoSkill, target);
Behave.Runtime.Resources.ClearDelegate(ref ATFDoSkill, target);
Behave.Runtime.Resources.ClearDelegate(ref ARFDoSkill, target);
Behave.Runtime.Resources.ClearDelegate(ref AIFDoAttack, target);
Behave.Runtime.Resources.ClearDelegate(ref ATFDoAttack, target);
Behave.Runtime.Resources.ClearDelegate(ref ARFDoAttack, target);
Behave.Runtime.Resources.ClearDelegate(ref AIFDoCometoEnemy, target);
Behave.Runtime.Resources.ClearDelegate(ref ATFDoCometoEnemy, target);
Behave.Runtime.Resources.ClearDelegate(ref ARFDoCometoEnemy, target);
Behave.Runtime.Resources.ClearDelegate(ref AIFDoGameOver, target);
Behave.Runtime.Resources.ClearDelegate(ref ATFDoGameOver, target);
Behave.Runtime.Resources.ClearDelegate(ref ARFDoGameOver, target);
Behave.Runtime.Resources.ClearDelegate(ref AIFDoSceneOver, target);
Behave.Runtime.Resources.ClearDelegate(ref ATFDoSceneOver, target);
Behave.Runtime.Resources.ClearDelegate(ref ARFDoSceneOver, target);
Behave.Runtime.Resources.ClearDelegate(ref DIFSceneOverChecking, target);
Behave.Runtime.Resources.ClearDelegate(ref DTFSceneOverChecking, target);
Behave.Runtime.Resources.ClearDelegate(ref DRFSceneOverChecking, target);
}
/// <summary>
/// Root priority selector.
/// </summary>
private Behave.Runtime.BehaveResult Tick0(Behave.Runtime.Tree sender)
{
rst0 = true;
SetActiveComponent(0);
// A branch is chosen only on a fresh start; while the chosen branch keeps returning Running, init0
// stays false and idx0 sends the tick back to it.
if (init0)
{
// The agent picks the top priority. Only GameOver, SceneOver and Killing map to a branch; any
// other value fails at once and leaves idx0 and init0 as they were.
BLPlayerOnhook.PriorityType priority = ((BLPlayerOnhook.PriorityType)(sender.ActiveAgent.SelectTopPriority(sender, 0, 1, 2, 1, 2, 3)));
switch (priority)
{
case BLPlayerOnhook.PriorityType.PriorityGameOver:
idx0 = 1;
break;
case BLPlayerOnhook.PriorityType.PrioritySceneOver:
idx0 = 2;
break;
case BLPlayerOnhook.PriorityType.PriorityKilling:
idx0 = 4;
break;
case BLPlayerOnhook.PriorityType.Unknown:
return Behave.Runtime.BehaveResult.Failure;
default:
return Behave.Runtime.BehaveResult.Failure;
}
}
Behave.Runtime.BehaveResult result = Behave.Runtime.BehaveResult.Failure;
switch (idx0)
{
case 1:
result = Tick1(sender);
break;
case 2:
result = Tick2(sender);
break;
case 4:
result = Tick4(sender);
break;
}
// A finished branch resets the whole root, so the next tick chooses its priority again; a Running
// result keeps the current choice.
switch (result)
{
case Behave.Runtime.BehaveResult.Success:
Reset0(sender);
return Behave.Runtime.BehaveResult.Success;
case Behave.Runtime.BehaveResult.Failure:
Reset0(sender);
return Behave.Runtime.BehaveResult.Failure;
case Behave.Runtime.BehaveResult.Running:
init0 = false;
return Behave.Runtime.BehaveResult.Running;
}
return Behave.Runtime.BehaveResult.Failure;
}
/// <summary>
/// Resets children 1, 2 and 4; their rst flags turn any child that was not ticked into a no-op.
/// </summary>
private void Reset0(Behave.Runtime.Tree sender)
{
if (!this.rst0)
{
return;
}
init0 = true;
idx0 = 0;
Reset1(sender);
Reset2(sender);
Reset4(sender);
rst0 = false;
}
/// <summary>
/// Leaf for id 9. LastTickedAction is set after the call, so it names id 9 only once TickAgent has
/// returned.
/// </summary>
private Behave.Runtime.BehaveResult Tick1(Behave.Runtime.Tree sender)
{
rst1 = true;
SetActiveComponent(1);
Behave.Runtime.BehaveResult result = sender.TickAgent(9, init1, sender, string.Empty, 0F);
sender.LastTickedAction = 9;
// Running keeps init1 false, so the next tick continues the action instead of starting it again.
init1 = result != Behave.Runtime.BehaveResult.Running;
if (result == Behave.Runtime.BehaveResult.Success)
{
Reset1(sender);
return Behave.Runtime.BehaveResult.Success;
}
else if (result == Behave.Runtime.BehaveResult.Failure)
{
Reset1(sender);
return Behave.Runtime.BehaveResult.Failure;
}
return Behave.Runtime.BehaveResult.Running;
}
private void Reset1(Behave.Runtime.Tree sender)
{
if (!this.rst1)
{
return;
}
init1 = true;
sender.ResetAgent(9, sender, string.Empty, 0F);
rst1 = false;
}
/// <summary>
/// Decorator node: id 22 is ticked first, and its result decides whether child node 3 runs.
/// </summary>
private Behave.Runtime.BehaveResult Tick2(Behave.Runtime.Tree sender)
{
rst2 = true;
SetActiveComponent(2);
Behave.Runtime.BehaveResult result = sender.TickAgent(22, init2, sender, string.Empty, 0F);
sender.LastTickedDecorator = 22;
switch (result)
{
case Behave.Runtime.BehaveResult.Success:
// When the decorator succeeds, the child's result is passed up; if the child is Running, the node
// is Running too.
switch (Tick3(sender))
{
case Behave.Runtime.BehaveResult.Success:
Reset2(sender);
return Behave.Runtime.BehaveResult.Success;
case Behave.Runtime.BehaveResult.Failure:
Reset2(sender);
return Behave.Runtime.BehaveResult.Failure;
default:
init2 = false;
return Behave.Runtime.BehaveResult.Running;
}
// A failing decorator skips the child and ends this node with Success.
case Behave.Runtime.BehaveResult.Failure:
Reset2(sender);
return Behave.Runtime.BehaveResult.Success;
// While the decorator is Running, the child is still ticked; if the child finishes, only it is
// reset, and the node stays Running.
default:
switch (Tick3(sender))
{
case Behave.Runtime.BehaveResult.Success:
case Behave.Runtime.BehaveResult.Failure:
Reset3(sender);
break;
}
init2 = false;
return Behave.Runtime.BehaveResult.Running;
}
}
/// <summary>
/// Resets the decorator at id 22 before the child, and clears init2 so that the next tick passes
/// init true to id 22.
/// </summary>
private void Reset2(Behave.Runtime.Tree sender)
{
if (!this.rst2)
{
return;
}
init2 = true;
sender.ResetAgent(22, sender, string.Empty, 0F);
Reset3(sender);
rst2 = false;
}
/// <summary>
/// Leaf for id 13; it works the same way as Tick1, with init3 held false while the action is
/// Running.
/// </summary>
private Behave.Runtime.BehaveResult Tick3(Behave.Runtime.Tree sender)
{
rst3 = true;
SetActiveComponent(3);
Behave.Runtime.BehaveResult result = sender.TickAgent(13, init3, sender, string.Empty, 0F);
sender.LastTickedAction = 13;
init3 = result != Behave.Runtime.BehaveResult.Running;
if (result == Behave.Runtime.BehaveResult.Success)
{
Reset3(sender);
return Behave.Runtime.BehaveResult.Success;
}
else if (result == Behave.Runtime.BehaveResult.Failure)
{
Reset3(sender);
return Behave.Runtime.BehaveResult.Failure;
}
return Behave.Runtime.BehaveResult.Running;
}
private void Reset3(Behave.Runtime.Tree sender)
{
if (!this.rst3)
{
return;
}
init3 = true;
sender.ResetAgent(13, sender, string.Empty, 0F);
rst3 = false;
}
/// <summary>
/// Runs the nested tree with the sender's current agent and data. A Running result keeps ref4's own
/// state for the next tick.
/// </summary>
private Behave.Runtime.BehaveResult Tick4(Behave.Runtime.Tree sender)
{
rst4 = true;
SetActiveComponent(4);
Behave.Runtime.BehaveResult result = ref4.Tick(sender.ActiveAgent, sender, ((object)(sender.ActiveData)));
switch (result)
{
case Behave.Runtime.BehaveResult.Success:
Reset4(sender);
return Behave.Runtime.BehaveResult.Success;
case Behave.Runtime.BehaveResult.Failure:
Reset4(sender);
return Behave.Runtime.BehaveResult.Failure;
default:
return Behave.Runtime.BehaveResult.Running;
}
}
/// <summary>
/// Resets the nested tree only if branch 4 ran since the last reset, passing it the sender's agent
/// and data.
/// </summary>
private void Reset4(Behave.Runtime.Tree sender)
{
if (!this.rst4)
{
return;
}
ref4.Reset(sender.ActiveAgent, sender, ((object)(sender.ActiveData)));
rst4 = false;
}
}
