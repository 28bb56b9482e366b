/*
 * Pooled view of one district's concern. It asks the query system for the district's small icon by
 * the district identifier and shows the concern level as text. Kill hands the object back through
 * its SwarmItem, which RequireComponent keeps on the same object.
 */
namespace Game {
	using Common;
	using Common.Query;
	using UnityEngine;
	using UnityEngine.UI;

	[RequireComponent(typeof(SwarmItem))]
	public class CandidateDistrictConcernDisplay : MonoBehaviour {
		[SerializeField]
		private Image districtIcon;

		[SerializeField]
		private Text concernMultiplierLabel;

		private SwarmItem swarm;

		private void Awake () {
			// Assertions:
			Assertion.AssertNotNull(districtIcon);
			Assertion.AssertNotNull(concernMultiplierLabel);

			// References:
			swarm = GetComponent<SwarmItem>();
		}

		public void UpdateDisplay (ConcernViewModel concern) {
			IQueryRequest request = QuerySystem.Start("GetSmallDistrictIconSprite");
			request.AddParameter("Name", concern.ParentDistrict.Identifier);
			Sprite sprite = QuerySystem.Complete<Sprite>(request);

			districtIcon.sprite = sprite;
			concernMultiplierLabel.text = concern.Level.ToString();
		}

		public void Kill () {
			swarm.Kill();
		}
	}
}
