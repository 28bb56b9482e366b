/*
 * Backs a Settle view with a view model from the container-resolved SettleController. After the
 * base bindings, Bind hooks the DoSettle, SetBudget and SetDistrict commands, in that order, to
 * empty virtual handlers. A hidden flag that starts true guards each hookup, and clearing that
 * flag skips only its own command.
 */
using UnityEngine;

public class SettleViewViewBase : SettleViewBase {
    [UFToggleGroup("DoSettle"), HideInInspector]
    public bool _BindDoSettle = true;
    [UFToggleGroup("SetBudget"), HideInInspector]
    public bool _BindSetBudget = true;
    [UFToggleGroup("SetDistrict"), HideInInspector]
    public bool _BindSetDistrict = true;

    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<SettleController>());
    }

    public virtual void DoSettleExecuted() {}

    public virtual void SetBudgetExecuted() {}

    public virtual void SetDistrictExecuted() {}

    public override void Bind() {
        base.Bind();

        if (_BindDoSettle) {
            this.BindCommandExecuted(Settle.DoSettle, DoSettleExecuted);
        }

        if (_BindSetBudget) {
            this.BindCommandExecuted(Settle.SetBudget, SetBudgetExecuted);
        }

        if (_BindSetDistrict) {
            this.BindCommandExecuted(Settle.SetDistrict, SetDistrictExecuted);
        }
    }
}
