/*
 * Backs a District view with a view model requested from the container-resolved
 * DistrictController.
 */
using UnityEngine;

public class CommandRequirementViewViewBase : DistrictViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<DistrictController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
