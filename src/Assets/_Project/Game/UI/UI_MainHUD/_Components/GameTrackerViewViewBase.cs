/*
 * Backs a GameTracker view from the container-resolved GameTrackerController. Unless
 * _BindGameEvents is cleared, it binds the GameEvents collection so that added and removed items
 * reach the overridable GameEventsAdded and GameEventsRemoved handlers.
 */
using UnityEngine;

public class GameTrackerViewViewBase : GameTrackerViewBase {
    [UFToggleGroup("GameEvents"), HideInInspector]
    public bool _BindGameEvents = true;

    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<GameTrackerController>());
    }

    public virtual void GameEventsAdded(GameEventViewModel item) {}

    public virtual void GameEventsRemoved(GameEventViewModel item) {}

    public override void Bind() {
        base.Bind();

        if (_BindGameEvents) {
            this.BindCollection(GameTracker._GameEventsProperty, GameEventsAdded, GameEventsRemoved);
        }
    }
}
