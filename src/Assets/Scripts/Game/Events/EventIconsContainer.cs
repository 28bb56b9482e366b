/*
 * Manages icons spawned from one pooled prefab under a parent RectTransform; Add sets each icon's
 * sprite and hover text, and Clear kills them through SwarmItem.
 */
using Common.Utils;
using UnityEngine;

namespace Game
{
	internal class EventIconsContainer
	{
		public EventIconsContainer(string prefabName, PrefabManager iconsPool, RectTransform parent)
		{
			this.prefabName = prefabName;
			this.iconsPool = iconsPool;
			this.parent = parent;
			iconsList = new SimpleList<IconDisplay>();
		}
		
		public void Clear()
		{
			for (int i = 0; i < iconsList.Count; i++)
			{
				iconsList[i].GetComponent<SwarmItem>().Kill();
			}
			iconsList.Clear();
		}

		public void Add(Sprite iconSprite, string text)
		{
			GameObject icon = iconsPool.Request(prefabName);
			// The prefab must carry IconDisplay, HoverTextDispatcher and SwarmItem; unlike
			// EventDisplayContainer, the scale is not reset after reparenting.
			icon.transform.parent = parent;
			
			IconDisplay iconDisplay = icon.GetComponent<IconDisplay>();
			iconDisplay.UpdateDisplay(iconSprite);
			
			HoverTextDispatcher hoverTextDispatcher = icon.GetComponent<HoverTextDispatcher>();
			hoverTextDispatcher.ExplicitText = text;

			iconsList.Add(iconDisplay);
		}

		private readonly string prefabName;
		private readonly PrefabManager iconsPool;
		private readonly RectTransform parent;
		private readonly SimpleList<IconDisplay> iconsList;
	}
}
