/*
 * Unity-serialized name and sprite pair, set in the inspector and read-only from code.
 */
using System;
using UnityEngine;

namespace Common {
	[Serializable]
	public class NamedSprite {
		[SerializeField]
		private string name;

		[SerializeField]
		private Sprite value;

		public string Name {
			get { return this.name; }
		}

		public Sprite Value {
			get { return this.value; }
		}
	}
}
