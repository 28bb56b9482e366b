/*
 * Backs an Expel view with a view model from the container-resolved ExpelController. After the
 * base bindings, it wires the SetDistrict and DoExpel commands and the int Budget property to
 * overridable no-op handlers, each behind a hidden toggle that defaults to true.
 */
using UnityEngine;

public class ExpelViewViewBase : ExpelViewBase {
    [UFToggleGroup("SetDistrict"), HideInInspector]
    public bool _BindSetDistrict = true;
    /// <summary>
    /// Beyond the toggle group, this flag's extra attribute names BudgetChanged, the handler the
    /// Budget binding passes each value to.
    /// </summary>
    [UFToggleGroup("Budget"), HideInInspector]
    [UFRequireInstanceMethod("BudgetChanged")]
    public bool _BindBudget = true;
    [UFToggleGroup("DoExpel"), HideInInspector]
    public bool _BindDoExpel = true;

    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<ExpelController>());
    }

    public virtual void SetDistrictExecuted() {}

    public virtual void BudgetChanged(int value) {}

    public virtual void DoExpelExecuted() {}

    public override void Bind() {
        base.Bind();

        if (_BindSetDistrict) {
            this.BindCommandExecuted(Expel.SetDistrict, SetDistrictExecuted);
        }

        if (_BindBudget) {
            this.BindProperty(Expel._BudgetProperty, BudgetChanged, true);
        }

        if (_BindDoExpel) {
            this.BindCommandExecuted(Expel.DoExpel, DoExpelExecuted);
        }
    }
}
