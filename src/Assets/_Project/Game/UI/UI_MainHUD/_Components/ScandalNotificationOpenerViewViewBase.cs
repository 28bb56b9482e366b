/*
 * Backs a ScandalNotification view with a view model from the container-resolved
 * ScandalNotificationController, adding no bindings.
 */
using UnityEngine;

public class ScandalNotificationOpenerViewViewBase : ScandalNotificationViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<ScandalNotificationController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
