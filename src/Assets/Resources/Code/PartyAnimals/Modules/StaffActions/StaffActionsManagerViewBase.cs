using UnityEngine;

/// <summary>
/// Please use StaffActionsManagerView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class StaffActionsManagerViewBase : ViewBase
{
	#region Members
	/// <summary>
	/// The StaffActionsManager view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public ViewBase _Staff;

	/// <summary>
	/// The StaffActionsManager view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public ViewBase _Move;

	/// <summary>
	/// The StaffActionsManager view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public ViewBase _Rally;

	/// <summary>
	/// The StaffActionsManager view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public ViewBase _Campaign;

	/// <summary>
	/// The StaffActionsManager view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public ViewBase _Gift;

	/// <summary>
	/// The StaffActionsManager view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public ViewBase _RaiseFunds;

	/// <summary>
	/// The StaffActionsManager view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public ViewBase _Bribe;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of StaffActionsManager view model.
	/// </summary>
	/// <value>The type of StaffActionsManager view model.</value>
	public override System.Type ViewModelType
	{
        // Must match the cast type in the property and in InitializeViewModel.
        get { return typeof(StaffActionsManagerViewModel); }
	}

    /// <summary>
    /// Gets or sets the current StaffActionsManager view model.
    /// </summary>
    /// <value>The StaffActionsManager view model.</value>
    public StaffActionsManagerViewModel StaffActionsManager
    {
        get { return (StaffActionsManagerViewModel)ViewModelObject; }
        // Setting this replaces the bound model. Nested models already assigned to the old model
        // are not copied across.
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the StaffActionsManager view model.
	/// </summary>
    /// <returns>The StaffActionsManager view model.</returns>
	public override ViewModel CreateModel()
	{
        return RequestViewModel(GameManager.Container.Resolve<StaffActionsManagerController>());
	}

	/// <summary>
	/// Initialize the StaffActionsManager view model.
	/// </summary>
	/// <param name="viewModel">The StaffActionsManager view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        // Each nested reference follows one rule: a null field gives null, and otherwise the
        // referenced view's model is cast with "as".
        StaffActionsManagerViewModel model = (StaffActionsManagerViewModel)viewModel;
        // Each referenced view must hold a model of exactly the type named on its line. The "as"
        // cast turns any other type into null silently rather than throwing.
        model.Staff = _Staff == null ? null : _Staff.ViewModelObject as StaffViewModel;
        model.Move = _Move == null ? null : _Move.ViewModelObject as MoveViewModel;
        model.Rally = _Rally == null ? null : _Rally.ViewModelObject as CampaignViewModel;
        model.Campaign = _Campaign == null ? null : _Campaign.ViewModelObject as SortieViewModel;
        model.Gift = _Gift == null ? null : _Gift.ViewModelObject as GiftViewModel;
        model.RaiseFunds = _RaiseFunds == null ? null : _RaiseFunds.ViewModelObject as RaiseFundsViewModel;
        // The values are the model objects the referenced views hold right now. Rebinding one of
        // those views later does not update this model.
        model.Bribe = _Bribe == null ? null : _Bribe.ViewModelObject as BribeViewModel;
	}
    /// <summary>
    /// Executes the StaffActionsManagerViewModel.SetStaff command.
    /// </summary>
    /// <param name="staff">The argument for this command invokation.</param>
    public virtual void ExecuteSetStaff(StaffViewModel staff)
    {
        // The staff model is passed through unchanged and may be null. Calling through "base."
        // bypasses any subclass override.
        base.ExecuteCommand<StaffViewModel>(StaffActionsManager.SetStaff, staff);
    }

        #endregion
}
