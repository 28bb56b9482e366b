using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class AchievementNotificationViewBase : ViewBase
{
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _AchievementId;

    /// <summary>
    /// Gets the type of ViewModel for this View.
    /// </summary>
    public override Type ViewModelType
    {
        get { return typeof(AchievementNotificationViewModel); }
    }

    /// <summary>
    /// Gets or sets the typed ViewModel for this View.
    /// </summary>
    public AchievementNotificationViewModel AchievementNotification
    {
        get { return (AchievementNotificationViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<AchievementNotificationController>());
    }

    /// <summary>
    /// Only AchievementId is copied. The cast requires an AchievementNotificationViewModel and
    /// throws for any other type.
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var typedViewModel = (AchievementNotificationViewModel)viewModel;
        typedViewModel.AchievementId = _AchievementId;
    }
}
