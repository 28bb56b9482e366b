using System;
using UnityEngine;

namespace Common {
	/// <summary>
	/// A sprite with a name, set in the inspector.
	/// </summary>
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
