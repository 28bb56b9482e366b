/*
 * Backs a GameTracker view with a view model requested from the container-resolved
 * GameTrackerController.
 */
using UnityEngine;

public class GameTrackerResolverViewViewBase : GameTrackerViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<GameTrackerController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
