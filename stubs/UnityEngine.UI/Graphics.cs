// Stand-in for Unity (UnityEngine.UI): Graphic, MaskableGraphic, Text and Image. They hold their values; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	// Unity gives every graphic a RectTransform.
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour {
		[SerializeField] private Color m_Color = Color.white;
		[SerializeField] private bool m_RaycastTarget = true;
		[SerializeField] private Material m_Material;

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
		public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
		/// <summary>
		/// With no material set this gives null, unlike Unity, whose getter falls back to the
		/// graphic's default material.
		/// </summary>
		public virtual Material material { get { return m_Material; } set { m_Material = value; } }
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public abstract class MaskableGraphic : Graphic {
	}

	public class Text : MaskableGraphic {
		[SerializeField] private string m_Text = "";

		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
	}

	public class Image : MaskableGraphic {
		[SerializeField] private Sprite m_Sprite;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
	}
}
