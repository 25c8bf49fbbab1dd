// Stands in for the Behave runtime's asset side: the tree asset whose components (one per node id)
// the generated trees point the debugger at, and the interface of the Unity asset holding its bytes.
namespace Behave.Assets
{
	public interface IBehaveAsset
	{
		byte[] Data { get; set; }
		string Path { get; }
	}

	/// <summary>One node of a tree asset.</summary>
	public class Component
	{
	}

	public class Tree
	{
		public readonly Component[] Components;

		public Tree(int componentCount)
		{
			Components = new Component[componentCount];
			for (int i = 0; i < componentCount; i++)
			{
				Components[i] = new Component();
			}
		}
	}
}
