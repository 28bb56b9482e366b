using UnityEngine;

/// <summary>
/// Please use DistractVotersView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class DistractVotersViewBase : StaffActionViewBase
{
	#region Members
	/// <summary>
	/// The DistractVoters view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _Budget;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of DistractVoters view model.
	/// </summary>
	/// <value>The type of DistractVoters view model.</value>
	public override System.Type ViewModelType
	{
        get { return typeof(DistractVotersViewModel); }
	}

    /// <summary>
    /// Gets or sets the current DistractVoters view model.
    /// </summary>
    /// <value>The DistractVoters view model.</value>
    public DistractVotersViewModel DistractVoters
    {
        get { return (DistractVotersViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the DistractVoters view model.
	/// </summary>
    /// <returns>The DistractVoters view model.</returns>
	public override ViewModel CreateModel()
	{
        return RequestViewModel(GameManager.Container.Resolve<DistractVotersController>());
	}

	/// <summary>
	/// Initialize the DistractVoters view model.
	/// </summary>
	/// <param name="viewModel">The DistractVoters view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        // The base class initializes first, so the assignment below is applied after whatever
        // StaffActionViewBase sets.
        base.InitializeViewModel(viewModel);

        // This cast needs the model to be a DistractVotersViewModel, which ViewModelType declares.
        DistractVotersViewModel model = (DistractVotersViewModel)viewModel;
        model.Budget = _Budget;
	}
    /// <summary>
    /// Executes the DistractVotersViewModel.SetBudget command.
    /// </summary>
    /// <param name="arg">The argument for this command invokation.</param>
    public virtual void ExecuteSetBudget(int arg)
    {
        // Calling through "base." skips any subclass override of ExecuteCommand. A null model
        // makes reading SetBudget throw.
        base.ExecuteCommand<int>(DistractVoters.SetBudget, arg);
    }

    /// <summary>
    /// Executes the DistractVotersViewModel.DoDistractVoters command.
    /// </summary>
    public virtual void ExecuteDoDistractVoters()
    {
        this.ExecuteCommand(DistractVoters.DoDistractVoters);
    }

        #endregion
}
