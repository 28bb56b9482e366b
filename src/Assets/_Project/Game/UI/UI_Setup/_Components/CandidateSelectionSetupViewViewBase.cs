/*
 * Backs a candidate-setup screen with a view model from the container-resolved
 * CandidatesManagerController. Bind runs the base bindings, then hooks the InitializeCandidates
 * command to InitializeCandidatesExecuted and the CandidateForSetup property to
 * CandidateForSetupChanged. Both handlers are empty virtuals meant to be overridden, and each
 * hookup is skipped when its hidden toggle, which starts true, is cleared.
 */
using UnityEngine;

public class CandidateSelectionSetupViewViewBase : CandidatesManagerViewBase {
    [UFToggleGroup("InitializeCandidates"), HideInInspector]
    public bool _BindInitializeCandidates = true;
    [UFToggleGroup("CandidateForSetup"), HideInInspector]
    public bool _BindCandidateForSetup = true;

    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<CandidatesManagerController>());
    }

    public virtual void InitializeCandidatesExecuted() {}

    public virtual void CandidateForSetupChanged(CandidateViewModel value) {}

    public override void Bind() {
        base.Bind();

        if (_BindInitializeCandidates) {
            this.BindCommandExecuted(CandidatesManager.InitializeCandidates, InitializeCandidatesExecuted);
        }

        if (_BindCandidateForSetup) {
            this.BindProperty(CandidatesManager._CandidateForSetupProperty, CandidateForSetupChanged, true);
        }
    }
}
