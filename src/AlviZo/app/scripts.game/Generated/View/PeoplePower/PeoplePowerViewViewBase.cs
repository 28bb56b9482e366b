/*
 * PeoplePower view on PeoplePowerController's model. After base.Bind, it registers in order the
 * SetDistrict and DoPeoplePower command hooks and the integer Logistics property binding, each
 * skipped when its _Bind flag is false.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class PeoplePowerViewViewBase : PeoplePowerViewBase {
    [UFToggleGroup("SetDistrict")]
    [HideInInspector]
    public bool _BindSetDistrict = true;
    [UFToggleGroup("DoPeoplePower")]
    [HideInInspector]
    public bool _BindDoPeoplePower = true;
    /// <summary>
    /// The only flag here with UFRequireInstanceMethod, which names LogisticsChanged as the handler
    /// this property binding uses.
    /// </summary>
    [UFToggleGroup("Logistics")]
    [HideInInspector]
    [UFRequireInstanceMethod("LogisticsChanged")]
    public bool _BindLogistics = true;

    public PeoplePowerViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< PeoplePowerController > ());
    }

    public virtual void SetDistrictExecuted () {}

    public virtual void DoPeoplePowerExecuted () {}

    /// <summary>
    /// Receives each Logistics integer; the body is empty, so the value only affects the view
    /// through an override.
    /// </summary>
    public virtual void LogisticsChanged (int value) {
    }

    public override void Bind () {
        base.Bind ();
        if (_BindSetDistrict) {
            ViewBindings.BindCommandExecuted(this, PeoplePower.SetDistrict, SetDistrictExecuted);
        }
        if (_BindDoPeoplePower) {
            ViewBindings.BindCommandExecuted(this, PeoplePower.DoPeoplePower, DoPeoplePowerExecuted);
        }
        if (_BindLogistics) {
            ViewBindings.BindProperty< int >(this, PeoplePower._LogisticsProperty, LogisticsChanged, true);
        }
    }
}
