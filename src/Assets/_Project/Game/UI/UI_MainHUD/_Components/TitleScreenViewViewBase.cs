/*
 * Backs a ModelCenter view with a view model requested from the container-resolved
 * ModelCenterController.
 */
using UnityEngine;

public class TitleScreenViewViewBase : ModelCenterViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<ModelCenterController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
