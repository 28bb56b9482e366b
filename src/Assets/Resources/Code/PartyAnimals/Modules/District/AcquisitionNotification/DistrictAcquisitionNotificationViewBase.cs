using UnityEngine;

/// <summary>
/// Please use DistrictAcquisitionNotificationView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class DistrictAcquisitionNotificationViewBase : ViewBase
{
	#region Members
	/// <summary>
	/// The DistrictAcquisitionNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _DistrictId;

	/// <summary>
	/// The DistrictAcquisitionNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _CandidateId;

	/// <summary>
	/// The DistrictAcquisitionNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _CandidateReputation;

	/// <summary>
	/// The DistrictAcquisitionNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _OpponentReputation;

	/// <summary>
	/// The DistrictAcquisitionNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public bool _Won;

	/// <summary>
	/// The DistrictAcquisitionNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public bool _FullyOwnedChanged;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of DistrictAcquisitionNotification view model.
	/// </summary>
	/// <value>The type of DistrictAcquisitionNotification view model.</value>
	public override System.Type ViewModelType
	{
        // Must match the cast type used in the property and in InitializeViewModel.
        get { return typeof(DistrictAcquisitionNotificationViewModel); }
	}

    /// <summary>
    /// Gets or sets the current DistrictAcquisitionNotification view model.
    /// </summary>
    /// <value>The DistrictAcquisitionNotification view model.</value>
    public DistrictAcquisitionNotificationViewModel DistrictAcquisitionNotification
    {
        // Yields null while unbound; a model of another type makes the cast throw.
        get { return (DistrictAcquisitionNotificationViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the DistrictAcquisitionNotification view model.
	/// </summary>
    /// <returns>The DistrictAcquisitionNotification view model.</returns>
	public override ViewModel CreateModel()
	{
        // The controller comes from the container on each call rather than from a cached field.
        return RequestViewModel(GameManager.Container.Resolve<DistrictAcquisitionNotificationController>());
	}

	/// <summary>
	/// Initialize the DistrictAcquisitionNotification view model.
	/// </summary>
	/// <param name="viewModel">The DistrictAcquisitionNotification view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        // Every hidden inspector field is copied across, including those left at their defaults.
        DistrictAcquisitionNotificationViewModel model = (DistrictAcquisitionNotificationViewModel)viewModel;
        model.DistrictId = _DistrictId;

        model.CandidateId = _CandidateId;

        model.CandidateReputation = _CandidateReputation;

        model.OpponentReputation = _OpponentReputation;

        // Both flags are copied independently. Nothing here ties FullyOwnedChanged to Won, and
        // nothing compares the two reputations.
        model.Won = _Won;

        model.FullyOwnedChanged = _FullyOwnedChanged;
	}

        #endregion
}
