// Stands in for the Behave runtime: the base class of the trees the Behave tool generates. The
// generated class carries the nodes; the base keeps the agent given to Init, so the agent's own
// Tick() and Reset() run the tree for it.
namespace Behave.Runtime
{
	public abstract class Tree
	{
		IAgent m_Agent;

		protected Tree()
		{
		}

		public void Init(IAgent agent)
		{
			m_Agent = agent;
		}

		public BehaveResult Tick()
		{
			return Tick(m_Agent, this, null);
		}

		public void Reset()
		{
			Reset(m_Agent, this, null);
		}

		public abstract int ActiveContext { get; }
		/// <summary>Ticks per second the tree asks its agent for.</summary>
		public abstract float Frequency { get; }
		public abstract int ActiveID { get; }
		public abstract int LastTicked { get; }
		public abstract int LastTickedAction { get; set; }
		public abstract int LastTickedDecorator { get; set; }
		public abstract float LastTickTime { get; }
		public abstract string Name { get; }
		public abstract int ActiveComponent { get; }
		public abstract bool TickInit { get; }
		public abstract int DataSize { get; }
		public abstract bool DebugAvailable { get; }
		public abstract object AssetData { get; }
		public abstract object ActiveAssetComponent { get; }
		public abstract object ActiveReferenceTree { get; }

		public abstract BehaveResult Tick(IAgent agent, Tree sender, object data);
		public abstract void Reset(IAgent agent, Tree sender, object data);
		public abstract BehaveResult TickAgent(IAgent agent, int id, bool init, Tree sender, string stringParameter, float floatParameter, object data);
		public abstract void ResetAgent(IAgent agent, int id, Tree sender, string stringParameter, float floatParameter, object data);

		public abstract void SetInitForward(int id, TickForward init);
		public abstract void SetInitForward(int id, TickForwardShort init);
		public abstract void SetTickForward(int id, TickForward tick);
		public abstract void SetTickForward(int id, TickForwardShort tick);
		public abstract void SetTickForward(int id, TickForwardProperty tick);
		public abstract void SetResetForward(int id, ResetForward reset);
		public abstract void SetResetForward(int id, ResetForwardShort reset);
		public abstract void SetResetForward(int id, ResetForwardProperty reset);
		public abstract void ReflectForwards(object target);
		public abstract void ResetForwards();
	}
}
