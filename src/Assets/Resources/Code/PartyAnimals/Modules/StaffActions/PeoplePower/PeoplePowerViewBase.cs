using UnityEngine;

/// <summary>
/// Please use PeoplePowerView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class PeoplePowerViewBase : StaffActionViewBase
{
	#region Members
	/// <summary>
	/// The PeoplePower view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _Budget;

	/// <summary>
	/// The PeoplePower view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _ReputationChange;

	/// <summary>
	/// The PeoplePower view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _MinReputationChange;

	/// <summary>
	/// The PeoplePower view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _MaxReputationChange;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of PeoplePower view model.
	/// </summary>
	/// <value>The type of PeoplePower view model.</value>
	public override System.Type ViewModelType
	{
        get { return typeof(PeoplePowerViewModel); }
	}

    /// <summary>
    /// Gets or sets the current PeoplePower view model.
    /// </summary>
    /// <value>The PeoplePower view model.</value>
    public PeoplePowerViewModel PeoplePower
    {
        get { return (PeoplePowerViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the PeoplePower view model.
	/// </summary>
    /// <returns>The PeoplePower view model.</returns>
	public override ViewModel CreateModel()
	{
        return RequestViewModel(GameManager.Container.Resolve<PeoplePowerController>());
	}

	/// <summary>
	/// Initialize the PeoplePower view model.
	/// </summary>
	/// <param name="viewModel">The PeoplePower view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        // The base class initialization runs before the PeoplePower fields are copied.
        base.InitializeViewModel(viewModel);

        PeoplePowerViewModel model = (PeoplePowerViewModel)viewModel;
        model.Budget = _Budget;

        model.ReputationChange = _ReputationChange;

        // Min and max are copied separately. Nothing here checks that MinReputationChange is at
        // most MaxReputationChange, or that ReputationChange lies between them.
        model.MinReputationChange = _MinReputationChange;

        model.MaxReputationChange = _MaxReputationChange;
	}
    /// <summary>
    /// Executes the PeoplePowerViewModel.SetBudget command.
    /// </summary>
    /// <param name="arg">The argument for this command invokation.</param>
    public virtual void ExecuteSetBudget(int arg)
    {
        // The budget is forwarded as given, with no range check in the view.
        base.ExecuteCommand<int>(PeoplePower.SetBudget, arg);
    }

    /// <summary>
    /// Executes the PeoplePowerViewModel.SetLogistics command.
    /// </summary>
    /// <param name="arg">The argument for this command invokation.</param>
    public virtual void ExecuteSetLogistics(int arg)
    {
        // This is a separate command from SetBudget, and calling one does not call the other.
        base.ExecuteCommand<int>(PeoplePower.SetLogistics, arg);
    }

    /// <summary>
    /// Executes the PeoplePowerViewModel.DoPeoplePower command.
    /// </summary>
    public virtual void ExecuteDoPeoplePower()
    {
        // Fails with NullReferenceException if no model is bound.
        this.ExecuteCommand(PeoplePower.DoPeoplePower);
    }

        #endregion
}
