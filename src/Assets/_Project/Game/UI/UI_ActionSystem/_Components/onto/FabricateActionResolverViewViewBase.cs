/*
 * Binds a Fabricate view to a view model requested from the container-resolved
 * FabricateController.
 */
using UnityEngine;

public class FabricateActionResolverViewViewBase : FabricateViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<FabricateController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
