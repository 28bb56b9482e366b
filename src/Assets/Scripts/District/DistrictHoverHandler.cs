/*
 * Logs a debug message when the pointer enters or leaves a district.
 */
using UnityEngine;


using Common.Fsm;
using Common.Query;


namespace Game {
	public class DistrictHoverHandler : MonoBehaviour {
		public DistrictHoverHandler() {
		}

		public void OnHoverEnter () {
			Debug.Log ("Hover Enter");
		}

		public void OnHoverExit () {
			Debug.Log ("Hover Exit");
		}
	}
}
