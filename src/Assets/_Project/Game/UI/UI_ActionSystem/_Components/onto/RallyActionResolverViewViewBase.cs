/*
 * Backs a Campaign view with a view model requested from the container-resolved
 * CampaignController.
 */
using UnityEngine;

public class RallyActionResolverViewViewBase : CampaignViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<CampaignController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
