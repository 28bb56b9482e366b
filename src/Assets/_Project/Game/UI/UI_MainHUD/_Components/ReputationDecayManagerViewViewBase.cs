/*
 * Backs a ReputationDecayManager view with a view model from the container-resolved
 * ReputationDecayManagerController, adding no bindings.
 */
using UnityEngine;

public class ReputationDecayManagerViewViewBase : ReputationDecayManagerViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<ReputationDecayManagerController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
