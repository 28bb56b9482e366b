/*
 * View model base holding one string property named AchievementId. Bind runs the base binding
 * first and only then creates that property, so the field is null until Bind has run.
 */
using UnityEngine;

[DiagramInfoAttribute("PartyAnimals")]
public class AchievementNotificationViewModelBase : ViewModel
{
    public P<string> _AchievementIdProperty;

    public AchievementNotificationViewModelBase(AchievementNotificationControllerBase controller, bool initialize = true)
        : base((Controller)controller, initialize)
    {
    }

    public AchievementNotificationViewModelBase()
        : base()
    {
    }

    public override void Bind()
    {
        base.Bind();
        this._AchievementIdProperty = new P<string>((ViewModel)this, "AchievementId");
    }
}
