using System.Collections.Generic;
using Behave.Runtime;
using Xunit;
using Tree = Behave.Runtime.Tree;

/// <summary>
/// The AI trees as BLPlayerOnhook / BLPlayerKill build them for an agent, run through the handlers the
/// tree binds on the agent by name.
/// </summary>
public class AiTreeTests
{
	/// <summary>Records each handler call; a handler returns its scripted results in turn (the last one repeats), else Success.</summary>
	public class RecordingAgent : IAgent
	{
		public readonly List<string> Calls = new List<string>();
		readonly Dictionary<string, Queue<BehaveResult>> results = new Dictionary<string, Queue<BehaveResult>>();
		public int Priority;

		public RecordingAgent Script(string handler, params BehaveResult[] handlerResults)
		{
			results[handler] = new Queue<BehaveResult>(handlerResults);
			return this;
		}

		BehaveResult Call(string handler)
		{
			Calls.Add(handler);
			Queue<BehaveResult> queue;
			if (!results.TryGetValue(handler, out queue)) return BehaveResult.Success;
			return queue.Count > 1 ? queue.Dequeue() : queue.Peek();
		}

		public BehaveResult TickDoGameOverAction(Tree sender) { return Call("DoGameOver"); }
		public BehaveResult TickSceneOverCheckingDecorator(Tree sender) { return Call("SceneOverChecking"); }
		public BehaveResult TickDoPickItemAction(Tree sender) { return Call("DoPickItem"); }
		public BehaveResult TickDoFindTargetAction(Tree sender) { return Call("DoFindTarget"); }
		public BehaveResult TickDoSelfHealingAction(Tree sender) { return Call("DoSelfHealing"); }
		public BehaveResult TickDoSkillAction(Tree sender) { return Call("DoSkill"); }
		public BehaveResult TickDoAttackAction(Tree sender) { return Call("DoAttack"); }
		public BehaveResult TickDoCometoEnemyAction(Tree sender) { return Call("DoCometoEnemy"); }
		public BehaveResult TickCheckIfTalkDecorator(Tree sender) { return Call("CheckIfTalk"); }
		public BehaveResult TickDoIdleAction(Tree sender) { return Call("DoIdle"); }
		public BehaveResult TickDoMoveAction(Tree sender) { return Call("DoMove"); }
		public BehaveResult TickDoWaitAction(Tree sender) { return Call("DoWait"); }
		public BehaveResult TickDeDeadDecorator(Tree sender) { return Call("DeDead"); }
		public BehaveResult TickDoDeadAction(Tree sender) { return Call("DoDead"); }
		public BehaveResult TickDeIdleDecorator(Tree sender) { return Call("DeIdle"); }
		public BehaveResult TickDeEscapeDecorator(Tree sender) { return Call("DeEscape"); }
		public BehaveResult TickDoEscapeAction(Tree sender) { return Call("DoEscape"); }
		public BehaveResult TickDoTrackingAction(Tree sender) { return Call("DoTracking"); }

		public BehaveResult Tick(Tree sender, bool init) { return Call("Tick" + sender.ActiveID); }
		public BehaveResult Tick(Tree sender) { return Call("Tick" + sender.ActiveID); }
		public void Reset(Tree sender) { }
		public int SelectTopPriority(Tree sender, params int[] IDs) { return IDs[Priority]; }
	}

	static BehaveResult RunToEnd(Tree tree)
	{
		BehaveResult result = BehaveResult.Running;
		for (int i = 0; i < 20 && result == BehaveResult.Running; i++) result = tree.Tick();
		return result;
	}

	[Fact]
	public void NormalTree_ChecksGameOver_ThenPicksAndFinds_ThenTriesHealingSkillAttackComeToEnemy()
	{
		RecordingAgent agent = new RecordingAgent { Priority = (int)BLPlayerOnhook.PriorityType.gameOver }
			.Script("DoGameOver", BehaveResult.Failure).Script("DoSelfHealing", BehaveResult.Failure)
			.Script("DoSkill", BehaveResult.Failure).Script("DoAttack", BehaveResult.Failure);
		Tree tree = BLPlayerOnhook.InstantiateTree(BLPlayerOnhook.TreeType.Normal, agent);

		Assert.Equal(BehaveResult.Failure, tree.Tick());
		agent.Priority = (int)BLPlayerOnhook.PriorityType.fight;
		Assert.Equal(BehaveResult.Success, RunToEnd(tree));

		Assert.Equal(new[] { "DoGameOver", "DoPickItem", "DoFindTarget", "DoSelfHealing", "DoSkill", "DoAttack", "DoCometoEnemy" }, agent.Calls);
	}

	[Fact]
	public void NpcWalkTree_ChecksTalk_ThenTriesIdleMoveWait()
	{
		RecordingAgent agent = new RecordingAgent().Script("DoIdle", BehaveResult.Failure).Script("DoMove", BehaveResult.Failure);
		Tree tree = BLPlayerOnhook.InstantiateTree(BLPlayerOnhook.TreeType.NpcWalk, agent);

		Assert.Equal(BehaveResult.Success, RunToEnd(tree));

		Assert.Equal(new[] { "CheckIfTalk", "DoIdle", "CheckIfTalk", "DoMove", "CheckIfTalk", "DoWait" }, agent.Calls);
	}

	[Fact]
	public void RunningHandler_KeepsTheTreeOnItsNode()
	{
		RecordingAgent agent = new RecordingAgent().Script("DoIdle", BehaveResult.Running, BehaveResult.Running, BehaveResult.Success);
		Tree tree = BLPlayerOnhook.InstantiateTree(BLPlayerOnhook.TreeType.NpcWalk, agent);

		Assert.Equal(BehaveResult.Running, tree.Tick());
		Assert.Equal(BehaveResult.Running, tree.Tick());
		Assert.Equal(BehaveResult.Success, tree.Tick());

		Assert.Equal(new[] { "DoIdle", "DoIdle", "DoIdle" }, agent.Calls.FindAll(c => c != "CheckIfTalk"));
	}

	[Fact]
	public void PkTree_IdlePriority_RunsTheDeadBranch()
	{
		RecordingAgent agent = new RecordingAgent { Priority = (int)BLPlayerKill.PriorityType.Idle };
		Tree tree = BLPlayerKill.InstantiateTree(BLPlayerKill.TreeType.PK_All, agent);

		Assert.Equal(BehaveResult.Success, RunToEnd(tree));

		Assert.Equal(new[] { "DeDead", "DoDead" }, agent.Calls);
	}

	[Fact]
	public void PkTree_EscapePriority_FightsThroughEscapeSkillAttackTracking()
	{
		RecordingAgent agent = new RecordingAgent { Priority = (int)BLPlayerKill.PriorityType.Escape }
			.Script("DoIdle", BehaveResult.Failure).Script("DoEscape", BehaveResult.Failure)
			.Script("DoSkill", BehaveResult.Failure).Script("DoAttack", BehaveResult.Failure);
		Tree tree = BLPlayerKill.InstantiateTree(BLPlayerKill.TreeType.PK_All, agent);

		Assert.Equal(BehaveResult.Success, RunToEnd(tree));

		Assert.Equal(new[] { "DeIdle", "DoIdle", "DeEscape", "DoEscape", "DoSkill", "DoAttack", "DoTracking" }, agent.Calls);
	}
}
