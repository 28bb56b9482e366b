// Stand-in for Unity (UnityEngine.Assertions): the namespace some game files name in a using; they call nothing in it.
namespace UnityEngine.Assertions {
	public static class Assert {
	}
}
