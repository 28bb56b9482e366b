/*
 * Views the DistrictsManager model resolved through DistrictsManagerController. When
 * _BindCurrentMapDistricts is true, it hooks the CurrentMapDistricts collection so that added and
 * removed DistrictViewModel items reach two overridable handlers.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class ConcernsOverlayManagerViewViewBase : DistrictsManagerViewBase {
    [UFToggleGroup("CurrentMapDistricts")]
    [HideInInspector]
    public bool _BindCurrentMapDistricts = true;

    public ConcernsOverlayManagerViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< DistrictsManagerController > ());
    }

    /// <summary>
    /// Called for each DistrictViewModel added to CurrentMapDistricts; the handler below is its
    /// removal counterpart, and both are empty until overridden.
    /// </summary>
    public virtual void CurrentMapDistrictsAdded (DistrictViewModel item) {}

    public virtual void CurrentMapDistrictsRemoved (DistrictViewModel item) {}

    public override void Bind () {
        base.Bind ();
        if (_BindCurrentMapDistricts) {
            ViewBindings.BindCollection(this, DistrictsManager._CurrentMapDistrictsProperty, CurrentMapDistrictsAdded, CurrentMapDistrictsRemoved);
        }
    }
}
