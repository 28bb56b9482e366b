using UnityEngine;

/// <summary>
/// Please use PopularNotificationView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class PopularNotificationViewBase : ViewBase
{
	#region Members
	/// <summary>
	/// The PopularNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _DistrictId;

	/// <summary>
	/// The PopularNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _CandidateId;

	/// <summary>
	/// The PopularNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _PreviousReputation;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of PopularNotification view model.
	/// </summary>
	/// <value>The type of PopularNotification view model.</value>
	public override System.Type ViewModelType
	{
        // Must be the same type as the casts below; otherwise they throw InvalidCastException.
        get { return typeof(PopularNotificationViewModel); }
	}

    /// <summary>
    /// Gets or sets the current PopularNotification view model.
    /// </summary>
    /// <value>The PopularNotification view model.</value>
    public PopularNotificationViewModel PopularNotification
    {
        // Yields null while unbound.
        get { return (PopularNotificationViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the PopularNotification view model.
	/// </summary>
    /// <returns>The PopularNotification view model.</returns>
	public override ViewModel CreateModel()
	{
        // Resolves the controller anew on every call.
        return RequestViewModel(GameManager.Container.Resolve<PopularNotificationController>());
	}

	/// <summary>
	/// Initialize the PopularNotification view model.
	/// </summary>
	/// <param name="viewModel">The PopularNotification view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        // The three values are copied one to one; PreviousReputation is stored here, not computed.
        PopularNotificationViewModel model = (PopularNotificationViewModel)viewModel;
        model.DistrictId = _DistrictId;

        model.CandidateId = _CandidateId;

        model.PreviousReputation = _PreviousReputation;
	}

        #endregion
}
