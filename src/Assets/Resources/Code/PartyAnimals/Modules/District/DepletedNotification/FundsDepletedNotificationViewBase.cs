using UnityEngine;

/// <summary>
/// Please use FundsDepletedNotificationView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class FundsDepletedNotificationViewBase : ViewBase
{
	#region Members
	/// <summary>
	/// The FundsDepletedNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _DistrictId;

	/// <summary>
	/// The FundsDepletedNotification view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _CandidateId;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of FundsDepletedNotification view model.
	/// </summary>
	/// <value>The type of FundsDepletedNotification view model.</value>
	public override System.Type ViewModelType
	{
        // Has to agree with the cast type in the property and in InitializeViewModel below.
        get { return typeof(FundsDepletedNotificationViewModel); }
	}

    /// <summary>
    /// Gets or sets the current FundsDepletedNotification view model.
    /// </summary>
    /// <value>The FundsDepletedNotification view model.</value>
    public FundsDepletedNotificationViewModel FundsDepletedNotification
    {
        // Returns null when no view model is bound.
        get { return (FundsDepletedNotificationViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the FundsDepletedNotification view model.
	/// </summary>
    /// <returns>The FundsDepletedNotification view model.</returns>
	public override ViewModel CreateModel()
	{
        // The controller is looked up in the container every time a model is requested.
        return RequestViewModel(GameManager.Container.Resolve<FundsDepletedNotificationController>());
	}

	/// <summary>
	/// Initialize the FundsDepletedNotification view model.
	/// </summary>
	/// <param name="viewModel">The FundsDepletedNotification view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        // Both ids are copied as they stand; this view checks neither for null nor for an empty
        // value.
        FundsDepletedNotificationViewModel model = (FundsDepletedNotificationViewModel)viewModel;
        model.DistrictId = _DistrictId;

        model.CandidateId = _CandidateId;
	}

        #endregion
}
