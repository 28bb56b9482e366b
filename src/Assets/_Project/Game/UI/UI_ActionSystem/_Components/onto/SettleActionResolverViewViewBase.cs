/*
 * Binds a Settle view to a view model requested from the container-resolved SettleController.
 */
using UnityEngine;

public class SettleActionResolverViewViewBase : SettleViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<SettleController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
