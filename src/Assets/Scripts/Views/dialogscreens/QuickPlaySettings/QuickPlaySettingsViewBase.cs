/*
 * Abstract base for a view over a QuickPlaySettingsViewModel. Difficulty, campaign length and
 * starting funds set in the inspector seed the model, and three Execute methods forward a chosen
 * value to the matching command on that model.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class QuickPlaySettingsViewBase : ViewBase
{
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Difficulty;
    /// <summary>
    /// These ints get no range check, so whatever value is serialized reaches the model as it is.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _CampaignLength;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _StartingFunds;

    /// <summary>
    /// Gets the type of ViewModel for this View.
    /// </summary>
    public override Type ViewModelType
    {
        get { return typeof(QuickPlaySettingsViewModel); }
    }

    /// <summary>
    /// Gets or sets the typed ViewModel for this View.
    /// </summary>
    public QuickPlaySettingsViewModel QuickPlaySettings
    {
        get { return (QuickPlaySettingsViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<QuickPlaySettingsController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var typedViewModel = (QuickPlaySettingsViewModel)viewModel;
        typedViewModel.Difficulty = _Difficulty;
        typedViewModel.CampaignLength = _CampaignLength;
        typedViewModel.StartingFunds = _StartingFunds;
    }

    /// <summary>
    /// Reads the command through the typed QuickPlaySettings property, so calling this before a
    /// model is set throws NullReferenceException. It is virtual so a subclass can change how the
    /// argument is sent.
    /// </summary>
    public virtual void ExecuteSetDifficulty(string arg)
    {
        ExecuteCommand(QuickPlaySettings.SetDifficulty, arg);
    }

    public virtual void ExecuteSetCampaignLength(int arg)
    {
        ExecuteCommand(QuickPlaySettings.SetCampaignLength, arg);
    }

    public virtual void ExecuteSetStartingFunds(int arg)
    {
        ExecuteCommand(QuickPlaySettings.SetStartingFunds, arg);
    }
}
