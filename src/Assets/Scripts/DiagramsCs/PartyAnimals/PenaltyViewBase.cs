/*
 * Holds the starting values of a PenaltyViewModel: a candidate id and four int amounts.
 * InitializeViewModel copies them onto the model requested with the PenaltyController, and the
 * class offers a single argument-free Dismiss command.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class PenaltyViewBase : ViewBase
{
    protected PenaltyViewBase() : base()
    {

    }
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _CandidateId;
    /// <summary>
    /// The four ints are copied without checks. Nothing here keeps them non-negative or relates
    /// _ScandalLevel to the deductions.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _CommandPenalty;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _ReputationDeducted;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _RelationshipDeducted;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _ScandalLevel;

    public override Type ViewModelType
    {
        get
        {
            return typeof(PenaltyViewModel);
        }
    }

    public PenaltyViewModel Penalty
    {
        get
        {
            return (PenaltyViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    /// <summary>
    /// Creates an instance of a ViewModel
    /// </summary>
    /// <returns>ViewModel PenaltyViewModel</returns>
    public override ViewModel CreateModel()
    {
        // Resolves PenaltyController from GameManager.Container at call time, so it must already
        // be registered.
        return RequestViewModel(GameManager.Container.Resolve<PenaltyController>());
    }

    /// <summary>
    /// Override to initialize the ViewModel data
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // The cast throws for any other model type; each property is then overwritten with its
        // serialized value.
        var typedViewModel = (PenaltyViewModel)viewModel;
        typedViewModel.CandidateId = _CandidateId;
        typedViewModel.CommandPenalty = _CommandPenalty;
        typedViewModel.ReputationDeducted = _ReputationDeducted;
        typedViewModel.RelationshipDeducted = _RelationshipDeducted;
        typedViewModel.ScandalLevel = _ScandalLevel;
    }


    public virtual void ExecuteDismiss()

    {
        // Requires a bound PenaltyViewModel; otherwise Penalty is null and the member access
        // throws.
        ExecuteCommand(Penalty.Dismiss);

    }

}
