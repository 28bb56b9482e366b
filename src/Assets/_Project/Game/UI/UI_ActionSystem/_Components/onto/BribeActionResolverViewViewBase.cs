/*
 * Binds a Bribe view to a view model requested from the container-resolved BribeController.
 */
using UnityEngine;

public class BribeActionResolverViewViewBase : BribeViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<BribeController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
