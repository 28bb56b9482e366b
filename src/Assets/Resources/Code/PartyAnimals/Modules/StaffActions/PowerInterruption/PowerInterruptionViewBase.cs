using UnityEngine;

/// <summary>
/// Please use PowerInterruptionView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class PowerInterruptionViewBase : StaffActionViewBase
{
	#region Members
	/// <summary>
	/// The PowerInterruption view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _Budget;

	/// <summary>
	/// The PowerInterruption view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _ProtectedVoters;

	/// <summary>
	/// The PowerInterruption view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public float _SavedPercentage;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of PowerInterruption view model.
	/// </summary>
	/// <value>The type of PowerInterruption view model.</value>
	public override System.Type ViewModelType
	{
        get { return typeof(PowerInterruptionViewModel); }
	}

    /// <summary>
    /// Gets or sets the current PowerInterruption view model.
    /// </summary>
    /// <value>The PowerInterruption view model.</value>
    public PowerInterruptionViewModel PowerInterruption
    {
        get { return (PowerInterruptionViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the PowerInterruption view model.
	/// </summary>
    /// <returns>The PowerInterruption view model.</returns>
	public override ViewModel CreateModel()
	{
        return RequestViewModel(GameManager.Container.Resolve<PowerInterruptionController>());
	}

	/// <summary>
	/// Initialize the PowerInterruption view model.
	/// </summary>
	/// <param name="viewModel">The PowerInterruption view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        // The base class initialization runs first, then the fields specific to this view.
        base.InitializeViewModel(viewModel);

        PowerInterruptionViewModel model = (PowerInterruptionViewModel)viewModel;
        model.Budget = _Budget;

        model.ProtectedVoters = _ProtectedVoters;

        // The percentage is copied as a raw float. Its scale and range are not checked here.
        model.SavedPercentage = _SavedPercentage;
	}
    /// <summary>
    /// Executes the PowerInterruptionViewModel.SetBudget command.
    /// </summary>
    /// <param name="arg">The argument for this command invokation.</param>
    public virtual void ExecuteSetBudget(int arg)
    {
        // Passes the budget through unchanged.
        base.ExecuteCommand<int>(PowerInterruption.SetBudget, arg);
    }

    /// <summary>
    /// Executes the PowerInterruptionViewModel.DoPowerInterruption command.
    /// </summary>
    public virtual void ExecuteDoPowerInterruption()
    {
        // Needs a bound PowerInterruptionViewModel; otherwise reading the command throws.
        this.ExecuteCommand(PowerInterruption.DoPowerInterruption);
    }

        #endregion
}
