using System;
using Behave.Runtime;
using Tree = Behave.Runtime.Tree;

/// <summary>
/// The library class of the PlayerKill trees (Normal, with the Fighting sub-tree): the ids the trees
/// dispatch on, the tree assets, and the factory the agent builds its tree with.
/// </summary>
public static class BLPlayerKill
{
	public enum TreeType
	{
		PK_All
	}

	public enum ContextType
	{
		Unknown
	}

	public enum ActionType
	{
		Unknown = 0,
		DoDeadAction = 1,
		DoIdleAction = 2,
		DoSkillAction = 3,
		DoAttackAction = 4,
		DoTrackingAction = 5,
		DoEscapeAction = 6
	}

	public enum DecoratorType
	{
		Unknown = 0,
		DeDeadDecorator = 8,
		DeIdleDecorator = 9,
		DeEscapeDecorator = 10
	}

	/// <summary>
	/// The children of the PlayerKill.Normal priority selector in order, which is how the agent indexes
	/// the ids it is offered: Idle (the duel is over) picks the dead branch, Escape the fighting branch.
	/// </summary>
	public enum PriorityType
	{
		Unknown = -1,
		PriorityDead = 0,
		PriorityFighting = 1,
		Idle = PriorityDead,
		Escape = PriorityFighting
	}

	/// <summary>Nodes of each tree asset: Normal, Fighting.</summary>
	static readonly int[] s_ComponentCounts = { 7, 6 };
	static readonly Behave.Assets.Tree[] s_Assets = new Behave.Assets.Tree[2];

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
		if (s_Assets[tree] == null)
		{
			s_Assets[tree] = new Behave.Assets.Tree(s_ComponentCounts[tree]);
		}
		return s_Assets[tree];
	}

	public static Tree InstantiateTree(TreeType type, IAgent agent)
	{
		switch (type)
		{
			case TreeType.PK_All:
				return new PlayerKillNormalTree(agent);
		}
		return null;
	}
}
