/*
 * Backs a Funds view with a view model from the container-resolved FundsController. Unless
 * _BindReputationUpdateSignal is cleared, it binds the int ReputationUpdateSignal property to the
 * overridable ReputationUpdateSignalChanged handler.
 */
using UnityEngine;

public class FundsTokenViewViewBase : FundsViewBase {
    [UFToggleGroup("ReputationUpdateSignal"), HideInInspector]
    [UFRequireInstanceMethod("ReputationUpdateSignalChanged")]
    public bool _BindReputationUpdateSignal = true;

    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<FundsController>());
    }

    public virtual void ReputationUpdateSignalChanged(int value) {}

    public override void Bind() {
        base.Bind();

        if (_BindReputationUpdateSignal) {
            this.BindProperty(Funds._ReputationUpdateSignalProperty, ReputationUpdateSignalChanged, true);
        }
    }
}
