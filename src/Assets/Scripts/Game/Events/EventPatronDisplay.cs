/*
 * Shows how one patron relates to a candidate in the event window. Init stores the patron and the
 * candidate whose perspective is shown, then draws at once. EVENT_RELATIONSHIP_CHANGED signals for
 * other patrons are ignored by a reference comparison; for this patron the bar animates from
 * PreviousValue to CurrentValue over animationDuration.
 */
using Common.Signal;
using Common.Query;
using UnityEngine;

namespace Game
{
	internal class EventPatronDisplay : EventDisplay
	{
		[SerializeField]
		private PatronResultDisplay patronDisplay;

		private PatronViewModel patron;
		private CandidateViewModel candidatePerspective;
		
		[SerializeField]
		private float animationDuration = 2.0f;
		
		private void Awake()
		{
			Assertion.AssertNotNull(patronDisplay);

			GameSignals.EVENT_RELATIONSHIP_CHANGED.AddListener(OnRelationshipChanged);
		}

		private void OnDestroy()
		{
			GameSignals.EVENT_RELATIONSHIP_CHANGED.RemoveListener(OnRelationshipChanged);
		}

		public void Init(PatronViewModel patron, CandidateViewModel candidatePerspective)
		{
			this.patron = patron;
			this.candidatePerspective = candidatePerspective;

			UpdateDisplay();
		}

		public override void UpdateDisplay()
		{
			patronDisplay.UpdateDisplay(patron, candidatePerspective);
		}

		private void OnRelationshipChanged(ISignalParameters parameters)
		{
			PatronViewModel patronParam = parameters.GetParameter("PatronViewModel") as PatronViewModel;
			if (patron != patronParam)
			{
				return;
			}

			// Both values are unboxed as int, so the signal must carry ints under these names.
			int previousRelationship = (int)parameters.GetParameter("PreviousValue");
			int currentRelationship = (int)parameters.GetParameter("CurrentValue");
			patronDisplay.AnimateDisplay(previousRelationship, currentRelationship, animationDuration);
		}
	}
}
