/*
 * Tracks the event displays spawned for one panel: Add requests a prefab by name from the pool,
 * parents it under the given RectTransform and records its EventDisplay; UpdateDisplays refreshes
 * every one, and Clear kills each through SwarmItem and empties the list.
 */
using UnityEngine;
using Common.Utils;

namespace Game
{
	internal class EventDisplayContainer
	{
		public EventDisplayContainer(PrefabManager displayPool, RectTransform parent)
		{
			this.displayPool = displayPool;
			this.parent = parent;
		}

		public void Clear()
		{
			for (int i = 0; i < displayObjects.Count; i++)
			{
				displayObjects[i].GetComponent<SwarmItem>().Kill();
			}
			displayObjects.Clear();
		}

		public GameObject Add(string displayName)
		{
			GameObject displayObject = displayPool.Request(displayName);
			displayObject.transform.parent = parent;
			// Scale is reset to one after reparenting; the prefab must carry an EventDisplay
			// (asserted) and a SwarmItem for Clear.
			displayObject.transform.localScale = VectorUtils.ONE;

			EventDisplay eventDisplay = displayObject.GetComponent<EventDisplay>();
			Assertion.AssertNotNull(eventDisplay);
			displayObjects.Add(eventDisplay);

			return displayObject;
		}

		public void UpdateDisplays()
		{
			for (int i = 0; i < displayObjects.Count; i++)
			{
				displayObjects[i].UpdateDisplay();
			}
		}

		private readonly PrefabManager displayPool;
		private readonly RectTransform parent;
		private readonly SimpleList<EventDisplay> displayObjects = new SimpleList<EventDisplay>();
	}
}
