/*
 * Requests its view model from the container-resolved StaffActionsManagerController. Bind runs the
 * base bindings first, then hooks the SetStaff command to the overridable, empty SetStaffExecuted
 * handler unless the hidden _BindSetStaff toggle is cleared.
 */
using UnityEngine;

public class StaffActionsManagerViewViewBase : StaffActionsManagerViewBase {
    [UFToggleGroup("SetStaff"), HideInInspector]
    public bool _BindSetStaff = true;

    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<StaffActionsManagerController>());
    }

    public virtual void SetStaffExecuted() {}

    public override void Bind() {
        base.Bind();

        if (_BindSetStaff) {
            this.BindCommandExecuted(StaffActionsManager.SetStaff, SetStaffExecuted);
        }
    }
}
