using UnityEngine;

/// <summary>
/// Please use CandidateProcessedEventView instead.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class CandidateProcessedEventViewBase : ViewBase
{
	#region Members
	/// <summary>
	/// The CandidateProcessedEvent view model.
	/// </summary>
	[HideInInspector]
    [UFGroup("View Model Properties")]
	public string _CandidateId;

	#endregion
	#region Properties

	/// <summary>
	/// Gets the type of CandidateProcessedEvent view model.
	/// </summary>
	/// <value>The type of CandidateProcessedEvent view model.</value>
	public override System.Type ViewModelType
	{
        // Keep in step with the cast type used below; a mismatch surfaces as an
        // InvalidCastException.
        get { return typeof(CandidateProcessedEventViewModel); }
	}

    /// <summary>
    /// Gets or sets the current CandidateProcessedEvent view model.
    /// </summary>
    /// <value>The CandidateProcessedEvent view model.</value>
    public CandidateProcessedEventViewModel CandidateProcessedEvent
    {
        // Yields null until a view model is bound.
        get { return (CandidateProcessedEventViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

	#endregion
	#region Methods

	/// <summary>
	/// Creates the CandidateProcessedEvent view model.
	/// </summary>
    /// <returns>The CandidateProcessedEvent view model.</returns>
	public override ViewModel CreateModel()
	{
        return RequestViewModel(GameManager.Container.Resolve<CandidateProcessedEventController>());
	}

	/// <summary>
	/// Initialize the CandidateProcessedEvent view model.
	/// </summary>
	/// <param name="viewModel">The CandidateProcessedEvent view model.</param>
	protected override void InitializeViewModel(ViewModel viewModel)
	{
        CandidateProcessedEventViewModel model = (CandidateProcessedEventViewModel)viewModel;
        // CandidateId is the only value this view carries into its model.
        model.CandidateId = _CandidateId;
	}

        #endregion
}
