using System.Collections.Generic;
using Common;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// Hands out copies of its prefabs, requested by prefab name (or index). Each copy carries a SwarmItem;
	/// a killed copy goes back to the inactive list of its prefab and is handed out again before a new copy is made.
	/// </summary>
	public class PrefabManager : MonoBehaviour
	{
		[SerializeField]
		private GameObject[] prefabs = new GameObject[0];

		private readonly Dictionary<string, GameObject> prefabMap = new Dictionary<string, GameObject>();
		private readonly Dictionary<string, Stack<SwarmItem>> inactiveMap = new Dictionary<string, Stack<SwarmItem>>();

		private void Awake()
		{
			Assertion.AssertNotNull(prefabs);

			for (int i = 0; i < prefabs.Length; i++)
			{
				Assertion.AssertNotNull(prefabs[i], "PrefabManager prefab " + i);
				// Keyed by name: of two prefabs with one name the later wins, and Request(index)
				// for the earlier hands out copies of the later.
				prefabMap[prefabs[i].name] = prefabs[i];
				inactiveMap[prefabs[i].name] = new Stack<SwarmItem>();
			}
		}

		public int PrefabCount
		{
			get { return prefabs.Length; }
		}

		/// <summary>
		/// Returns an active copy of the named prefab.
		/// </summary>
		public GameObject Request(string prefabName)
		{
			GameObject prefab;
			Assertion.Assert(prefabMap.TryGetValue(prefabName, out prefab), "PrefabManager " + name + " has no prefab named " + prefabName);

			Stack<SwarmItem> inactive = inactiveMap[prefabName];
			while (inactive.Count > 0 && inactive.Peek() == null) inactive.Pop(); // destroyed with the object it was placed under
			SwarmItem item = inactive.Count > 0 ? inactive.Pop() : CreateCopy(prefab);
			item.gameObject.SetActive(true);
			return item.gameObject;
		}

		/// <summary>
		/// Returns an active copy of the prefab at the specified index.
		/// </summary>
		public GameObject Request(int index)
		{
			Assertion.Assert(index >= 0 && index < prefabs.Length, "PrefabManager " + name + " has no prefab at index " + index);
			return Request(prefabs[index].name);
		}

		/// <summary>
		/// Takes back a killed copy (called by SwarmItem.Kill()).
		/// </summary>
		public void Return(SwarmItem item)
		{
			Stack<SwarmItem> inactive;
			Assertion.Assert(inactiveMap.TryGetValue(item.PrefabName, out inactive), "Not a copy from this pool: " + item.PrefabName);
			// A copy killed twice is stacked once; otherwise two Requests could hand out the same
			// object.
			if (!inactive.Contains(item))
			{
				inactive.Push(item);
			}
		}

		private SwarmItem CreateCopy(GameObject prefab)
		{
			GameObject copy = Instantiate(prefab);
			// Instantiate appends "(Clone)" to the name; the copy keeps the prefab's name instead.
			copy.name = prefab.name;
			// false keeps the prefab's local position, rotation and scale under the manager
			// instead of its world pose.
			copy.transform.SetParent(transform, false);

			SwarmItem item = copy.GetComponent<SwarmItem>();
			// A prefab needs no SwarmItem of its own; one is added to the copy.
			if (item == null)
			{
				item = copy.AddComponent<SwarmItem>();
			}
			item.Init(this, prefab.name);
			return item;
		}
	}
}
