/*
 * Abstract base for a view over an AchievementViewModel. Seven inspector fields hold starting
 * values, CreateModel asks the container for an AchievementController to obtain the model, and
 * InitializeViewModel copies the fields onto it.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class AchievementViewBase : ViewBase
{
    /// <summary>
    /// Hidden from the default inspector and grouped under one heading. _Value and _MaxValue are
    /// plain ints with no range check here, so nothing stops _Value from exceeding _MaxValue.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Name;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Description;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _ApiName;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Value;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _MaxValue;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Display;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _ResetOnStart;

    /// <summary>
    /// Gets the type of ViewModel for this View.
    /// </summary>
    public override Type ViewModelType
    {
        get { return typeof(AchievementViewModel); }
    }

    /// <summary>
    /// Gets or sets the typed ViewModel for this View.
    /// </summary>
    public AchievementViewModel Achievement
    {
        // A hard cast that throws InvalidCastException if ViewModelObject holds another type, and
        // yields null while no model is set.
        get { return (AchievementViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<AchievementController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var typedViewModel = (AchievementViewModel)viewModel;
        typedViewModel.Name = _Name;
        typedViewModel.Description = _Description;
        typedViewModel.ApiName = _ApiName;
        typedViewModel.Value = _Value;
        typedViewModel.MaxValue = _MaxValue;
        typedViewModel.Display = _Display;
        typedViewModel.ResetOnStart = _ResetOnStart;
    }
}
