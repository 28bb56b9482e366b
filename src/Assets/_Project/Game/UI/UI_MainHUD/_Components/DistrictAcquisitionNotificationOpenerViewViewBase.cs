/*
 * Backs a DistrictAcquisitionNotification view with a view model requested from the
 * container-resolved DistrictAcquisitionNotificationController, adding no bindings of its own.
 */
using UnityEngine;

public class DistrictAcquisitionNotificationOpenerViewViewBase : DistrictAcquisitionNotificationViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<DistrictAcquisitionNotificationController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
