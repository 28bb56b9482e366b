/*
 * Connects a DistractVotersViewBase view to the DistractVotersController's view model. After
 * base.Bind, Bind registers up to three bindings: the integer Budget property to BudgetChanged,
 * and the DoDistractVoters and SetDistrict commands to their Executed hooks.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class DistractVotersViewViewBase : DistractVotersViewBase {
    /// <summary>
    /// Bind reads each _Bind flag once. False skips that binding. Unity still serializes hidden
    /// public fields, so a value stored on a scene object or prefab wins over the true default.
    /// </summary>
    [UFToggleGroup("Budget")]
    [HideInInspector]
    [UFRequireInstanceMethod("BudgetChanged")]
    public bool _BindBudget = true;
    [UFToggleGroup("DoDistractVoters")]
    [HideInInspector]
    public bool _BindDoDistractVoters = true;
    [UFToggleGroup("SetDistrict")]
    [HideInInspector]
    public bool _BindSetDistrict = true;

    public DistractVotersViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< DistractVotersController > ());
    }

    /// <summary>
    /// Gets each Budget value from the binding; it is empty here, so only an override gives it an
    /// effect.
    /// </summary>
    public virtual void BudgetChanged (int value) {
    }

    public virtual void DoDistractVotersExecuted () {}

    public virtual void SetDistrictExecuted () {}

    public override void Bind () {
        base.Bind ();
        if (_BindBudget) {
            ViewBindings.BindProperty< int >(this, DistractVoters._BudgetProperty, BudgetChanged, true);
        }
        if (_BindDoDistractVoters) {
            ViewBindings.BindCommandExecuted(this, DistractVoters.DoDistractVoters, DoDistractVotersExecuted);
        }
        if (_BindSetDistrict) {
            ViewBindings.BindCommandExecuted(this, DistractVoters.SetDistrict, SetDistrictExecuted);
        }
    }
}
