/*
 * Backs a CandidatesManager view with a view model from the container-resolved
 * CandidatesManagerController, adding no bindings.
 */
using UnityEngine;

public class PayStaffSalaryViewViewBase : CandidatesManagerViewBase {
    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<CandidatesManagerController>());
    }

    public override void Bind() {
        base.Bind();
    }
}
