/*
 * Registers a query that finds the DistrictVisualElements with a given district id among the
 * inspector-assigned elements, and removes it on destroy.
 */
using UnityEngine;
using Common;
using Common.Query;

namespace Game {
	internal class DistrictVisualElementsManager : MonoBehaviour {
		[SerializeField]
		private DistrictVisualElements[] elements;

		void Awake() {
			Assertion.Assert(elements.Length > 0);
			
			QuerySystem.RegisterResolver("GetDistrictVisualElement", delegate(IQueryRequest request, IMutableQueryResult result) {
				string districtId = (string) request.GetParameter("DistrictId");
				result.Set(Find(districtId));
			});
		}
		
		void OnDestroy() {
			QuerySystem.RemoveResolver("GetDistrictVisualElement");
		}
		
		/// <summary>
		/// Linear search that returns the first match; an unknown id fails the assertion and yields
		/// null.
		/// </summary>
		private DistrictVisualElements Find(string districtId) {
			for (int i = 0; i < elements.Length; i++) {
				if (elements[i].DistrictId.Equals(districtId)) {
					return elements[i];
				}
			}
			Assertion.Assert(false, "Can't find DistrictVisualElements with id " + districtId);
			return null;
		}
	}
}
