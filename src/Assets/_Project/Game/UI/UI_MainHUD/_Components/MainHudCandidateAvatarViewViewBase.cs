/*
 * Backs a CandidatesManager view from the container-resolved CandidatesManagerController. Unless
 * _BindInitializeCandidates is cleared, it hooks the InitializeCandidates command to the
 * overridable InitializeCandidatesExecuted handler.
 */
using UnityEngine;

public class MainHudCandidateAvatarViewViewBase : CandidatesManagerViewBase {
    [UFToggleGroup("InitializeCandidates"), HideInInspector]
    public bool _BindInitializeCandidates = true;

    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<CandidatesManagerController>());
    }

    public virtual void InitializeCandidatesExecuted() {}

    public override void Bind() {
        base.Bind();

        if (_BindInitializeCandidates) {
            this.BindCommandExecuted(CandidatesManager.InitializeCandidates, InitializeCandidatesExecuted);
        }
    }
}
