using UnityEngine;

/// <summary>
/// Please use EventCandidateInfoView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class EventCandidateInfoViewBase : ViewBase
{
	#region Members
	/// <summary>
	/// The EventCandidateInfo view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _CandidateId;

	/// <summary>
	/// The EventCandidateInfo view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public int _OpenCount;

	/// <summary>
	/// The EventCandidateInfo view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public bool _Locked;

	/// <summary>
	/// The EventCandidateInfo view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public float _Weight;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of EventCandidateInfo view model.
	/// </summary>
	/// <value>The type of EventCandidateInfo view model.</value>
	public override System.Type ViewModelType
	{
        // Must agree with the casts in the property and InitializeViewModel.
        get { return typeof(EventCandidateInfoViewModel); }
	}

    /// <summary>
    /// Gets or sets the current EventCandidateInfo view model.
    /// </summary>
    /// <value>The EventCandidateInfo view model.</value>
    public EventCandidateInfoViewModel EventCandidateInfo
    {
        // Returns null before binding and throws on a model of another type.
        get { return (EventCandidateInfoViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the EventCandidateInfo view model.
	/// </summary>
    /// <returns>The EventCandidateInfo view model.</returns>
	public override ViewModel CreateModel()
	{
        return RequestViewModel(GameManager.Container.Resolve<EventCandidateInfoController>());
	}

	/// <summary>
	/// Initialize the EventCandidateInfo view model.
	/// </summary>
	/// <param name="viewModel">The EventCandidateInfo view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        // Copies the inspector values straight across; the view sets no rule between OpenCount and
        // Locked.
        EventCandidateInfoViewModel model = (EventCandidateInfoViewModel)viewModel;
        model.CandidateId = _CandidateId;

        model.OpenCount = _OpenCount;

        model.Locked = _Locked;

        // The float is copied unchanged, with no clamping or rounding applied here.
        model.Weight = _Weight;
	}

        #endregion
}
