/*
 * Drives the setup screen where the candidate splits a fixed pool of points between two platform
 * issues and picks a concern for each. The local issues array and remainingPoints form the working
 * copy, which increments, decrements and random picks edit. ApplyToViewModel pushes both issues to
 * the candidate through ExecuteChangeCandidateForSetupIssue, and UpdateDisplay refreshes the
 * labels and unlocks Next only once every point is spent. Open chooses between a fresh allocation
 * and the candidate's saved one, shows only the highlighter for the selected district set, and
 * starts a coroutine for the headquarters display. Other signals reset, relocalize and close the
 * panel.
 */
using Common;
using Common.Signal;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlatformSelectionView : PlatformSelectionViewViewBase {

    [SerializeField]
    private Text headquartersLabel;
	[SerializeField]
	private Text remainingPointsLabel;
	[SerializeField]
	private Text[] issueValueLabels;
	[SerializeField]
	private Game.ConcernSelector[] concernSelectors;
	[SerializeField]
	private Game.MatchingConcernDistrictHighlighter[] districtHighlighters;
	[SerializeField]
	private Game.DistrictsWithConcernHighlighter[] concernHighlighters;
	/// <summary>
	/// Set by Open to whichever serialized highlighter matches the selected district set.
	/// </summary>
	private Game.MatchingConcernDistrictHighlighter selectedDistrictsHighlighter;

	[SerializeField]
	private Button nextButton;
    [SerializeField]
    private Game.HoverTextDispatcher nextButtonHover;
    [SerializeField]
	private Game.IconDisplay startingDistrictStructure;
    
	/// <summary>
	/// One reusable command payload; each use overwrites its index, name and value before
	/// executing.
	/// </summary>
	private ChangeIssueData changeIssueData = new ChangeIssueData();

	private int remainingPoints;
	private IssueViewModel[] issues;

    private const string HEADQUARTERS = "Headquarters";

    private const int PLATFORM_COUNT = 2;
	private const int MIN_PLATFORM_VALUE = 1;

	public override void Awake() {
		base.Awake();
		Assertion.AssertNotNull(remainingPointsLabel);
		Assertion.AssertNotNull(districtHighlighters.Length > 0);
		Assertion.Assert(issueValueLabels.Length == PLATFORM_COUNT);
		Assertion.Assert(concernSelectors.Length == PLATFORM_COUNT);
		Assertion.Assert(concernHighlighters.Length == PLATFORM_COUNT);
		Assertion.AssertNotNull(nextButton);
        Assertion.AssertNotNull(nextButtonHover);
        Assertion.AssertNotNull(startingDistrictStructure);
        Assertion.AssertNotNull(headquartersLabel);

        issues = new IssueViewModel[PLATFORM_COUNT];
		for (int i = 0; i < PLATFORM_COUNT; i++) {
			issues[i] = new IssueViewModel();
		}

		Game.GameSignals.START_NEW_GAME.AddListener(ResetGame);
		Game.GameSignals.OPEN_PLATFORM_SELECTION_SETUP.AddListener(Open);
		Game.GameSignals.CANDIDATES_INITIALIZED.AddListener(OnCandidatesInitialized);
		Game.GameSignals.DISTRICTS_LOADED.AddListener(OnDistrictsLoaded);
        Game.GameSignals.LANGUAGE_CHANGED.AddListener(OnLanguageChanged);
        Game.GameSignals.CLEAR_SETUP_PANELS.AddListener(OnClearSetupPanels);

    }

    public override void OnDestroy() {
        base.OnDestroy();
		Game.GameSignals.START_NEW_GAME.RemoveListener(ResetGame);
		Game.GameSignals.OPEN_PLATFORM_SELECTION_SETUP.RemoveListener(Open);
		Game.GameSignals.CANDIDATES_INITIALIZED.RemoveListener(OnCandidatesInitialized);
		Game.GameSignals.DISTRICTS_LOADED.RemoveListener(OnDistrictsLoaded);
        Game.GameSignals.LANGUAGE_CHANGED.RemoveListener(OnLanguageChanged);
        Game.GameSignals.CLEAR_SETUP_PANELS.RemoveListener(OnClearSetupPanels);
    }

	private void Open(ISignalParameters parameters) {
		CandidateViewModel candidate = ModelCenter.CandidatesManager.CandidateForSetup;
		// Below stage 3 the allocation starts over; otherwise the saved issues are restored with
		// no points left.
		if (candidate.SetupStage < 3) {
			Reset();

		} else {
			UpdateToSelectedPlatforms();
		}
        headquartersLabel.text = Game.LocalizationCenter.GetTranslation(HEADQUARTERS) + ":";
        string districtSet = ModelCenter.DistrictsManager.SelectedDistrictSet;
		Assertion.AssertNotEmpty(districtSet);
		for (int i = 0; i < districtHighlighters.Length; i++) {
			Game.MatchingConcernDistrictHighlighter highlighter = districtHighlighters[i];
			if (districtSet.Equals(highlighter.DistrictSetId)) {
				selectedDistrictsHighlighter = highlighter;
				selectedDistrictsHighlighter.gameObject.Activate();
			} else {
				highlighter.gameObject.Deactivate();
			}
		}

		// Only the first platform's concern highlighter is triggered on open.
		concernHighlighters[0].HighlightDistricts();
		ApplyToViewModel();
		UpdateDisplay();

        StartCoroutine(UpdateStartingDistrictDisplay(ModelCenter.CandidatesManager.CandidateForSetup));
    }

	private void UpdateToSelectedPlatforms() {
		CandidateViewModel candidate = ModelCenter.CandidatesManager.CandidateForSetup;
		// Copies as many issues as the candidate has; the two-slot arrays assume no more than
		// PLATFORM_COUNT.
		for (int i = 0; i < candidate.Issues.Count; i++) {
			IssueViewModel issue = candidate.Issues[i];
			issues[i].Name = issue.Name;
			issues[i].Value = issue.Value;
			issueValueLabels[i].text = issue.Value.ToString();
			concernSelectors[i].SelectConcern(issue.Name);
		}
		remainingPoints = 0;
		remainingPointsLabel.text = remainingPoints.ToString();
	}

	private void ResetGame(ISignalParameters parameters) {
		Reset();
	}

	private void OnDistrictsLoaded(ISignalParameters parameters) {
		for (int i = 0; i < districtHighlighters.Length; i++) {
			districtHighlighters[i].Init(ModelCenter.DistrictsManager);
		}
	}

	private void OnCandidatesInitialized(ISignalParameters parameters) {
		CandidateViewModel candidate = ModelCenter.CandidatesManager.CandidateForSetup;
		for (int i = 0; i < candidate.Issues.Count; i++) {
			concernSelectors[i].SelectConcern(candidate.Issues[i].Name);
		}
	}

	private void Reset() {
		for (int i = 0; i < PLATFORM_COUNT; i++) {
			issues[i].Value = MIN_PLATFORM_VALUE;
		}
		// Each issue starts at the minimum of 1, so those points come out of the pool; for
		// example, a pool of 10 leaves 8 to spend. No display refresh happens here.
		remainingPoints = candidatePlatformIssuePoints.Value;
		remainingPoints -= PLATFORM_COUNT;
	}

	public void IncrementPlatform(int issueIndex) {
		if (remainingPoints > 0) {
			remainingPoints--;
			issues[issueIndex].Value += 1;
		} else {
			// With no spare points, a point moves from the other issue instead, never taking it
			// below the minimum. Example: values 3 and 5 become 4 and 4 when issue 0 is
			// incremented, while values 7 and 1 stay unchanged.
			int otherIssueIndex = ResolveOtherIssueIndex(issueIndex);
			if (issues[otherIssueIndex].Value > MIN_PLATFORM_VALUE) {
				issues[otherIssueIndex].Value--;
				issues[issueIndex].Value += 1;
			}

		}
		ApplyToViewModel();
		UpdateDisplay();
	}

	private int ResolveOtherIssueIndex(int index) {
		// With two issues this maps 0 to 1 and 1 to 0.
		return (index + 1) % issues.Length;
	}

	public void DecrementPlatform(int issueIndex) {
		if (issues[issueIndex].Value > MIN_PLATFORM_VALUE) {
			issues[issueIndex].Value--;
			remainingPoints++;
			ApplyToViewModel();
			UpdateDisplay();
		}
	}

	public void AssignPlatform(int issueIndex, int value) {
		// No bounds or pool check is made and the view model is not updated; callers adjust
		// remainingPoints themselves.
		issues[issueIndex].Value = value;
		UpdateDisplay();
	}

	private void UpdateDisplay() {
		remainingPointsLabel.text = remainingPoints.ToString();
		for (int i = 0; i < issueValueLabels.Length; i++) {
			UpdateIssueDisplay(i);
		}

		// Next unlocks only when the whole pool is spent; otherwise its hover points to the
		// AllocateToContinue text.
		nextButton.interactable = (remainingPoints == 0);

		nextButtonHover.TextId = nextButton.interactable ? null : "AllocateToContinue"; 

		Game.GameSignals.ISSUES_SELECTION_CHANGED.Dispatch();
	}

	private void UpdateIssueDisplay(int index) {
		issueValueLabels[index].text = issues[index].Value.ToString();
	}

	public void OnChangePlatform(int index) {
		// Only the changed issue is pushed, together with its current point value.
		issues[index].Name = concernSelectors[index].SelectedConcern.Id;
		changeIssueData.Index = index;
		changeIssueData.Issue.Name = issues[index].Name;
		changeIssueData.Issue.Value = issues[index].Value;
		ExecuteChangeCandidateForSetupIssue(changeIssueData);
		Game.GameSignals.ISSUES_SELECTION_CHANGED.Dispatch();
	}

	private void OnLanguageChanged(ISignalParameters parameters) {
		for (int i = 0; i < concernSelectors.Length; i++) {
			concernSelectors[i].UpdateDisplay();
		}
	}

	public void DoBack() {
		Game.GameSignals.CLOSE_PLATFORM_SELECTION_SETUP.Dispatch();
        Game.GameSignals.OPEN_MAP_SELECTION_SETUP.Dispatch();
    }

    public void DoNext() {
		// Pushes the final values before switching panels, so the candidate holds them when the
		// staff setup opens.
		ApplyToViewModel();
		Game.GameSignals.CLOSE_PLATFORM_SELECTION_SETUP.Dispatch();
		Game.GameSignals.OPEN_STAFF_SELECTION_SETUP.Dispatch();
	}

	private void ApplyToViewModel() {
		for (int i = 0; i < PLATFORM_COUNT; i++) {
			changeIssueData.Index = i;
			changeIssueData.Issue.Name = concernSelectors[i].SelectedConcern.Id;
			Assertion.AssertNotEmpty(changeIssueData.Issue.Name);
			changeIssueData.Issue.Value = issues[i].Value;
			ExecuteChangeCandidateForSetupIssue(changeIssueData);
		}
	}

	public void DoRandom() {
		// Random.Range with int bounds excludes the maximum, so p1 runs from 1 to pool-1 and p2
		// gets the rest, both at least 1 for a pool of 2 or more. Example: pool 10 and p1 3 gives
		// p2 7.
		int p1 = UnityEngine.Random.Range(1, candidatePlatformIssuePoints.Value);
		int p2 = candidatePlatformIssuePoints.Value - p1;
		// Zeroing the pool before AssignPlatform lets its UpdateDisplay enable Next.
		remainingPoints = 0;
		AssignPlatform(0, p1);
		AssignPlatform(1, p2);
		for (int i = 0; i < concernSelectors.Length; i++) {
			concernSelectors[i].SelectRandom();
			OnChangePlatform(i);
		}
		Game.GameSignals.SELECTED_PLATFORM_CHANGED.Dispatch();
	}

    private void OnClearSetupPanels(ISignalParameters parameters) {
        Game.GameSignals.CLOSE_PLATFORM_SELECTION_SETUP.Dispatch();
    }

    public IEnumerator UpdateStartingDistrictDisplay(CandidateViewModel candidate) {
        // Hidden first and refreshed a frame later; it stays hidden when there is no starting
        // district or no selected district set.
        startingDistrictStructure.gameObject.Deactivate();
        yield return null;

        string localizedFrom = Game.LocalizationCenter.GetTranslation("From");
        if (string.IsNullOrEmpty(candidate.StartingDistrict)) {
            startingDistrictStructure.gameObject.Deactivate();
        } else {
            string districtSet = candidate.ParentCandidatesManager.ParentModelCenter.DistrictsManager.SelectedDistrictSet;
            if (string.IsNullOrEmpty(candidate.ParentCandidatesManager.ParentModelCenter.DistrictsManager.SelectedDistrictSet)) {
                yield return null;
            } else {
                Game.DistrictData data = Game.CoreUtils.GetDistrictData(districtSet, candidate.StartingDistrict);
                startingDistrictStructure.gameObject.Activate();
                startingDistrictStructure.UpdateDisplay(data.Id);
            }
        }
    }

    /// <summary>
    /// Static, so every instance reads the same pool size, looked up by this variable name.
    /// </summary>
    private static readonly Game.IntGameVariable candidatePlatformIssuePoints = new Game.IntGameVariable("CandidatePlatformIssuePoints");
}
