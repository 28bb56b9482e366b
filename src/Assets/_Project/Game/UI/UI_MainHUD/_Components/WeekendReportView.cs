/*
 * Keeps weekly vote tallies through the base view's commands and shows the latest one. BEGIN_SETUP
 * runs the reset command; PROCESS_WEEKEND_REPORT sums every district's reputation for each
 * candidate and its undecided voters and appends that tally; OPEN_WEEKEND_REPORT writes the newest
 * tally into the labels and shows the root; CLOSE_WEEKEND_REPORT hides it. Each listener added in
 * Awake is removed in OnDestroy.
 */
using Common;
using Common.Signal;
using Game;
using UnityEngine;
using UnityEngine.UI;

// Weekly standings: a tally of votes is recorded at each PROCESS_WEEKEND_REPORT and the report
// is shown on OPEN_WEEKEND_REPORT until it is closed.
public class WeekendReportView : WeekendReportViewViewBase {
	[SerializeField] private GameObject root;
	[SerializeField] private Text candidate1Label;
	[SerializeField] private Text candidate2Label;
	[SerializeField] private Text undecidedLabel;

	public override void Awake() {
		base.Awake();

		Assertion.AssertNotNull(root);
		// Hidden until OPEN_WEEKEND_REPORT arrives.
		root.SetActive(false);

		GameSignals.BEGIN_SETUP.AddListener(OnBeginSetup);
		GameSignals.PROCESS_WEEKEND_REPORT.AddListener(OnProcessWeekendReport);
		GameSignals.OPEN_WEEKEND_REPORT.AddListener(OnOpenWeekendReport);
		GameSignals.CLOSE_WEEKEND_REPORT.AddListener(OnCloseWeekendReport);
	}

	public override void OnDestroy() {
		base.OnDestroy();

		GameSignals.BEGIN_SETUP.RemoveListener(OnBeginSetup);
		GameSignals.PROCESS_WEEKEND_REPORT.RemoveListener(OnProcessWeekendReport);
		GameSignals.OPEN_WEEKEND_REPORT.RemoveListener(OnOpenWeekendReport);
		GameSignals.CLOSE_WEEKEND_REPORT.RemoveListener(OnCloseWeekendReport);
	}

	private void OnBeginSetup(ISignalParameters parameters) {
		ExecuteReset();
	}

	private void OnProcessWeekendReport(ISignalParameters parameters) {
		CandidatesManagerViewModel candidatesManager = WeekendReport.ModelCenter.CandidatesManager;
		DistrictsManagerViewModel districtsManager = WeekendReport.ModelCenter.DistrictsManager;

		VoteTallyViewModel tally = new VoteTallyViewModel();
		tally.Candidate1 = 0;
		tally.Candidate2 = 0;
		tally.Undecided = 0;
		// Example: two districts with reputations 100 and 80, and 50 and 70, and with 20 and 30
		// undecided voters give a tally of 150, 150 and 50.
		for (int i = 0; i < districtsManager.CurrentMapDistricts.Count; i++) {
			DistrictViewModel district = districtsManager.CurrentMapDistricts[i];
			tally.Candidate1 += district.FindReputation(candidatesManager.Candidate1.Identifier).Value;
			tally.Candidate2 += district.FindReputation(candidatesManager.Candidate2.Identifier).Value;
			// Undecided counts are added as stored, negative values included.
			tally.Undecided += district.UndecidedVoterCount;
		}

		ExecuteAddTally(tally);
	}

	private void OnOpenWeekendReport(ISignalParameters parameters) {
		int count = WeekendReport.TallyList.Count;
		// With no tally yet, the labels keep their previous text and the report still opens.
		if (count > 0) {
			VoteTallyViewModel latest = WeekendReport.TallyList[count - 1];
			candidate1Label.text = TextUtils.AsCommaSeparated(latest.Candidate1);
			candidate2Label.text = TextUtils.AsCommaSeparated(latest.Candidate2);
			undecidedLabel.text = TextUtils.AsCommaSeparated(latest.Undecided);
		}

		root.SetActive(true);
		// Fired after the report is visible.
		GameSignals.TUTORIAL_WEEKEND_REPORT.Dispatch();
	}

	private void OnCloseWeekendReport(ISignalParameters parameters) {
		root.SetActive(false);
		GameSignals.WEEKEND_REPORT_CLOSED.Dispatch();
	}
}
