using UnityEngine;

/// <summary>
/// Please use ReportView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class ReportViewBase : StaffActionViewBase
{
	#region Members
	/// <summary>
	/// The Report view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _Budget;

	/// <summary>
	/// The Report view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _ReputationChange;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of Report view model.
	/// </summary>
	/// <value>The type of Report view model.</value>
	public override System.Type ViewModelType
	{
        get { return typeof(ReportViewModel); }
	}

    /// <summary>
    /// Gets or sets the current Report view model.
    /// </summary>
    /// <value>The Report view model.</value>
    public ReportViewModel Report
    {
        get { return (ReportViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the Report view model.
	/// </summary>
    /// <returns>The Report view model.</returns>
	public override ViewModel CreateModel()
	{
        return RequestViewModel(GameManager.Container.Resolve<ReportController>());
	}

	/// <summary>
	/// Initialize the Report view model.
	/// </summary>
	/// <param name="viewModel">The Report view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        // The base class initialization runs before Budget and ReputationChange are set.
        base.InitializeViewModel(viewModel);

        ReportViewModel model = (ReportViewModel)viewModel;
        model.Budget = _Budget;

        // ReputationChange is copied from the inspector, not derived from Budget.
        model.ReputationChange = _ReputationChange;
	}
    /// <summary>
    /// Executes the ReportViewModel.DoReport command.
    /// </summary>
    public virtual void ExecuteDoReport()
    {
        // Report has no SetBudget command here, so Budget is set only through initialization.
        this.ExecuteCommand(Report.DoReport);
    }

        #endregion
}
