/*
 * Backs a Sortie view with a view model requested from the container-resolved SortieController.
 */
using UnityEngine;

public class CampaignActionResolverViewViewBase : SortieViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<SortieController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
