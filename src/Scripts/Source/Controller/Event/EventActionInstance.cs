/*
 * Immutable pairing of an event action object with a Type, both fixed at construction and exposed
 * read-only.
 */
using System;
using Common;
using Common.Query;

namespace Game {

	class EventActionInstance {

		private readonly Type type;

		private readonly EventAction instance;

		public EventActionInstance (Type type, EventAction instance) {
			this.type = type;
			this.instance = instance;
		}

		public Type Type {
			get {
				return this.type;
			}
		}

		public EventAction Instance {
			get {
				return this.instance;
			}
		}

	}

}
