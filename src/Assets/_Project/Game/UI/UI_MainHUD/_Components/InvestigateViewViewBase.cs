/*
 * Backs an Investigate view with a view model from the container-resolved InvestigateController.
 * Bind runs the base bindings, then hooks the DoInvestigate and SetDistrict commands and the int
 * Budget property to empty virtual handlers for subclasses to fill.
 */
using UnityEngine;

public class InvestigateViewViewBase : InvestigateViewBase {
    [UFToggleGroup("DoInvestigate"), HideInInspector]
    public bool _BindDoInvestigate = true;
    [UFToggleGroup("SetDistrict"), HideInInspector]
    public bool _BindSetDistrict = true;
    /// <summary>
    /// Like the other toggles it defaults to true, and clearing it skips the Budget binding. Its
    /// extra attribute names BudgetChanged, the handler that binding uses.
    /// </summary>
    [UFToggleGroup("Budget"), HideInInspector]
    [UFRequireInstanceMethod("BudgetChanged")]
    public bool _BindBudget = true;

    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<InvestigateController>());
    }

    public virtual void DoInvestigateExecuted() {}

    public virtual void SetDistrictExecuted() {}

    public virtual void BudgetChanged(int value) {}

    public override void Bind() {
        base.Bind();

        if (_BindDoInvestigate) {
            this.BindCommandExecuted(Investigate.DoInvestigate, DoInvestigateExecuted);
        }

        if (_BindSetDistrict) {
            this.BindCommandExecuted(Investigate.SetDistrict, SetDistrictExecuted);
        }

        if (_BindBudget) {
            this.BindProperty(Investigate._BudgetProperty, BudgetChanged, true);
        }
    }
}
