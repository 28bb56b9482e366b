/*
 * Backs a DistrictsManager view with a view model from the container-resolved
 * DistrictsManagerController, adding no bindings.
 */
using UnityEngine;

public class DistrictsManagerResolverViewViewBase : DistrictsManagerViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<DistrictsManagerController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
