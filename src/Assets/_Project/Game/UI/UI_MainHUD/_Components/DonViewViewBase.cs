/*
 * Backs a Don view with a view model from the container-resolved DonController. Bind first runs
 * the base bindings, then hooks the SetDistrict and DoDon commands to overridable empty handlers,
 * and skips each one whose hidden toggle is false.
 */
using UnityEngine;

public class DonViewViewBase : DonViewBase {
    [UFToggleGroup("SetDistrict"), HideInInspector]
    public bool _BindSetDistrict = true;
    [UFToggleGroup("DoDon"), HideInInspector]
    public bool _BindDoDon = true;

    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<DonController>());
    }

    public virtual void SetDistrictExecuted() {}

    public virtual void DoDonExecuted() {}

    public override void Bind() {
        base.Bind();

        if (_BindSetDistrict) {
            this.BindCommandExecuted(Don.SetDistrict, SetDistrictExecuted);
        }

        if (_BindDoDon) {
            this.BindCommandExecuted(Don.DoDon, DoDonExecuted);
        }
    }
}
