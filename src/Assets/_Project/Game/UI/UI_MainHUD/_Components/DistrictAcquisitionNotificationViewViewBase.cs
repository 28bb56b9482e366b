/*
 * Backs a NotificationCenter view with a view model requested from the container-resolved
 * NotificationCenterController, adding no bindings.
 */
using UnityEngine;

public class DistrictAcquisitionNotificationViewViewBase : NotificationCenterViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<NotificationCenterController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
