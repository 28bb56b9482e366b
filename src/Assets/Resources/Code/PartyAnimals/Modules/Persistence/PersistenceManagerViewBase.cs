using UnityEngine;

/// <summary>
/// Please use PersistenceManagerView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class PersistenceManagerViewBase : ViewBase
{
	#region Members
	/// <summary>
	/// The PersistenceManager view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public ViewBase _ModelCenter;

	/// <summary>
	/// The PersistenceManager view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public ViewBase _EventsSystem;

	/// <summary>
	/// The PersistenceManager view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _FileName;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of PersistenceManager view model.
	/// </summary>
	/// <value>The type of PersistenceManager view model.</value>
	public override System.Type ViewModelType
	{
        // Must agree with the cast type used in the property and in InitializeViewModel.
        get { return typeof(PersistenceManagerViewModel); }
	}

    /// <summary>
    /// Gets or sets the current PersistenceManager view model.
    /// </summary>
    /// <value>The PersistenceManager view model.</value>
    public PersistenceManagerViewModel PersistenceManager
    {
        // Returns null before binding, so the Execute methods below fail until a model is bound.
        get { return (PersistenceManagerViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the PersistenceManager view model.
	/// </summary>
    /// <returns>The PersistenceManager view model.</returns>
	public override ViewModel CreateModel()
	{
        return RequestViewModel(GameManager.Container.Resolve<PersistenceManagerController>());
	}

	/// <summary>
	/// Initialize the PersistenceManager view model.
	/// </summary>
	/// <param name="viewModel">The PersistenceManager view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        PersistenceManagerViewModel model = (PersistenceManagerViewModel)viewModel;
        // The null check avoids dereferencing an unassigned field. The "as" cast gives null when
        // the referenced view holds a model of another type, so ModelCenter can be null even with
        // the field set.
        model.ModelCenter = _ModelCenter == null ? null : _ModelCenter.ViewModelObject as ModelCenterViewModel;
        // This stores the referenced view's model object as it is at this moment. If that view is
        // later rebound, the change does not reach this model.
        model.EventsSystem = _EventsSystem == null ? null : _EventsSystem.ViewModelObject as EventsSystemViewModel;
        model.FileName = _FileName;
	}
    /// <summary>
    /// Executes the PersistenceManagerViewModel.Save command.
    /// </summary>
    /// <param name="arg">The argument for this command invokation.</param>
    public virtual void ExecuteSave(string arg)
    {
        // Needs a bound model: with none, PersistenceManager is null and reading Save throws
        // NullReferenceException. Calling through "base." skips any override of ExecuteCommand in
        // a subclass.
        base.ExecuteCommand<string>(PersistenceManager.Save, arg);
    }

    /// <summary>
    /// Executes the PersistenceManagerViewModel.Load command.
    /// </summary>
    /// <param name="arg">The argument for this command invokation.</param>
    public virtual void ExecuteLoad(string arg)
    {
        base.ExecuteCommand<string>(PersistenceManager.Load, arg);
    }

    /// <summary>
    /// Executes the PersistenceManagerViewModel.ProcessLoad command.
    /// </summary>
    public virtual void ExecuteProcessLoad()
    {
        // The three ProcessLoad commands are dispatched separately, and nothing here enforces an
        // order between them.
        this.ExecuteCommand(PersistenceManager.ProcessLoad);
    }

    /// <summary>
    /// Executes the PersistenceManagerViewModel.ProcessLoadAfterMapLoaded command.
    /// </summary>
    public virtual void ExecuteProcessLoadAfterMapLoaded()
    {
        this.ExecuteCommand(PersistenceManager.ProcessLoadAfterMapLoaded);
    }

    /// <summary>
    /// Executes the PersistenceManagerViewModel.ProcessLoadCandidates command.
    /// </summary>
    public virtual void ExecuteProcessLoadCandidates()
    {
        this.ExecuteCommand(PersistenceManager.ProcessLoadCandidates);
    }

        #endregion
}
