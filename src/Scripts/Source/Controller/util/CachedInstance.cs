/*
 * Generic, immutable pairing of a Type with an instance of T, both fixed when constructed.
 */
using System;

namespace Game {
	public class CachedInstance<T> {
		private readonly Type type;
		
		private readonly T instance;
		
		public CachedInstance (Type type, T instance) {
			this.type = type;
			this.instance = instance;
		}
		
		public Type Type {
			get {
				return this.type;
			}
		}
		
		public T Instance {
			get {
				return this.instance;
			}
		}
	}

}
