/*
 * Binds a Blockade view to a view model requested from the container-resolved BlockadeController.
 */
using UnityEngine;

public class BlockadeActionResolverViewViewBase : BlockadeViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<BlockadeController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
