/*
 * Backs a districts-manager view with a view model from the container-resolved
 * DistrictsManagerController. It binds two separate DistrictViewModel collections, Districts and
 * CurrentMapDistricts, each to its own pair of overridable add and remove handlers. Each
 * collection binding has its own hidden toggle, so either one can be turned off independently.
 */
using UnityEngine;

public class DistrictsManagerViewViewBase : DistrictsManagerViewBase {
    [UFToggleGroup("Districts"), HideInInspector]
    public bool _BindDistricts = true;
    [UFToggleGroup("CurrentMapDistricts"), HideInInspector]
    public bool _BindCurrentMapDistricts = true;

    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<DistrictsManagerController>());
    }

    public virtual void DistrictsAdded(DistrictViewModel item) {}

    public virtual void DistrictsRemoved(DistrictViewModel item) {}

    public virtual void CurrentMapDistrictsAdded(DistrictViewModel item) {}

    public virtual void CurrentMapDistrictsRemoved(DistrictViewModel item) {}

    public override void Bind() {
        base.Bind();

        if (_BindDistricts) {
            this.BindCollection(DistrictsManager._DistrictsProperty, DistrictsAdded, DistrictsRemoved);
        }

        if (_BindCurrentMapDistricts) {
            this.BindCollection(DistrictsManager._CurrentMapDistrictsProperty, CurrentMapDistrictsAdded, CurrentMapDistrictsRemoved);
        }
    }
}
