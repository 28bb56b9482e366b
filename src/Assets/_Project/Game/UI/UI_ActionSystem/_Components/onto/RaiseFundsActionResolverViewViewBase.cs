/*
 * Binds a RaiseFunds view to a view model requested from the container-resolved
 * RaiseFundsController.
 */
using UnityEngine;

public class RaiseFundsActionResolverViewViewBase : RaiseFundsViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<RaiseFundsController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
