/*
 * Creates StaffActionsManagerViewModel objects and forwards Initialize to
 * InitializeStaffActionsManager. It injects StaffController and six action controllers, from
 * MoveController to BribeController, for subclass use; SetStaff has an empty body, so choosing a
 * staff member does nothing unless overridden.
 */
using UnityEngine;

public abstract class StaffActionsManagerControllerBase : Controller
{
	public abstract void InitializeStaffActionsManager(StaffActionsManagerViewModel staffActionsManager);

	[Inject]
	public StaffController StaffController { get; set; }

	[Inject]
	public MoveController MoveController { get; set; }

	[Inject]
	public CampaignController CampaignController { get; set; }

	[Inject]
	public SortieController SortieController { get; set; }

	[Inject]
	public GiftController GiftController { get; set; }

	[Inject]
	public RaiseFundsController RaiseFundsController { get; set; }

	[Inject]
	public BribeController BribeController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new StaffActionsManagerViewModel(this, true);
	}

	public virtual StaffActionsManagerViewModel CreateStaffActionsManager()
	{
		return (StaffActionsManagerViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// Throws InvalidCastException for any other view-model type.
		InitializeStaffActionsManager((StaffActionsManagerViewModel)viewModel);
	}

	/// <summary>
	/// The StaffViewModel argument is ignored by this base body.
	/// </summary>
	public virtual void SetStaff(StaffActionsManagerViewModel staffActionsManager, StaffViewModel arg)
	{
	}
}
