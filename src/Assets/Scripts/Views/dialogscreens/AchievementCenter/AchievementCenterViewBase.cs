using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class AchievementCenterViewBase : ViewBase
{
    /// <summary>
    /// Gets the type of ViewModel for this View.
    /// </summary>
    public override Type ViewModelType
    {
        get { return typeof(AchievementCenterViewModel); }
    }

    /// <summary>
    /// Gets or sets the typed ViewModel for this View.
    /// </summary>
    public AchievementCenterViewModel AchievementCenter
    {
        get { return (AchievementCenterViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<AchievementCenterController>());
    }

    /// <summary>
    /// There are no serialized fields to copy, so the view model keeps the values it was created
    /// with.
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
    }

    public virtual void ExecutePrepareAchievements(string arg)
    {
        // Requires a view model. With none set, AchievementCenter is null and reading
        // PrepareAchievements throws.
        ExecuteCommand(AchievementCenter.PrepareAchievements, arg);
    }
}
