using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class ActionCountViewBase : ViewBase
{
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _CandidateId;
    /// <summary>
    /// Copied as-is; no range is enforced here.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Value;

    /// <summary>
    /// Gets the type of ViewModel for this View.
    /// </summary>
    public override Type ViewModelType
    {
        get { return typeof(ActionCountViewModel); }
    }

    /// <summary>
    /// Gets or sets the typed ViewModel for this View.
    /// </summary>
    public ActionCountViewModel ActionCount
    {
        get { return (ActionCountViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<ActionCountController>());
    }

    /// <summary>
    /// Copies CandidateId and Value. The cast throws InvalidCastException if the base passes any
    /// other view model type.
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var typedViewModel = (ActionCountViewModel)viewModel;
        typedViewModel.CandidateId = _CandidateId;
        typedViewModel.Value = _Value;
    }
}
