using System;
using System.Collections.Generic;
using Common;
using System.Reflection;

namespace Game {

	public class CachedInstanceManager<T> {
		private Dictionary<string, CachedInstance<T>> cachedMap;

		public CachedInstanceManager() {
			this.cachedMap = new Dictionary<string, CachedInstance<T>> ();
		}

		/// <summary>
		/// Resolves the cached instance for the type given in the variable.
		/// </summary>
		/// <returns>The cached instance loaded from cache or dynamically created.</returns>
		/// <param name="className">The fully-qualified class name to load.</param>
		public T ResolveCachedInstance (string className) {
			CachedInstance<T> found = null;
			// The first call for a class name builds an instance through its parameterless
			// constructor. Later calls return that same instance, so every caller shares it.
			if (!this.cachedMap.TryGetValue (className, out found)) {
				Type type = TypeUtils.GetType (className);
				Assertion.AssertNotNull (type);
				ConstructorInfo constructor = TypeUtils.ResolveEmptyConstructor (type);
				// The cast throws when the created type can't be converted to T.
				T instance = (T)constructor.Invoke (TypeUtils.EMPTY_PARAMETERS);
				found = new CachedInstance<T> (type, instance);
				this.cachedMap [className] = found;
			}
			return found.Instance;
		}
	}
	
}
