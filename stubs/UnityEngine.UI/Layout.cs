// Stand-in for Unity (UnityEngine.UI): ScrollRect and LayoutElement. They hold their settings; no layout is computed.
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	public class ScrollRect : UIBehaviour {
		[SerializeField] private Scrollbar m_VerticalScrollbar;

		public Scrollbar verticalScrollbar { get { return m_VerticalScrollbar; } set { m_VerticalScrollbar = value; } }
	}

	public class LayoutElement : UIBehaviour {
		[SerializeField] private float m_MinWidth = -1f;
		[SerializeField] private float m_MinHeight = -1f;

		public float minWidth { get { return m_MinWidth; } set { m_MinWidth = value; } }
		public float minHeight { get { return m_MinHeight; } set { m_MinHeight = value; } }
	}
}
