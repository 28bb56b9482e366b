/*
 * Handles staff selection: it creates StaffSelectionViewModel objects and forwards Initialize to
 * InitializeStaffSelection. SetSelectedStaff, ChangeSelectedStaff and SetupCandidateStaff are
 * empty hooks here, and CandidatesManagerController and CandidateController are injected for their
 * overrides.
 */
using UnityEngine;

public abstract class StaffSelectionControllerBase : Controller
{
	public abstract void InitializeStaffSelection(StaffSelectionViewModel staffSelection);

	[Inject]
	public CandidatesManagerController CandidatesManagerController { get; set; }

	[Inject]
	public CandidateController CandidateController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new StaffSelectionViewModel(this, true);
	}

	public virtual StaffSelectionViewModel CreateStaffSelection()
	{
		return (StaffSelectionViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		InitializeStaffSelection((StaffSelectionViewModel)viewModel);
	}

	public virtual void SetSelectedStaff(StaffSelectionViewModel staffSelection, SelectedStaffData arg)
	{
	}

	/// <summary>
	/// The CandidateViewModel argument goes unused in this base body.
	/// </summary>
	public virtual void SetupCandidateStaff(StaffSelectionViewModel staffSelection, CandidateViewModel arg)
	{
	}

	/// <summary>
	/// Takes the same SelectedStaffData type as SetSelectedStaff; any difference between the two
	/// exists only in overrides.
	/// </summary>
	public virtual void ChangeSelectedStaff(StaffSelectionViewModel staffSelection, SelectedStaffData arg)
	{
	}
}
