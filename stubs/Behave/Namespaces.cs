// Stands in for the Behave runtime: namespaces the code imports without using a type from them (the
// trees: Behave.VisualDebugger, Behave.Runtime.Logic; scripts of Assembly-CSharp: Behave.Editor,
// Behave.Runtime.Extension, BehaveUtils.Runtime). A namespace exists in an assembly only through a
// type, so each holds one empty internal class.
namespace Behave.VisualDebugger
{
	internal static class Namespace
	{
	}
}

namespace Behave.Runtime.Logic
{
	internal static class Namespace
	{
	}
}

namespace Behave.Runtime.Extension
{
	internal static class Namespace
	{
	}
}

namespace Behave.Editor
{
	internal static class Namespace
	{
	}
}

namespace BehaveUtils.Runtime
{
	internal static class Namespace
	{
	}
}
