/*
 * Creates and tracks the two candidates' invisible views and answers game-wide signals and named
 * queries about candidates and their staff. Awake subscribes to seven signals and registers eight
 * query resolvers, and OnDestroy removes the same set, so the two lists must be kept in step.
 * PREPARE_CANDIDATES clears both view references, resets, and initializes candidates, during which
 * CandidatesAdded fills candidate1View and candidate2View in creation order. Most handlers then
 * assume both views exist and pass work to them or to the Execute methods.
 */
using UnityEngine;

using UnityEngine.UI;
using Common.Signal;
using Common.Query;
using Game;

public class CandidatesManagerView : CandidatesManagerViewViewBase {
	private CandidateInvisibleView candidate1View;
	private CandidateInvisibleView candidate2View;
	
	private const string CANDIDATE_VIEW_PREFAB = "CandidateInvisibleView";
	/// <summary>
	/// Keyed by candidate Identifier; CandidatesRemoved recycles the view stored under that same
	/// key.
	/// </summary>
	private RecyclingContainer candidateViewsContainer = new RecyclingContainer();

	public override void Awake() {
		base.Awake();

		// connect signals.
		GameSignals.PREPARE_CANDIDATES.AddListener(PrepareCandidates);
		GameSignals.RESOLVE_DISTRICT_CAPTURE_EFFECTS.AddListener(ResolveDistrictCaptureEffects);
		GameSignals.REPUTATION_CHANGED.AddListener(OnReputationChange);
		GameSignals.GAME_SETUP_FINISHED.AddListener(OnGameSetupFinished);
		GameSignals.ELECTION_DAY.AddListener(OnElectionDay);
		GameSignals.DISTRICT_SELECTED_DURING_ELECTION.AddListener(OnDistrictSelectedDuringElection);
		GameSignals.CONSUME_ACTION.AddListener(ConsumeAction);

		// connect queries.
		QuerySystem.RegisterResolver("ResolveStaffTokenView", (request, result) => {
			StaffViewModel staff = (StaffViewModel)request.GetParameter("StaffViewModel");
			result.Set(ResolveStaffTokenView(staff));
		});
		QuerySystem.RegisterResolver("GetCandidateInvisibleView", (request, result) => {
			string candidateId = (string)request.GetParameter("CandidateId");
			// Any id that does not match the first candidate resolves to candidate2View, so an
			// unknown id gets the second view rather than null.
			CandidateInvisibleView view = (candidateId.Equals(candidate1View.Candidate.Identifier)) ? candidate1View : candidate2View;
			result.Set(view);
		});
		QuerySystem.RegisterResolver("ResolveNextDayCommandPoints", (request, result) => {
			result.Set(ResolveNextDayCommandPoints());
		});
		QuerySystem.RegisterResolver("GetCurrentCandidate", (request, result) => {
			result.Set(CandidatesManager.CurrentCandidate);
		});
		QuerySystem.RegisterResolver("GetCandidateViewModel", (request, result) => {
			string id = (string)request.GetParameter("CandidateId");
			result.Set(CandidatesManager.FindCandidate(id));
		});
		QuerySystem.RegisterResolver("AreAllStaffIdle", (request, result) => {
			result.Set(AreAllStaffIdle());
		});
		QuerySystem.RegisterResolver("GetPlayerCorruptionPoints", (request, result) => {
			// Always reads the first candidate's points, not the current candidate's.
			result.Set(CandidatesManager.Candidate1.CorruptionPoints);
		});
		QuerySystem.RegisterResolver("GetStaffViewModel", (request, result) => {
			string staffId = request.GetParameter("StaffId") as string;
			result.Set(FindStaffViewModel(staffId));
		});
	}

	public override void OnDestroy() {
		base.OnDestroy();

		// disconnect signals.
		GameSignals.PREPARE_CANDIDATES.RemoveListener(PrepareCandidates);
		GameSignals.RESOLVE_DISTRICT_CAPTURE_EFFECTS.RemoveListener(ResolveDistrictCaptureEffects);
		GameSignals.REPUTATION_CHANGED.RemoveListener(OnReputationChange);
		GameSignals.GAME_SETUP_FINISHED.RemoveListener(OnGameSetupFinished);
		GameSignals.ELECTION_DAY.RemoveListener(OnElectionDay);
		GameSignals.DISTRICT_SELECTED_DURING_ELECTION.RemoveListener(OnDistrictSelectedDuringElection);
		GameSignals.CONSUME_ACTION.RemoveListener(ConsumeAction);

		// disconnect queries.
		QuerySystem.RemoveResolver("ResolveStaffTokenView");
		QuerySystem.RemoveResolver("GetCandidateInvisibleView");
		QuerySystem.RemoveResolver("ResolveNextDayCommandPoints");
		QuerySystem.RemoveResolver("GetCurrentCandidate");
		QuerySystem.RemoveResolver("GetCandidateViewModel");
		QuerySystem.RemoveResolver("AreAllStaffIdle");
		QuerySystem.RemoveResolver("GetPlayerCorruptionPoints");
		QuerySystem.RemoveResolver("GetStaffViewModel");
	}

	public override void CandidatesAdded(CandidateViewModel candidate) {
		CandidateInvisibleView view = InstantiateView(CANDIDATE_VIEW_PREFAB, candidate) as CandidateInvisibleView;
		candidateViewsContainer.Add(candidate.Identifier, view);
		view.name = "Candidate." + CandidatesManager.Candidates.Count;

		// Candidates.Count already includes the new candidate here, so the first one added fills
		// candidate1View and is named Candidate.1, and the second fills candidate2View and is
		// named Candidate.2; a third add fails the assertion.
		if (CandidatesManager.Candidates.Count == 1) {
			candidate1View = view;
		}
		else if (CandidatesManager.Candidates.Count == 2) {
			candidate2View = view;
		}
		else {
			Common.Assertion.Assert(false, "More than 2 candidates has been created. This can't be.");
		}
	}

	public override void CandidatesRemoved(CandidateViewModel candidate) {
		candidateViewsContainer.Recycle(candidate.Identifier);
	}

	private void PrepareCandidates(ISignalParameters parameters) {
		// References are cleared before ExecuteReset so that CandidatesAdded, run during
		// initialization, assigns fresh views by count.
		candidate1View = null;
		candidate2View = null;
		
		ExecuteReset();

		bool isLoadingGame = QuerySystem.Query<bool>("IsLoadingGame");
		// When a saved game is loading, PROCESS_LOAD_CANDIDATES is dispatched ahead of
		// ExecuteInitializeCandidates.
		if (isLoadingGame) {
			GameSignals.PROCESS_LOAD_CANDIDATES.Dispatch();
		}
		
		ExecuteInitializeCandidates();
	}

	public override void CurrentCandidateChanged(CandidateViewModel currentCandidate) {
		// A null candidate is ignored, leaving _CurrentCandidate and both views' staff states
		// unchanged.
		if (currentCandidate == null) {
			return;
		}

		CandidateInvisibleView view = ResolveView(currentCandidate);
		_CurrentCandidate = view;

		// Staff of the new current candidate are enabled only when LoadedCandidates is empty,
		// while the other candidate's staff are disabled for every non-null candidate.
		if (CandidatesManager.LoadedCandidates.Count == 0) {
			view.EnableStaff();
		}

		CandidateInvisibleView otherView = ResolveOtherView(view);
		otherView.DisableStaff();
	}

	private CandidateInvisibleView ResolveView(CandidateViewModel model) {
		if (candidate1View.Candidate.Identifier.Equals(model.Identifier)) {
			return candidate1View;
		}
		if (candidate2View.Candidate.Identifier.Equals(model.Identifier)) {
			return candidate2View;
		}

		// Reached when the model matches neither view; the caller then receives null.
		Common.Assertion.Assert(false, "Can't resolve view for the specified model: " + model.Identifier);
		return null;
	}

	/// <summary>
	/// Any view other than candidate1View, including null, yields candidate1View.
	/// </summary>
	private CandidateInvisibleView ResolveOtherView(CandidateInvisibleView view) {
		if (candidate1View == view) {
			return candidate2View;
		}
		return candidate1View;
	}

	public override void SwitchTurnExecuted() {
		// The signal object is shared, so its parameters are cleared before the current candidate
		// is attached and it is dispatched.
		Signal systemSignal = GameSignals.SWITCH_TURN_EXECUTED;
		systemSignal.ClearParameters();
		systemSignal.AddParameter("CurrentCandidate", this.CandidatesManager.CurrentCandidate);
		systemSignal.Dispatch();
	}

	private void ResolveDistrictCaptureEffects(ISignalParameters parameters) {
		DistrictViewModel district = (DistrictViewModel)parameters.GetParameter("District");
		ExecuteResolveDistrictCaptureEffects(district);
	}

	private void OnReputationChange(ISignalParameters parameters) {
		ReputationViewModel viewModel = (ReputationViewModel)parameters.GetParameter("ReputationViewModel");
		// The reputation must belong to a district; that district's capture effects are then
		// recomputed.
		Common.Assertion.AssertNotNull(viewModel.ParentDistrict);
		ExecuteResolveDistrictCaptureEffects(viewModel.ParentDistrict);
	}

	private void OnGameSetupFinished(ISignalParameters parameters) {
		// Capture effects for every district on the current map are resolved before either view is
		// told setup has finished.
		ResolveAllDistrictCaptureEffects();
		
		// notify setup finished and move staff tokens to current district.
		this.candidate1View.NotifySetupFinished();
		this.candidate1View.MoveStaffTokensToCurrentDistrict();
		this.candidate2View.NotifySetupFinished();
		this.candidate2View.MoveStaffTokensToCurrentDistrict();
	}

	public override void InitialSwitchTurnExecuted() {
		// Sends the same SWITCH_TURN_EXECUTED signal, with the same parameter, as
		// SwitchTurnExecuted.
		Signal systemSignal = GameSignals.SWITCH_TURN_EXECUTED;
		systemSignal.ClearParameters();
		systemSignal.AddParameter("CurrentCandidate", this.CandidatesManager.CurrentCandidate);
		systemSignal.Dispatch();
	}

	private void ResolveAllDistrictCaptureEffects() {
		DistrictsManagerViewModel dm = CandidatesManager.ParentModelCenter.DistrictsManager;
		for (int i = 0; i < dm.CurrentMapDistricts.Count; i++) {
			ExecuteResolveDistrictCaptureEffects(dm.CurrentMapDistricts[i]);
		}
	}

	private StaffTokenView ResolveStaffTokenView(StaffViewModel staff) {
		// Searches the first candidate's tokens, then the second's; the assertion fails if neither
		// owns the staff.
		StaffTokenView tokenView = candidate1View.FindTokenView(staff);
		if (tokenView == null) {
			tokenView = candidate2View.FindTokenView(staff);
		}

		Common.Assertion.AssertNotNull(tokenView, string.Format("Not found: {0}.{1}.{2}", staff.ParentCandidate.Name, staff.Type, staff.Identifier));
		return tokenView;
	}

	private int ResolveNextDayCommandPoints() {
		CampaignManagerViewModel campaignManager = CandidatesManager.CampaignManager;
		// Example: TotalDays 30 and DayCount 10 give nextDay 21, which is turned into a week
		// number and then into command points.
		int nextDay = campaignManager.TotalDays - campaignManager.DayCount + 1;
		int nextWeek = CampaignManagerViewModel.ComputeWeekNumber(nextDay);
		return CandidatesManagerController.ResolveCommandPoints(nextWeek);
	}

	public override void InitializeCandidatesExecuted() {
		// Staff behaviour starts for both candidates before CANDIDATES_INITIALIZED is dispatched.
		candidate1View.StartAllStaffBehaviour();
		candidate2View.StartAllStaffBehaviour();

		GameSignals.CANDIDATES_INITIALIZED.Dispatch();
	}
	
	private bool AreAllStaffIdle() {
		// True only when both sides report idle; the second view is not asked if the first is
		// busy.
		return candidate1View.AreAllStaffIdle() && candidate2View.AreAllStaffIdle();
	}


	private void OnElectionDay(ISignalParameters parameters) {
		// Enables staff on both sides, unlike CurrentCandidateChanged, which disables the inactive
		// side.
		candidate1View.EnableStaff();
		candidate2View.EnableStaff();
	}

	private void OnDistrictSelectedDuringElection(ISignalParameters parameters) {
		string districtId = parameters.GetParameter("DistrictId") as string;
		// Both candidates animate their staff in the selected district.
		candidate1View.AnimateStaffInDistrict(districtId);
		candidate2View.AnimateStaffInDistrict(districtId);
	}

	private void ConsumeAction(ISignalParameters parameters) {
		StaffViewModel staff = parameters.GetParameter("StaffViewModel") as StaffViewModel;
		ExecuteConsumeAction(staff);
	}

	private StaffViewModel FindStaffViewModel(string staffId) {
		// Checks the first candidate, then the second; the assertion fails only if neither has the
		// id.
		StaffViewModel staff = CandidatesManager.Candidate1.FindStaffWithId(staffId);
		if (staff != null) {
			return staff;
		}

		staff = CandidatesManager.Candidate2.FindStaffWithId(staffId);
		Common.Assertion.AssertNotNull(staff);
		return staff;
	}
}
