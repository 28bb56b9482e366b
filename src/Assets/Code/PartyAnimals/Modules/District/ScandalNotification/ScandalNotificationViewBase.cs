using UnityEngine;

/// <summary>
/// Please use ScandalNotificationView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class ScandalNotificationViewBase : ViewBase
{
	#region Members
	/// <summary>
	/// The ScandalNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _DistrictId;

	/// <summary>
	/// The ScandalNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _CandidateId;

	/// <summary>
	/// The ScandalNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _ScandalLevel;

	/// <summary>
	/// The ScandalNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _RelationshipPenalty;

	/// <summary>
	/// The ScandalNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _ReputationPenalty;

	/// <summary>
	/// The ScandalNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _PreviousReputation;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of ScandalNotification view model.
	/// </summary>
	/// <value>The type of ScandalNotification view model.</value>
	public override System.Type ViewModelType
	{
        // Must name the same type the casts below use; if the two disagree, those casts throw
        // InvalidCastException.
        get { return typeof(ScandalNotificationViewModel); }
	}

    /// <summary>
    /// Gets or sets the current ScandalNotification view model.
    /// </summary>
    /// <value>The ScandalNotification view model.</value>
    public ScandalNotificationViewModel ScandalNotification
    {
        // Returns null while no view model is bound, and throws if the bound object is of another
        // type.
        get { return (ScandalNotificationViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the ScandalNotification view model.
	/// </summary>
    /// <returns>The ScandalNotification view model.</returns>
	public override ViewModel CreateModel()
	{
        // The controller is resolved from the container on every call rather than being cached
        // here.
        return RequestViewModel(GameManager.Container.Resolve<ScandalNotificationController>());
	}

	/// <summary>
	/// Initialize the ScandalNotification view model.
	/// </summary>
	/// <param name="viewModel">The ScandalNotification view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        // Copies each hidden inspector field onto the model one to one. A field left at its
        // default is copied as that default, not skipped.
        ScandalNotificationViewModel model = (ScandalNotificationViewModel)viewModel;
        model.DistrictId = _DistrictId;

        model.CandidateId = _CandidateId;

        model.ScandalLevel = _ScandalLevel;

        model.RelationshipPenalty = _RelationshipPenalty;

        model.ReputationPenalty = _ReputationPenalty;

        model.PreviousReputation = _PreviousReputation;
	}

        #endregion
}
