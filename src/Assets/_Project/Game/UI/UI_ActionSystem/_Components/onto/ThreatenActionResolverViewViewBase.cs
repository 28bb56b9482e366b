/*
 * Backs a Terrorize view with a view model requested from the container-resolved
 * TerrorizeController.
 */
using UnityEngine;

public class ThreatenActionResolverViewViewBase : TerrorizeViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<TerrorizeController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
