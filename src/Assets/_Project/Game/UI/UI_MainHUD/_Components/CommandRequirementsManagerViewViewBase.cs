/*
 * Backs a districts-manager view with a view model from the container-resolved
 * DistrictsManagerController. Unless _BindCurrentMapDistricts is cleared, it binds the
 * CurrentMapDistricts collection so that additions and removals reach the overridable
 * CurrentMapDistrictsAdded and CurrentMapDistrictsRemoved handlers.
 */
using UnityEngine;

public class CommandRequirementsManagerViewViewBase : DistrictsManagerViewBase {
    [UFToggleGroup("CurrentMapDistricts"), HideInInspector]
    public bool _BindCurrentMapDistricts = true;

    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<DistrictsManagerController>());
    }

    public virtual void CurrentMapDistrictsAdded(DistrictViewModel item) {}

    public virtual void CurrentMapDistrictsRemoved(DistrictViewModel item) {}

    public override void Bind() {
        base.Bind();

        if (_BindCurrentMapDistricts) {
            this.BindCollection(DistrictsManager._CurrentMapDistrictsProperty, CurrentMapDistrictsAdded, CurrentMapDistrictsRemoved);
        }
    }
}
