/*
 * Shows one issue's icon and value, plus a concern display for each district that has a concern
 * about that issue. UpdateDisplay stores the issue name, kills the concern displays from the last
 * refresh, then dispatches a traversal signal that carries this object as the visitor. Each
 * district view passed to Visit that has the concern gets a pooled concern display, parented under
 * the concerns root and tracked for the next cleanup. The issue name has to be stored before the
 * traversal, because Visit reads it.
 */
namespace Game {
	using Common;
	using Common.Query;
	using Common.Utils;
	using UnityEngine;
	using UnityEngine.UI;

	public class CandidateIssueDisplay : MonoBehaviour, IVisitor<DistrictIslandView> {
		private const string CANDIDATE_DISTRICT_CONCERN_DISPLAY_PREFAB = "CandidateDistrictConcernDisplay";

		[SerializeField]
		private Image issueIcon;

		[SerializeField]
		private Text issueValueLabel;

		[SerializeField]
		private Transform districtConcernsRoot;

		[SerializeField]
		private PrefabManager candidateIssueDisplayPool;

		private SimpleList<CandidateDistrictConcernDisplay> districtDisplays;
		private string issueName;

		private void Awake () {
			// Assertions:
			Assertion.AssertNotNull(issueIcon);
			Assertion.AssertNotNull(issueValueLabel);
			Assertion.AssertNotNull(districtConcernsRoot);
			Assertion.AssertNotNull(candidateIssueDisplayPool);
		}

		public void UpdateDisplay (IssueViewModel issue) {
			IQueryRequest request = QuerySystem.Start("GetIssueIconSprite");
			request.AddParameter("Name", issue.Name);
			Sprite sprite = QuerySystem.Complete<Sprite>(request);

			issueIcon.sprite = sprite;
			issueValueLabel.text = issue.Value.ToString();
			this.issueName = issue.Name;

			UpdateDistrictDisplays();
		}

		private void UpdateDistrictDisplays () {
			// The list is created on the first refresh, before any Visit call can add to it.
			if (districtDisplays == null) {
				districtDisplays = new SimpleList<CandidateDistrictConcernDisplay>();
			}

			// Clean up.
			for (int i = 0; i < districtDisplays.Count; i++) {
				districtDisplays[i].Kill();
			}
			districtDisplays.Clear();

			// Fetch new data.
			IVisitor<DistrictIslandView> visitor = this;

			Common.Signal.Signal signal = GameSignals.TRAVERSE_DISTRICT_ISLAND_VIEWS;
			// The signal object is shared, so it is cleared first to keep parameters from an
			// earlier dispatch from riding along with the visitor.
			signal.ClearParameters();
			signal.AddParameter("Visitor", visitor);
			signal.Dispatch();
		}

		public void Visit (DistrictIslandView district) {
			// Districts without a concern for the stored issue get no display.
			if (!district.District.HasConcern(issueName)) {
				return;
			}

			// Grab a concern display from the pool.
			GameObject obj = candidateIssueDisplayPool.Request(CANDIDATE_DISTRICT_CONCERN_DISPLAY_PREFAB);
			obj.transform.parent = districtConcernsRoot;
			CandidateDistrictConcernDisplay concernDisplay = obj.GetComponent<CandidateDistrictConcernDisplay>();
			Assertion.AssertNotNull(concernDisplay);

			concernDisplay.UpdateDisplay(district.District.FindConcern(this.issueName));
			districtDisplays.Add(concernDisplay);
		}
	}
}
