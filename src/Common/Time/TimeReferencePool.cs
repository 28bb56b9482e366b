/*
 * One shared pool maps names to TimeReference objects. Each is created on its first request, so
 * all callers asking for a name share one object and its scale. Null or empty names get a default
 * reference kept outside the map.
 */
using System.Collections.Generic;

namespace Common.Time {
	// e.g. "WorldTime", "SystemTime"
	public class TimeReferencePool {
		private static TimeReferencePool instance;

		public static TimeReferencePool GetInstance() {
			if(instance == null) {
				instance = new TimeReferencePool();
			}
			return instance;
		}

		private readonly Dictionary<string, TimeReference> map = new Dictionary<string, TimeReference>();
		private readonly TimeReference defaultReference = new TimeReference();

		/// <summary>
		/// Returns the existing reference when the name is already present, so repeated calls give
		/// the same object.
		/// </summary>
		public TimeReference Add(string name) {
			TimeReference timeReference;
			if(!this.map.TryGetValue(name, out timeReference)) {
				timeReference = new TimeReference();
				this.map[name] = timeReference;
			}
			return timeReference;
		}

		// One not added yet is created with scale 1.
		public TimeReference Get(string name) {
			if(string.IsNullOrEmpty(name)) {
				return this.defaultReference;
			}
			return Add(name);
		}

		public TimeReference GetDefault() {
			return this.defaultReference;
		}
	}
}
