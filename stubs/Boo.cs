// Stand-in for the Boo and UnityScript runtime libraries that the converted scripts import.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// The "+" of a string and any value: the value's text appended.
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
	}
}

namespace UnityScript.Lang
{
	// The namespace the converted scripts import; they call nothing in it.
	public static class Extensions { }
}
