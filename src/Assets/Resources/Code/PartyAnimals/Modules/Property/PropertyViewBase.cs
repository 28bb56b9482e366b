using UnityEngine;

/// <summary>
/// Please use PropertyView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class PropertyViewBase : ViewBase
{
	#region Members
	/// <summary>
	/// The Property view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _Key;

	/// <summary>
	/// The Property view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _Value;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of Property view model.
	/// </summary>
	/// <value>The type of Property view model.</value>
	public override System.Type ViewModelType
	{
        // Must match the cast type in the property and in InitializeViewModel.
        get { return typeof(PropertyViewModel); }
	}

    /// <summary>
    /// Gets or sets the current Property view model.
    /// </summary>
    /// <value>The Property view model.</value>
    public PropertyViewModel Property
    {
        // Returns null while unbound.
        get { return (PropertyViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the Property view model.
	/// </summary>
    /// <returns>The Property view model.</returns>
	public override ViewModel CreateModel()
	{
        return RequestViewModel(GameManager.Container.Resolve<PropertyController>());
	}

	/// <summary>
	/// Initialize the Property view model.
	/// </summary>
	/// <param name="viewModel">The Property view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        PropertyViewModel model = (PropertyViewModel)viewModel;
        // Key and Value are copied as given; nothing here checks either of them.
        model.Key = _Key;
        model.Value = _Value;
	}

        #endregion
}
