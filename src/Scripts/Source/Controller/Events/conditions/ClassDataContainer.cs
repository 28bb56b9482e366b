/*
 * Ordered, serializable list of ClassData entries with add, remove, indexed access and one-step
 * reordering. Entries are matched by reference when they are moved.
 */
using Common;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game {
	[Serializable]
	public class ClassDataContainer {
		[SerializeField]
		private List<ClassData> list = new List<ClassData>();
		
		public ClassDataContainer () {
		}
		
		public int Count {
			get {
				return this.list.Count;
			}
		}
		
		public void Add (ClassData classData) {
			this.list.Add (classData);
		}

		public ClassData GetAt (int index) {
			return this.list [index];
		}
		
		public void Remove (ClassData classData) {
			this.list.Remove (classData);
		}

		public void MoveUp (ClassData classData) {
			int index = ResolveIndex (classData);
			// The first entry stays put; for [A, B, C], MoveUp(B) gives [B, A, C].
			if (index == 0) {
				return;
			}
			Swap (index, index - 1);
		}

		public void MoveDown (ClassData classData) {
			int index = ResolveIndex (classData);
			// The last entry stays put; for [A, B, C], MoveDown(B) gives [A, C, B].
			if (index >= (this.Count - 1)) {
				return;
			}
			Swap (index, index + 1);
		}

		private int ResolveIndex (ClassData data) {
			for (int i = 0; i < this.list.Count; i++) {
				// This is a reference comparison, so a separate copy with the same content is not
				// found and trips the assertion.
				if (this.list [i] == data) {
					return i;
				}
			}
			Assertion.Assert (false, string.Format("The specified class data {0} can't be found.", data.ClassName));
			return -1;
		}

		private void Swap (int a, int b) {
			ClassData temp = this.list [a];
			this.list [a] = this.list [b];
			this.list [b] = temp;
		}

	}

}
