using UnityEngine;

/// <summary>
/// Please use LeadingNotificationView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class LeadingNotificationViewBase : ViewBase
{
	#region Members
	/// <summary>
	/// The LeadingNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _DistrictId;

	/// <summary>
	/// The LeadingNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _CandidateId;

	/// <summary>
	/// The LeadingNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _PreviousReputation;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of LeadingNotification view model.
	/// </summary>
	/// <value>The type of LeadingNotification view model.</value>
	public override System.Type ViewModelType
	{
        // Must be the same type as the casts below, or they throw.
        get { return typeof(LeadingNotificationViewModel); }
	}

    /// <summary>
    /// Gets or sets the current LeadingNotification view model.
    /// </summary>
    /// <value>The LeadingNotification view model.</value>
    public LeadingNotificationViewModel LeadingNotification
    {
        // Returns null before binding, and throws if a model of another type is bound.
        get { return (LeadingNotificationViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the LeadingNotification view model.
	/// </summary>
    /// <returns>The LeadingNotification view model.</returns>
	public override ViewModel CreateModel()
	{
        // Resolves the controller from the container each call.
        return RequestViewModel(GameManager.Container.Resolve<LeadingNotificationController>());
	}

	/// <summary>
	/// Initialize the LeadingNotification view model.
	/// </summary>
	/// <param name="viewModel">The LeadingNotification view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        // Copies the ids and the previous reputation directly; no comparison with the current
        // reputation happens here.
        LeadingNotificationViewModel model = (LeadingNotificationViewModel)viewModel;
        model.DistrictId = _DistrictId;

        model.CandidateId = _CandidateId;

        model.PreviousReputation = _PreviousReputation;
	}

        #endregion
}
