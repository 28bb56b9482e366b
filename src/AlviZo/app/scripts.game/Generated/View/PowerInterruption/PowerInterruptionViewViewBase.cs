/*
 * Connects a PowerInterruptionViewBase view to the PowerInterruptionController's model. Bind runs
 * base.Bind and then registers up to five bindings in a fixed order: the SetDistrict, SetBudget
 * and DoPowerInterruption commands, then the Budget property as int and SavedPercentage as float.
 * Each binding is gated by its own serialized flag.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using Random = UnityEngine.Random;

public class PowerInterruptionViewViewBase : PowerInterruptionViewBase {
    /// <summary>
    /// The three command flags carry only a toggle group, while the Budget and SavedPercentage
    /// flags below also name their required handler methods.
    /// </summary>
    [UFToggleGroup("SetDistrict")]
    [HideInInspector]
    public bool _BindSetDistrict = true;
    [UFToggleGroup("SetBudget")]
    [HideInInspector]
    public bool _BindSetBudget = true;
    [UFToggleGroup("DoPowerInterruption")]
    [HideInInspector]
    public bool _BindDoPowerInterruption = true;
    [UFToggleGroup("Budget")]
    [HideInInspector]
    [UFRequireInstanceMethod("BudgetChanged")]
    public bool _BindBudget = true;
    [UFToggleGroup("SavedPercentage")]
    [HideInInspector]
    [UFRequireInstanceMethod("SavedPercentageChanged")]
    public bool _BindSavedPercentage = true;

    public PowerInterruptionViewViewBase () {
    }

    public override ViewModel CreateModel () {
        return RequestViewModel (GameManager.Container.Resolve< PowerInterruptionController > ());
    }

    /// <summary>
    /// The three Executed hooks are empty defaults; overriding one changes only the reaction to its
    /// own command.
    /// </summary>
    public virtual void SetDistrictExecuted () {}

    public virtual void SetBudgetExecuted () {}

    public virtual void DoPowerInterruptionExecuted () {}

    /// <summary>
    /// Receives each integer Budget value from the binding; empty until overridden.
    /// </summary>
    public virtual void BudgetChanged (int value) {
    }

    /// <summary>
    /// Takes a float, unlike BudgetChanged, because SavedPercentage is bound with
    /// BindProperty&lt;float&gt;.
    /// </summary>
    public virtual void SavedPercentageChanged (float value) {
    }

    public override void Bind () {
        base.Bind ();
        if (_BindSetDistrict) {
            ViewBindings.BindCommandExecuted(this, PowerInterruption.SetDistrict, SetDistrictExecuted);
        }
        if (_BindSetBudget) {
            ViewBindings.BindCommandExecuted(this, PowerInterruption.SetBudget, SetBudgetExecuted);
        }
        if (_BindDoPowerInterruption) {
            ViewBindings.BindCommandExecuted(this, PowerInterruption.DoPowerInterruption, DoPowerInterruptionExecuted);
        }
        if (_BindBudget) {
            ViewBindings.BindProperty< int >(this, PowerInterruption._BudgetProperty, BudgetChanged, true);
        }
        if (_BindSavedPercentage) {
            ViewBindings.BindProperty< float >(this, PowerInterruption._SavedPercentageProperty, SavedPercentageChanged, true);
        }
    }
}
