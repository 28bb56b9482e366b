using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class VisitViewBase : ViewBase
{
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _CandidateId;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Count;

    /// <summary>
    /// Gets the type of ViewModel for this View.
    /// </summary>
    public override Type ViewModelType
    {
        get { return typeof(VisitViewModel); }
    }

    /// <summary>
    /// Gets or sets the typed ViewModel for this View.
    /// </summary>
    public VisitViewModel Visit
    {
        get { return (VisitViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<VisitController>());
    }

    /// <summary>
    /// Copies CandidateId and Count. Count passes through with no check for zero or negative
    /// values.
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var typedViewModel = (VisitViewModel)viewModel;
        typedViewModel.CandidateId = _CandidateId;
        typedViewModel.Count = _Count;
    }
}
