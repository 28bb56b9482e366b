using System.Collections.Generic;

namespace Common.Signal {
	// Listeners get the parameters added since the last ClearParameters().
	public class Signal : ISignalParameters {
		public delegate void SignalListener(ISignalParameters parameters);

		private readonly string name;
		private readonly List<SignalListener> listeners = new List<SignalListener>();
		private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public Signal(string name) {
			this.name = name;
		}

		public string Name {
			get { return this.name; }
		}

		public void AddListener(SignalListener listener) {
			if(!this.listeners.Contains(listener)) {
				this.listeners.Add(listener);
			}
		}

		public void RemoveListener(SignalListener listener) {
			this.listeners.Remove(listener);
		}

		public void ClearParameters() {
			this.parameters.Clear();
		}

		public void AddParameter(string key, object value) {
			this.parameters[key] = value;
		}

		public object GetParameter(string key) {
			object value;
			Assertion.Assert(this.parameters.TryGetValue(key, out value), "Signal " + this.name + " has no parameter " + key);
			return value;
		}

		public bool HasParameter(string key) {
			return this.parameters.ContainsKey(key);
		}

		public void Dispatch() {
			if(this.listeners.Count == 0) {
				return;
			}

			// a copy, so listeners may add or remove listeners while being called
			SignalListener[] current = this.listeners.ToArray();
			for(int i = 0; i < current.Length; ++i) {
				// skip the ones removed by an earlier listener of this same dispatch
				if(this.listeners.Contains(current[i])) {
					current[i](this);
				}
			}
		}

		public override string ToString() {
			return this.name;
		}
	}
}
