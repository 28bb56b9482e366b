/*
 * A district on the title-screen demo map: it hands out up to eight numbered token slots to staff
 * and links to neighbouring districts, which are the targets of random moves.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	internal class MockGameDistrict : MonoBehaviour
	{
		[SerializeField]
		private DistrictVisualElements visualElement;
		[SerializeField]
		private MockGameDistrict[] neighbors;

		private const int MAX_SLOTS = 8;

		/// <summary>
		/// Maps a slot index (0 to 7) to the staff holding it; its Count is what HasEmptySlot
		/// compares against MAX_SLOTS.
		/// </summary>
		private Dictionary<int, MockGameStaff> occupiedSlotMap = new Dictionary<int, MockGameStaff>();

		private void Awake()
		{
			Assertion.AssertNotNull(visualElement);
			Assertion.Assert(neighbors.Length > 0);
		}

		public bool HasEmptySlot()
		{
			return occupiedSlotMap.Count < MAX_SLOTS;
		}

		/// <summary>
		/// Takes the lowest free index. For example, with slots 0, 1 and 3 taken, the staff gets
		/// slot 2 and that slot transform's position. When the district is full, the assertion
		/// fails and VectorUtils.ZERO is returned.
		/// </summary>
		public Vector3 RequestEmptySlotPosition(MockGameStaff staff)
		{
			for (int i = 0; i < MAX_SLOTS; i++)
			{
				if (!occupiedSlotMap.ContainsKey(i))
				{
					occupiedSlotMap[i] = staff;

					return visualElement.GetTokenSlotTransformAt(i).position;
				}
			}
			Assertion.Assert(false, "There are no empty slots.");
			return VectorUtils.ZERO;
		}

		public void FreeSlot(MockGameStaff staff)
		{
			// If the staff holds no slot here, slotIndex stays -1, Remove finds no such key, and
			// the map is left unchanged.
			int slotIndex = -1;

			foreach (KeyValuePair<int, MockGameStaff> pair in occupiedSlotMap)
			{
				if (pair.Value == staff)
				{
					slotIndex = pair.Key;
				}
			}
			occupiedSlotMap.Remove(slotIndex);
		}

		public MockGameDistrict ResolveRandomNeighbor()
		{
			// Depends on the assertion in Awake that there is at least one neighbour.
			int index = UnityEngine.Random.Range(0, neighbors.Length);
			return neighbors[index];
		}
	}
}
