// Stand-in for Unity (UnityEngine): AsyncOperation, the handle of a background load. Headless every load finishes at once.
namespace UnityEngine {
	public class AsyncOperation {
	}
}
