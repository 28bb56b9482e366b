/*
 * Binds a Gift view to a view model requested from the container-resolved GiftController.
 */
using UnityEngine;

public class GiftActionResolverViewViewBase : GiftViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<GiftController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
