// Stands in for the Behave runtime: the static helpers the generated trees call (runtime start-up,
// game clock, error log, delegate clearing, debugger registry).
using System;
using System.Runtime.CompilerServices;

namespace Behave.Runtime
{
	public static class Core
	{
		/// <summary>
		/// Every tree constructor calls this first. The stand-in builds its state statically, so there
		/// is nothing left to set up and any number of calls is harmless.
		/// </summary>
		public static void Init()
		{
		}
	}

	/// <summary>
	/// Internal (seen by the PlayerAI assembly only), so that it does not clash with UnityEngine.Resources
	/// in scripts that import both namespaces.
	/// </summary>
	internal static class Resources
	{
		/// <summary>Game time in seconds, as the engine's player loop advances it.</summary>
		public static float Time
		{
			get { return global::UnityEngine.Time.time; }
		}

		public static void LogError(string message)
		{
			global::UnityEngine.Debug.LogError(message);
		}

		/// <summary>
		/// Removes from forward the handlers whose target is target; handlers of other objects stay bound.
		/// </summary>
		public static void ClearDelegate<T>(ref T forward, object target) where T : class
		{
			Delegate combined = forward as Delegate;
			if (combined == null)
			{
				return;
			}
			foreach (Delegate handler in combined.GetInvocationList())
			{
				if (handler.Target == target)
				{
					combined = Delegate.Remove(combined, handler);
				}
			}
			forward = combined as T;
		}
	}

	/// <summary>
	/// The trees a debugger could show, with the agent each runs for and the node it is on. Trees are
	/// held weakly: a tree's finalizer (on the GC thread) unregisters it, and trees built without an
	/// agent unregister without ever having registered.
	/// </summary>
	public static class Debugging
	{
		class Entry
		{
			public IAgent Agent;
			public int ActiveComponent = -1;
		}

		static readonly ConditionalWeakTable<Tree, Entry> s_Trees = new ConditionalWeakTable<Tree, Entry>();

		public static void Register(Tree tree, IAgent agent)
		{
			s_Trees.AddOrUpdate(tree, new Entry { Agent = agent });
		}

		public static void Update(Tree tree)
		{
			Entry entry;
			if (s_Trees.TryGetValue(tree, out entry))
			{
				entry.ActiveComponent = tree.ActiveComponent;
			}
		}

		public static void Unregister(Tree tree)
		{
			s_Trees.Remove(tree);
		}
	}
}
