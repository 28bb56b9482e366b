using UnityEngine;

/// <summary>
/// Please use ScandalRelationshipNotificationView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class ScandalRelationshipNotificationViewBase : ViewBase
{
	#region Members
	/// <summary>
	/// The ScandalRelationshipNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _PatronIdentifier;

	/// <summary>
	/// The ScandalRelationshipNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _PreviousValue;

	/// <summary>
	/// The ScandalRelationshipNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _Penalty;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of ScandalRelationshipNotification view model.
	/// </summary>
	/// <value>The type of ScandalRelationshipNotification view model.</value>
	public override System.Type ViewModelType
	{
        // Has to match the cast in the property and in InitializeViewModel, or those casts throw.
        get { return typeof(ScandalRelationshipNotificationViewModel); }
	}

    /// <summary>
    /// Gets or sets the current ScandalRelationshipNotification view model.
    /// </summary>
    /// <value>The ScandalRelationshipNotification view model.</value>
    public ScandalRelationshipNotificationViewModel ScandalRelationshipNotification
    {
        // Returns null when nothing is bound, so reading through it before binding fails.
        get { return (ScandalRelationshipNotificationViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the ScandalRelationshipNotification view model.
	/// </summary>
    /// <returns>The ScandalRelationshipNotification view model.</returns>
	public override ViewModel CreateModel()
	{
        // Resolves a fresh lookup of the controller from the container each time a model is
        // requested.
        return RequestViewModel(GameManager.Container.Resolve<ScandalRelationshipNotificationController>());
	}

	/// <summary>
	/// Initialize the ScandalRelationshipNotification view model.
	/// </summary>
	/// <param name="viewModel">The ScandalRelationshipNotification view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        // Copies the three inspector values as they are. Nothing here checks that Penalty relates
        // to PreviousValue in any way.
        ScandalRelationshipNotificationViewModel model = (ScandalRelationshipNotificationViewModel)viewModel;
        model.PatronIdentifier = _PatronIdentifier;

        model.PreviousValue = _PreviousValue;

        model.Penalty = _Penalty;
	}

        #endregion
}
