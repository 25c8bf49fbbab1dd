// Stands in for the Behave runtime: the result type, the agent interface and the forward delegates
// through which the generated trees call the agent's handlers.
namespace Behave.Runtime
{
	public enum BehaveResult
	{
		Running,
		Success,
		Failure
	}

	/// <summary>
	/// Tick and Reset take every action or decorator id that has no handler bound on the tree
	/// (the id is sender.ActiveID); SelectTopPriority picks one of the ids a priority selector offers.
	/// </summary>
	public interface IAgent
	{
		BehaveResult Tick(Tree sender, bool init);
		BehaveResult Tick(Tree sender);
		void Reset(Tree sender);
		int SelectTopPriority(Tree sender, params int[] IDs);
	}

	public delegate BehaveResult TickForward(Tree sender, string stringParameter, float floatParameter, IAgent agent, object data);
	public delegate BehaveResult TickForwardShort(Tree sender);
	public delegate BehaveResult TickForwardProperty();
	public delegate void ResetForward(Tree sender, string stringParameter, float floatParameter, IAgent agent, object data);
	public delegate void ResetForwardShort(Tree sender);
	public delegate void ResetForwardProperty(BehaveResult value);
}
