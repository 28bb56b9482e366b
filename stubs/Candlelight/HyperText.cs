// Stand-in for Candlelight's HyperText (rich UI text with links for Unity): a Text that holds its text and quad material
// and raises its link events (clicked, entered, exited) to the listeners wired to them when they are invoked.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Candlelight.UI {
	public class HyperText : Text {
		// The link an event is about: the name given in the text's <a name="..."> tag.
		public class LinkInfo {
			private readonly string name;

			public LinkInfo(string name) {
				this.name = name;
			}

			public string Name {
				get { return name; }
			}
		}

		// Listeners (source, link) in the order they were added; Invoke calls them all.
		public class HyperlinkEvent {
			private readonly List<Action<HyperText, LinkInfo>> listeners = new List<Action<HyperText, LinkInfo>>();

			public void AddListener(Action<HyperText, LinkInfo> call) {
				listeners.Add(call);
			}

			public void RemoveListener(Action<HyperText, LinkInfo> call) {
				listeners.Remove(call);
			}

			public void Invoke(HyperText source, LinkInfo link) {
				foreach (Action<HyperText, LinkInfo> call in listeners.ToArray()) {
					call(source, link);
				}
			}
		}

		[SerializeField] private Material m_QuadMaterial;
		private readonly HyperlinkEvent clickedLink = new HyperlinkEvent();
		private readonly HyperlinkEvent enteredLink = new HyperlinkEvent();
		private readonly HyperlinkEvent exitedLink = new HyperlinkEvent();

		// The material the inline quads (icons) are drawn with; null for the default.
		public Material QuadMaterial {
			get { return m_QuadMaterial; }
			set { m_QuadMaterial = value; }
		}

		public HyperlinkEvent ClickedLink {
			get { return clickedLink; }
		}

		public HyperlinkEvent EnteredLink {
			get { return enteredLink; }
		}

		public HyperlinkEvent ExitedLink {
			get { return exitedLink; }
		}
	}
}
