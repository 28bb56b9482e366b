using Common;
using Common.Signal;
using Game;
using UnityEngine;

// Replacing a staff member during the player's turn (OPEN_REPLACE_STAFF_PANEL): a row per staff of the current
// candidate picks who goes (ReplaceStaffDisplay), the staff type selector the newcomer. The replacement costs
// CandidatesManagerController.ResolveReplacementCost and the newcomer starts on the next turn; the panel closes on
// turn switch (CLOSE_REPLACE_STAFF_PANEL).
public class ReplaceStaffView : ReplaceStaffViewViewBase
{
	[SerializeField]
	private GameObject root;
	[SerializeField]
	private ReplaceStaffDisplay[] staffDisplays;
	[SerializeField]
	private StaffTypeSelector staffTypeSelector;

	private StaffViewModel selectedStaff;

	private const int STAFF_COUNT = 3;

	public override void Awake()
	{
		base.Awake();

		Assertion.AssertNotNull(root);
		Assertion.Assert(staffDisplays.Length == STAFF_COUNT);
		Assertion.AssertNotNull(staffTypeSelector);

		GameSignals.OPEN_REPLACE_STAFF_PANEL.AddListener(OnOpenReplaceStaff);
		GameSignals.CLOSE_REPLACE_STAFF_PANEL.AddListener(OnCloseReplaceStaff);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		GameSignals.OPEN_REPLACE_STAFF_PANEL.RemoveListener(OnOpenReplaceStaff);
		GameSignals.CLOSE_REPLACE_STAFF_PANEL.RemoveListener(OnCloseReplaceStaff);
	}

	private void OnOpenReplaceStaff(ISignalParameters parameters)
	{
		CandidateViewModel candidate = CandidatesManager.CurrentCandidate;
		if (candidate.IsAiControlled())
		{
			return;
		}

		selectedStaff = null;
		for (int i = 0; i < staffDisplays.Length; i++)
		{
			staffDisplays[i].UpdateDisplay(candidate.StaffList[i + 1]);
		}

		staffTypeSelector.CandidateIndex = candidate.ManagerIndex;
		staffTypeSelector.UpdateDisplay();

		root.SetActive(true);
		GameSignals.TUTORIAL_REPLACE_STAFF.Dispatch();
	}

	private void OnCloseReplaceStaff(ISignalParameters parameters)
	{
		root.SetActive(false);
	}

	// A row's replace button: that staff (index among the candidate's staff, the candidate not counted) goes.
	public void SelectStaff(int index)
	{
		for (int i = 0; i < staffDisplays.Length; i++)
		{
			if (i == index)
			{
				staffDisplays[i].Select();
			}
			else
			{
				staffDisplays[i].Cancel();
			}
		}

		selectedStaff = CandidatesManager.CurrentCandidate.StaffList[index + 1];
	}

	// A row's cancel button.
	public void CancelStaff(int index)
	{
		staffDisplays[index].Cancel();
		selectedStaff = null;
	}

	public void DoReplace()
	{
		if (selectedStaff == null)
		{
			return;
		}

		CandidateViewModel candidate = selectedStaff.ParentCandidate;
		int cost = CandidatesManagerController.ResolveReplacementCost(selectedStaff);
		if (!candidate.CanAfford(cost))
		{
			return;
		}

		candidate.Withdraw(cost);

		// The newcomer takes the staff's place (its token, its id in the reports); the history keeps who goes, so it
		// holds a record of his type where it held the staff.
		int entry = candidate.StaffHistory.IndexOf(selectedStaff);
		if (entry >= 0)
		{
			StaffViewModel gone = GameManager.Container.Resolve<StaffController>().CreateStaff();
			gone.Type = selectedStaff.Type;
			candidate.StaffHistory[entry] = gone;
		}

		string name = staffTypeSelector.SelectedStaffName;
		StaffController.SetStaffData(selectedStaff, staffTypeSelector.SelectedStaffData, candidate.ManagerIndex);
		if (!string.IsNullOrEmpty(name))
		{
			selectedStaff.Name = name;
		}

		candidate.ReplaceStaff(selectedStaff);
		ExecuteConsumeAction(selectedStaff);

		Signal trackAchievement = GameSignals.TRACK_STAFF_ACHIEVEMENTS;
		trackAchievement.ClearParameters();
		trackAchievement.AddParameter("StaffType", selectedStaff.Type);
		trackAchievement.Dispatch();

		GameSignals.PROCESS_REPLACE_STAFF.Dispatch();
		GameSignals.CLOSE_REPLACE_STAFF_PANEL.Dispatch();
	}
}
