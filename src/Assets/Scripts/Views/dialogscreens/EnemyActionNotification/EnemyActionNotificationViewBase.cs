using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class EnemyActionNotificationViewBase : ViewBase
{
    /// <summary>
    /// Gets the type of ViewModel for this View.
    /// </summary>
    public override Type ViewModelType
    {
        get { return typeof(EnemyActionNotificationViewModel); }
    }

    /// <summary>
    /// Gets or sets the typed ViewModel for this View.
    /// </summary>
    public EnemyActionNotificationViewModel EnemyActionNotification
    {
        get { return (EnemyActionNotificationViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<EnemyActionNotificationController>());
    }

    /// <summary>
    /// No serialized fields exist, so nothing is copied and the view model keeps its initial
    /// values.
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
    }
}
