/*
 * Backs a NotificationCenter view with a view model from the container-resolved
 * NotificationCenterController. Unless _BindScandals is cleared, it binds the Scandals collection
 * of ScandalNotificationViewModel items to the overridable ScandalsAdded and ScandalsRemoved
 * handlers.
 */
using UnityEngine;

public class ScandalNotificationViewViewBase : NotificationCenterViewBase {
    [UFToggleGroup("Scandals"), HideInInspector]
    public bool _BindScandals = true;

    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<NotificationCenterController>());
    }

    public virtual void ScandalsAdded(ScandalNotificationViewModel item) {}

    public virtual void ScandalsRemoved(ScandalNotificationViewModel item) {}

    public override void Bind() {
        base.Bind();

        if (_BindScandals) {
            this.BindCollection(NotificationCenter._ScandalsProperty, ScandalsAdded, ScandalsRemoved);
        }
    }
}
