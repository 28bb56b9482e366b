/*
 * Asserts that a DistrictsDataManager is assigned and starts a coroutine that waits one frame and
 * then ends.
 */
using UnityEngine;
using System.Collections;

namespace Game {
	internal class DistrictsLoader : MonoBehaviour {
		[SerializeField]
		private DistrictsDataManager dataManager;

		void Awake() {
			Assertion.AssertNotNull(dataManager);
			
			StartCoroutine(LoadDistricts());
		}
		
		private IEnumerator LoadDistricts() {
			yield return null;
		}
	}
}
