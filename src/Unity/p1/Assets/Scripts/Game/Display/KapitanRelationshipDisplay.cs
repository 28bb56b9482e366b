/*
 * Shows a patron's relationship value toward one candidate as a marker placed between two end
 * points, with the perspective candidate's avatar on the right and the opponent's on the left. The
 * overloads find the patron by type or by index in a district and then funnel into the
 * patron-based UpdateDisplay, which sets the value, the optional patron icon and the avatars.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game {
	public class KapitanRelationshipDisplay : MonoBehaviour {
		/// <summary>
		/// Upper end of the relationship scale; UpdateValue divides by the same 100 to place the
		/// marker.
		/// </summary>
		public const int MAX_KAPITAN_RELATIONSHIP = 100;
		
		[SerializeField]
		private Transform valueTransform;
		
		[SerializeField]
		private Text valueLabel;
		
		[SerializeField]
		private Transform leftEnd;
		
		[SerializeField]
		private Transform rightEnd;
		
		[SerializeField]
		private CandidateAvatarDisplay leftCandidateAvatar;
		
		[SerializeField]
		private CandidateAvatarDisplay rightCcandidateAvatar;

		[SerializeField]
		private PatronIconDisplay patronIcon;

		void Awake() {
			Assertion.AssertNotNull(valueTransform);
			Assertion.AssertNotNull(valueLabel);
			Assertion.AssertNotNull(leftEnd);
			Assertion.AssertNotNull(rightEnd);
			Assertion.AssertNotNull(leftCandidateAvatar);
			Assertion.AssertNotNull(rightCcandidateAvatar);
		}
		
		public void UpdateDisplay(DistrictViewModel district, PatronType type, CandidateViewModel candidatePerspective) {
			PatronViewModel patron = district.FindPatronByType(type);
			UpdateDisplay(patron, candidatePerspective);
		}
		
		public void UpdateDisplay(DistrictViewModel district, int index, CandidateViewModel candidatePerspective) {
			UpdateDisplay(district.Patrons[index], candidatePerspective);
		}
		
		public void UpdateDisplay(PatronViewModel patron, CandidateViewModel candidatePerspective) {
			// Reads the patron's relationship toward the perspective candidate, looked up by that
			// candidate's Identifier.
			int candidateValue = patron.FindRelationship(candidatePerspective.Identifier).Value;
			UpdateValue(candidateValue);
			
			// The patron icon is optional and, unlike the other references, is not asserted in
			// Awake.
			if (patronIcon != null) {
				patronIcon.UpdateDisplay(patron);
			}
			
			ChangePerspective(candidatePerspective);
		}
		
		public void UpdateValue(int candidateValue) {
			// A value of 25 gives 0.25, placing the marker a quarter of the way from leftEnd to
			// rightEnd; Vector3.Lerp clamps to 0..1, so out-of-range values pin the marker to an
			// end while the label still shows the raw number.
			float rate = candidateValue / 100f;
			valueTransform.position = Vector3.Lerp(leftEnd.position, rightEnd.position, rate);
			valueLabel.text = candidateValue.ToString();
		}
		
		public void ChangePerspective(CandidateViewModel candidatePerspective) {
			// The perspective candidate sits on the right, next to the position a value of 100
			// maps to.
			leftCandidateAvatar.UpdateDisplay(candidatePerspective.Opponent);
			rightCcandidateAvatar.UpdateDisplay(candidatePerspective);
		}
	}
}
