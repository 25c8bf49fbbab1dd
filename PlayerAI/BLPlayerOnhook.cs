using System;
using Behave.Runtime;
using Tree = Behave.Runtime.Tree;

/// <summary>
/// The library class of the PlayerOnhook trees (collections HookBaseCollect, TaskNPCCollect,
/// TaskEnemyCollect, NPCTownCollect): the ids the trees dispatch on, the tree assets, and the factory
/// the agents build their trees with. Ids are library-wide, as the trees write them.
/// </summary>
public static class BLPlayerOnhook
{
	public enum TreeType
	{
		Normal,
		Enemy_HitAndRun,
		TASK_NPC,
		NpcWalk
	}

	public enum ContextType
	{
		Unknown
	}

	public enum ActionType
	{
		Unknown = 0,
		DoGameOverAction = 1,
		DoSceneOverAction = 2,
		DoFindTargetAction = 3,
		DoSkillAction = 4,
		DoPickItemAction = 5,
		DoAttackAction = 6,
		DoCometoEnemyAction = 7,
		DoSelfHealingAction = 8,
		DoIdleAction = 9,
		DoMoveAction = 10,
		DoCloseEnemyAction = 11,
		DoAnimationAction = 12,
		DoCheckInAttackAction = 13,
		DoExecuteStepAction = 14,
		DoWaitAction = 15
	}

	public enum DecoratorType
	{
		Unknown = 0,
		SceneOverCheckingDecorator = 17,
		DeIdleDecorator = 18,
		DeMoveDecorator = 19,
		DeAnimationDecorator = 20,
		CheckIfTalkDecorator = 21
	}

	/// <summary>
	/// The children of the HookBaseCollect.Normal priority selector in order, which is how the agent
	/// indexes the ids it is offered; the lower-case names are the ones the agent sets.
	/// </summary>
	public enum PriorityType
	{
		Unknown = -1,
		PriorityGameOver = 0,
		PrioritySceneOver = 1,
		PriorityKilling = 2,
		gameOver = PriorityGameOver,
		sceneOverChecking = PrioritySceneOver,
		fight = PriorityKilling
	}

	/// <summary>Nodes of each tree asset, by collection and tree.</summary>
	static readonly int[][] s_ComponentCounts = { new int[] { 5, 9 }, new int[] { 10 }, new int[] { 5 }, new int[] { 5 } };
	static readonly Behave.Assets.Tree[][] s_Assets = { new Behave.Assets.Tree[2], new Behave.Assets.Tree[1], new Behave.Assets.Tree[1], new Behave.Assets.Tree[1] };

	public static bool IsAction(int id)
	{
		return id != (int)ActionType.Unknown && Enum.IsDefined(typeof(ActionType), id);
	}

	public static bool IsDecorator(int id)
	{
		return id != (int)DecoratorType.Unknown && Enum.IsDefined(typeof(DecoratorType), id);
	}

	public static object TreeAssetData(int collection, int tree, Tree instance)
	{
		if (s_Assets[collection][tree] == null)
		{
			s_Assets[collection][tree] = new Behave.Assets.Tree(s_ComponentCounts[collection][tree]);
		}
		return s_Assets[collection][tree];
	}

	public static Tree InstantiateTree(TreeType type, IAgent agent)
	{
		switch (type)
		{
			case TreeType.Normal:
				return new BTPlayerOnhookC0T0(agent);
			case TreeType.TASK_NPC:
				return new BTPlayerOnhookC1T0(agent);
			case TreeType.Enemy_HitAndRun:
				return new BTPlayerOnhookC2T0(agent);
			case TreeType.NpcWalk:
				return new BTPlayerOnhookC3T0(agent);
		}
		return null;
	}
}
