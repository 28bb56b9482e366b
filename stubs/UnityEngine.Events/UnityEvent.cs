// Stand-in for Unity (UnityEngine.Events): the UnityAction delegates and UnityEvent, a list of listeners.
using System.Collections.Generic;

namespace UnityEngine.Events {
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	// Listeners run in the order they were added.
	public class UnityEvent {
		private readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void Invoke() {
			foreach (UnityAction call in listeners.ToArray()) {
				call();
			}
		}
	}

	// Listeners run in the order they were added; a listener added during Invoke takes effect on the next Invoke.
	public class UnityEvent<T0> {
		private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

		public void Invoke(T0 arg0) {
			foreach (UnityAction<T0> call in listeners.ToArray()) {
				call(arg0);
			}
		}
	}
}
