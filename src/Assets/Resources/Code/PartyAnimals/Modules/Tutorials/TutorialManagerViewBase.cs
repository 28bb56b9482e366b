using UnityEngine;

/// <summary>
/// Please use TutorialManagerView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class TutorialManagerViewBase : ViewBase
{
	#region Members
	/// <summary>
	/// The TutorialManager view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _OpenedSet;

	/// <summary>
	/// The TutorialManager view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public bool _TutorialsEnabled;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of TutorialManager view model.
	/// </summary>
	/// <value>The type of TutorialManager view model.</value>
	public override System.Type ViewModelType
	{
        // Must be the same type the casts below use.
        get { return typeof(TutorialManagerViewModel); }
	}

    /// <summary>
    /// Gets or sets the current TutorialManager view model.
    /// </summary>
    /// <value>The TutorialManager view model.</value>
    public TutorialManagerViewModel TutorialManager
    {
        // Returns null before binding, and every Execute method below depends on it.
        get { return (TutorialManagerViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the TutorialManager view model.
	/// </summary>
    /// <returns>The TutorialManager view model.</returns>
	public override ViewModel CreateModel()
	{
        return RequestViewModel(GameManager.Container.Resolve<TutorialManagerController>());
	}

	/// <summary>
	/// Initialize the TutorialManager view model.
	/// </summary>
	/// <param name="viewModel">The TutorialManager view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        TutorialManagerViewModel model = (TutorialManagerViewModel)viewModel;
        // OpenedSet is copied as given, with no check here that it names a known set.
        model.OpenedSet = _OpenedSet;

        model.TutorialsEnabled = _TutorialsEnabled;
	}
    /// <summary>
    /// Executes the TutorialManagerViewModel.Open command.
    /// </summary>
    /// <param name="arg">The argument for this command invokation.</param>
    public virtual void ExecuteOpen(string arg)
    {
        // The set name is forwarded unchanged; this view does not look it up.
        base.ExecuteCommand<string>(TutorialManager.Open, arg);
    }

    /// <summary>
    /// Executes the TutorialManagerViewModel.SetTutorialsEnabled command.
    /// </summary>
    /// <param name="arg">The argument for this command invokation.</param>
    public virtual void ExecuteSetTutorialsEnabled(bool arg)
    {
        // The flag goes through a command rather than a direct property assignment.
        base.ExecuteCommand<bool>(TutorialManager.SetTutorialsEnabled, arg);
    }

    /// <summary>
    /// Executes the TutorialManagerViewModel.AddSet command.
    /// </summary>
    /// <param name="arg">The argument for this command invokation.</param>
    public virtual void ExecuteAddSet(string arg)
    {
        // Duplicates and null are passed on as is; this view filters neither.
        base.ExecuteCommand<string>(TutorialManager.AddSet, arg);
    }

    /// <summary>
    /// Executes the TutorialManagerViewModel.ResetTutorialsForThisSession command.
    /// </summary>
    public virtual void ExecuteResetTutorialsForThisSession()
    {
        // Takes no argument.
        this.ExecuteCommand(TutorialManager.ResetTutorialsForThisSession);
    }

        #endregion
}
