/*
 * Registers a touch-release handler; the handler compares the token's candidate with the manager's
 * current candidate by reference.
 */
using UnityEngine;

namespace Game
{
	[RequireComponent(typeof(BoundedTouchRoutines))]
	public class OpenActionsPanelOnTouch : MonoBehaviour
	{
		[SerializeField]
		private StaffTokenView requester;

		private Transform selfTransform;

		[SerializeField]
		private Vector3 positionOffset = new Vector3(0, 1, 0);

		private void Awake()
		{
			Assertion.AssertNotNull(this.requester);
			this.selfTransform = this.transform;

			BoundedTouchRoutines touchRoutine = GetComponent<BoundedTouchRoutines>();
			Assertion.AssertNotNull(touchRoutine);

			touchRoutine.AddTouchReleasedInsideAction(this.OnTouchReleased);
		}

		private void OnTouchReleased()
		{
			CandidatesManagerViewModel candidateManager = this.requester.Staff.ParentCandidate.ParentCandidatesManager;

			// The object casts force a reference comparison, so any overloaded equality is
			// bypassed.
			if ((object) candidateManager.CurrentCandidate != (object) this.requester.Staff.ParentCandidate)
			{
				return;
			}
		}
	}
}
