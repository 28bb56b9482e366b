using UnityEngine;

/// <summary>
/// Please use InspireView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class InspireViewBase : StaffActionViewBase
{
	#region Members
	/// <summary>
	/// The Inspire view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _Budget;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of Inspire view model.
	/// </summary>
	/// <value>The type of Inspire view model.</value>
	public override System.Type ViewModelType
	{
        get { return typeof(InspireViewModel); }
	}

    /// <summary>
    /// Gets or sets the current Inspire view model.
    /// </summary>
    /// <value>The Inspire view model.</value>
    public InspireViewModel Inspire
    {
        get { return (InspireViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the Inspire view model.
	/// </summary>
    /// <returns>The Inspire view model.</returns>
	public override ViewModel CreateModel()
	{
        return RequestViewModel(GameManager.Container.Resolve<InspireController>());
	}

	/// <summary>
	/// Initialize the Inspire view model.
	/// </summary>
	/// <param name="viewModel">The Inspire view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        // Calls the base class first so its initialization runs before Budget is set.
        base.InitializeViewModel(viewModel);

        // The cast relies on ViewModelType naming InspireViewModel.
        InspireViewModel model = (InspireViewModel)viewModel;
        model.Budget = _Budget;
	}
    /// <summary>
    /// Executes the InspireViewModel.SetBudget command.
    /// </summary>
    /// <param name="arg">The argument for this command invokation.</param>
    public virtual void ExecuteSetBudget(int arg)
    {
        // Passes the value unchanged; there is no clamping at this level.
        base.ExecuteCommand<int>(Inspire.SetBudget, arg);
    }

    /// <summary>
    /// Executes the InspireViewModel.DoInspire command.
    /// </summary>
    public virtual void ExecuteDoInspire()
    {
        // Requires a bound model, or reading DoInspire throws.
        this.ExecuteCommand(Inspire.DoInspire);
    }

        #endregion
}
