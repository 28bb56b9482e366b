using UnityEngine;

/// <summary>
/// Please use GameEventView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class GameEventViewBase : ViewBase
{
	#region Members
	/// <summary>
	/// The GameEvent view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _Id;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of GameEvent view model.
	/// </summary>
	/// <value>The type of GameEvent view model.</value>
	public override System.Type ViewModelType
	{
        // Must match the cast type in the property and in InitializeViewModel.
        get { return typeof(GameEventViewModel); }
	}

    /// <summary>
    /// Gets or sets the current GameEvent view model.
    /// </summary>
    /// <value>The GameEvent view model.</value>
    public GameEventViewModel GameEvent
    {
        // Returns null until a view model is bound.
        get { return (GameEventViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the GameEvent view model.
	/// </summary>
    /// <returns>The GameEvent view model.</returns>
	public override ViewModel CreateModel()
	{
        return RequestViewModel(GameManager.Container.Resolve<GameEventController>());
	}

	/// <summary>
	/// Initialize the GameEvent view model.
	/// </summary>
	/// <param name="viewModel">The GameEvent view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        GameEventViewModel model = (GameEventViewModel)viewModel;
        // Id is the only inspector value passed on to the model.
        model.Id = _Id;
	}

        #endregion
}
