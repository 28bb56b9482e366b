using UnityEngine;

/// <summary>
/// Please use FundsView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class FundsViewBase : ViewBase
{
	#region Members
	/// <summary>
	/// The Funds view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _CandidateId;

	/// <summary>
	/// The Funds view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _Limit;

	/// <summary>
	/// The Funds view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _Available;

	/// <summary>
	/// The Funds view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _ReputationUpdateSignal;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of Funds view model.
	/// </summary>
	/// <value>The type of Funds view model.</value>
	public override System.Type ViewModelType
	{
        // Must agree with the cast in the property and in InitializeViewModel.
        get { return typeof(FundsViewModel); }
	}

    /// <summary>
    /// Gets or sets the current Funds view model.
    /// </summary>
    /// <value>The Funds view model.</value>
    public FundsViewModel Funds
    {
        // Returns null until bound, and the Execute methods below dereference it.
        get { return (FundsViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the Funds view model.
	/// </summary>
    /// <returns>The Funds view model.</returns>
	public override ViewModel CreateModel()
	{
        return RequestViewModel(GameManager.Container.Resolve<FundsController>());
	}

	/// <summary>
	/// Initialize the Funds view model.
	/// </summary>
	/// <param name="viewModel">The Funds view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        FundsViewModel model = (FundsViewModel)viewModel;
        // Copies the values directly. Nothing here checks that Available stays within Limit, so an
        // inspector value above Limit passes through.
        model.CandidateId = _CandidateId;

        model.Limit = _Limit;

        model.Available = _Available;

        model.ReputationUpdateSignal = _ReputationUpdateSignal;
	}
    /// <summary>
    /// Executes the FundsViewModel.Use command.
    /// </summary>
    /// <param name="arg">The argument for this command invokation.</param>
    public virtual void ExecuteUse(int arg)
    {
        // The amount is passed unchanged; the view applies no range check.
        base.ExecuteCommand<int>(Funds.Use, arg);
    }

    /// <summary>
    /// Executes the FundsViewModel.Refill command.
    /// </summary>
    public virtual void ExecuteRefill()
    {
        // Takes no argument, so any refill amount is decided outside this view.
        this.ExecuteCommand(Funds.Refill);
    }

    /// <summary>
    /// Executes the FundsViewModel.RefillBasedFromReputation command.
    /// </summary>
    public virtual void ExecuteRefillBasedFromReputation()
    {
        this.ExecuteCommand(Funds.RefillBasedFromReputation);
    }

        #endregion
}
