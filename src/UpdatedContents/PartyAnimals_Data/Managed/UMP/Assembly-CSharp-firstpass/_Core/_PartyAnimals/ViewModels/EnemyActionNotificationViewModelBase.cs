/*
 * View model base with no properties of its own. Bind only runs the base binding, and both
 * constructors just pass through to ViewModel.
 */
using UnityEngine;

[DiagramInfoAttribute("PartyAnimals")]
public class EnemyActionNotificationViewModelBase : ViewModel
{
    public EnemyActionNotificationViewModelBase(EnemyActionNotificationControllerBase controller, bool initialize = true)
        : base((Controller)controller, initialize)
    {
    }

    public EnemyActionNotificationViewModelBase()
        : base()
    {
    }

    public override void Bind()
    {
        base.Bind();
    }
}
