/*
 * Backs an EventsSystem view with a view model requested from the container-resolved
 * EventsSystemController, adding no bindings.
 */
using UnityEngine;

public class EventsSystemReadonlyViewViewBase : EventsSystemViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<EventsSystemController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
