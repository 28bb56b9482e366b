// Stand-in for Candlelight's HyperText (rich UI text with links for Unity): a Text that holds its text and quad material.
using UnityEngine;
using UnityEngine.UI;

namespace Candlelight.UI {
	public class HyperText : Text {
		// A link: the name given in the text's <a name="..."> tag.
		public class LinkInfo {
			private readonly string name;

			public string Name {
				get { return name; }
			}
		}

		[SerializeField] private Material m_QuadMaterial;

		// The material the inline quads (icons) are drawn with; null for the default.
		public Material QuadMaterial {
			get { return m_QuadMaterial; }
			set { m_QuadMaterial = value; }
		}
	}
}
