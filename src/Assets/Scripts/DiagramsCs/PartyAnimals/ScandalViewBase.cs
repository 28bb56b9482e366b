/*
 * Seeds a ScandalViewModel with a candidate id, three int counters, a string state and a setup
 * flag. It then exposes four argument-free commands: CommitScandalWithChance, CommitScandal,
 * ProcessUnchecked and Reset. Each wrapper reads Scandal at call time, so the model must be bound
 * before any command is invoked, or the access throws NullReferenceException.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class ScandalViewBase : ViewBase
{
    protected ScandalViewBase() : base()
    {

    }
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _CandidateId;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _TokenCount;
    /// <summary>
    /// A free-form string; this class does not restrict it to any set of values.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _State;
    /// <summary>
    /// Ints are copied as set, with no range check on _Index, _TokenCount or _UncheckedCount here.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Index;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _UncheckedCount;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _SetupFinalized;

    public override Type ViewModelType
    {
        get
        {
            return typeof(ScandalViewModel);
        }
    }

    public ScandalViewModel Scandal
    {
        get
        {
            return (ScandalViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    /// <summary>
    /// Creates an instance of a ViewModel
    /// </summary>
    /// <returns>ViewModel ScandalViewModel</returns>
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<ScandalController>());
    }

    /// <summary>
    /// Override to initialize the ViewModel data
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // The cast throws for any other model type. The six properties are then assigned in
        // declaration order.
        var typedViewModel = (ScandalViewModel)viewModel;
        typedViewModel.CandidateId = _CandidateId;
        typedViewModel.TokenCount = _TokenCount;
        typedViewModel.State = _State;
        typedViewModel.Index = _Index;
        typedViewModel.UncheckedCount = _UncheckedCount;
        typedViewModel.SetupFinalized = _SetupFinalized;
    }


    public virtual void ExecuteCommitScandalWithChance()

    {
        ExecuteCommand(Scandal.CommitScandalWithChance);

    }


    public virtual void ExecuteCommitScandal()

    {
        ExecuteCommand(Scandal.CommitScandal);

    }


    public virtual void ExecuteProcessUnchecked()

    {
        ExecuteCommand(Scandal.ProcessUnchecked);

    }


    public virtual void ExecuteReset()

    {
        // Runs the model's own Reset command. It does not reapply the serialized fields, which
        // only InitializeViewModel copies.
        ExecuteCommand(Scandal.Reset);

    }

}
