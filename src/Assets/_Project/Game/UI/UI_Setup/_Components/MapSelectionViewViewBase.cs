/*
 * Backs a map-selection view with a view model from the container-resolved ModelCenterController.
 * After the base bindings, it hooks three ModelCenter commands to empty virtual handlers:
 * SetCandidate1StartingDistrict, SetSelectedDistrictSet and SetCandidateForSetupStartingDistrict.
 */
using UnityEngine;

public class MapSelectionViewViewBase : ModelCenterViewBase {
    [UFToggleGroup("SetCandidate1StartingDistrict"), HideInInspector]
    public bool _BindSetCandidate1StartingDistrict = true;
    [UFToggleGroup("SetSelectedDistrictSet"), HideInInspector]
    public bool _BindSetSelectedDistrictSet = true;
    [UFToggleGroup("SetCandidateForSetupStartingDistrict"), HideInInspector]
    public bool _BindSetCandidateForSetupStartingDistrict = true;

    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<ModelCenterController>());
    }

    public virtual void SetCandidate1StartingDistrictExecuted() {}

    public virtual void SetSelectedDistrictSetExecuted() {}

    public virtual void SetCandidateForSetupStartingDistrictExecuted() {}

    /// <summary>
    /// Each command hookup sits behind its own hidden public bool that defaults to true. Clearing
    /// one flag leaves that handler unbound, so the override for that command is never reached
    /// through this binding.
    /// </summary>
    public override void Bind() {
        base.Bind();

        if (_BindSetCandidate1StartingDistrict) {
            this.BindCommandExecuted(ModelCenter.SetCandidate1StartingDistrict, SetCandidate1StartingDistrictExecuted);
        }

        if (_BindSetSelectedDistrictSet) {
            this.BindCommandExecuted(ModelCenter.SetSelectedDistrictSet, SetSelectedDistrictSetExecuted);
        }

        if (_BindSetCandidateForSetupStartingDistrict) {
            this.BindCommandExecuted(ModelCenter.SetCandidateForSetupStartingDistrict, SetCandidateForSetupStartingDistrictExecuted);
        }
    }
}
