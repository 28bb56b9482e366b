/*
 * Backs a StaffSelection view with a view model requested from the container-resolved
 * StaffSelectionController.
 */
using UnityEngine;

public class StaffSelectionViewViewBase : StaffSelectionViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<StaffSelectionController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
