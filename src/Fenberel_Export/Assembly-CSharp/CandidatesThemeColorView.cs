/*
 * Recolors a set of images to match the candidate chosen during setup, picking a color set id by
 * the candidate's ManagerIndex.
 */
using UnityEngine;

public class CandidatesThemeColorView : CandidatesThemeColorViewViewBase {
	[SerializeField] private Game.ImageCollectionColorSetter colorSetter;
	
	[SerializeField] private string[] setIds = new string[] {
		"FirstPlayer",
		"SecondPlayer" };

	public override void Awake() {
		base.Awake();

		Common.Assertion.AssertNotNull(colorSetter);
	}

	public override void CandidateForSetupChanged(CandidateViewModel newCandidate) {
		if (newCandidate == null) {
			return;
		}

		// With the default array, ManagerIndex 0 gives FirstPlayer and 1 gives SecondPlayer.
		string setId = setIds[newCandidate.ManagerIndex];
		colorSetter.Apply(setId);
	}
}
