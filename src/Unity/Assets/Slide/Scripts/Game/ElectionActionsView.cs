/*
 * Switches a HUD between two groups of action objects: election actions show when the campaign day
 * count is zero or below, and non-election actions show otherwise. Awake asserts that both groups
 * are non-empty.
 */
using UnityEngine;

public class ElectionActionsView : ElectionActionsViewViewBase {
	[SerializeField] private GameObject[] nonElectionActions;
	[SerializeField] private GameObject[] electionActions;

	public override void Awake() {
		base.Awake();
		Assertion.Assert(nonElectionActions.Length > 0);
		Assertion.Assert(electionActions.Length > 0);
	}

	public override void OnDestroy() {
		base.OnDestroy();
	}

	public override void DayCountChanged(int value) {
		// Reads CampaignManager.DayCount instead of the passed value.
		if (CampaignManager.DayCount > 0) {
			SetActive(electionActions, false);
			SetActive(nonElectionActions, true);
		} else {
			SetActive(electionActions, true);
			SetActive(nonElectionActions, false);
		}
	}

	private void SetActive(GameObject[] objects, bool active) {
		for(int i = 0; i < objects.Length; ++i) {
			objects[i].SetActive(active);
		}
	}
}
