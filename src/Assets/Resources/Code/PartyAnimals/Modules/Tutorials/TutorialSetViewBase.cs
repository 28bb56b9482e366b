using UnityEngine;

/// <summary>
/// Please use TutorialSetView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class TutorialSetViewBase : ViewBase
{
	#region Members
	/// <summary>
	/// The TutorialSet view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _Id;

	/// <summary>
	/// The TutorialSet view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _OpenCount;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of TutorialSet view model.
	/// </summary>
	/// <value>The type of TutorialSet view model.</value>
	public override System.Type ViewModelType
	{
        // Must match the cast type in the property and in InitializeViewModel.
        get { return typeof(TutorialSetViewModel); }
	}

    /// <summary>
    /// Gets or sets the current TutorialSet view model.
    /// </summary>
    /// <value>The TutorialSet view model.</value>
    public TutorialSetViewModel TutorialSet
    {
        // Returns null while no model is bound.
        get { return (TutorialSetViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the TutorialSet view model.
	/// </summary>
    /// <returns>The TutorialSet view model.</returns>
	public override ViewModel CreateModel()
	{
        return RequestViewModel(GameManager.Container.Resolve<TutorialSetController>());
	}

	/// <summary>
	/// Initialize the TutorialSet view model.
	/// </summary>
	/// <param name="viewModel">The TutorialSet view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        TutorialSetViewModel model = (TutorialSetViewModel)viewModel;
        // Id and OpenCount are copied directly; the count is not checked for a negative value.
        model.Id = _Id;

        model.OpenCount = _OpenCount;
	}

        #endregion
}
