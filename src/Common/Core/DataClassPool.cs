/*
 * A Unity component holding an inspector-set array of identifiable objects, which are looked up by
 * id with a linear scan or by index.
 */
using UnityEngine;

namespace Common.Query {
	// (In Common.Query because that is where its user reaches it.)
	public class DataClassPool<T> : MonoBehaviour where T : class, Identifiable {
		[SerializeField]
		private T[] dataClasses;

		public virtual void Awake() {
			// Asserts at Awake that the array is not null.
			Assertion.AssertNotNull(this.dataClasses, "dataClasses");
		}

		public T Find(string id) {
			// The first element whose Id matches wins, and null comes back when none does.
			for(int i = 0; i < this.dataClasses.Length; ++i) {
				if(this.dataClasses[i].Id == id) {
					return this.dataClasses[i];
				}
			}
			return null;
		}

		public T GetAt(int index) {
			return this.dataClasses[index];
		}

		public T[] GetAll() {
			// Returns the backing array itself, so changes to it change the pool.
			return this.dataClasses;
		}

		public int Count {
			get { return this.dataClasses.Length; }
		}
	}
}
