/*
 * Backs a staff-selection view with a view model from the container-resolved
 * StaffSelectionManagerController. After the base bindings, it hooks the SelectStaff and
 * SelectStaffSilently commands to overridable empty handlers, each behind its own hidden toggle.
 * Unlike ActionsPanelResponderViewViewBase, it leaves the SelectedStaff property unbound.
 */
using UnityEngine;

public class StaffSelectionManagerHudViewViewBase : StaffSelectionManagerViewBase {
    [UFToggleGroup("SelectStaff"), HideInInspector]
    public bool _BindSelectStaff = true;
    [UFToggleGroup("SelectStaffSilently"), HideInInspector]
    public bool _BindSelectStaffSilently = true;

    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<StaffSelectionManagerController>());
    }

    public virtual void SelectStaffExecuted() {}

    public virtual void SelectStaffSilentlyExecuted() {}

    public override void Bind() {
        base.Bind();

        if (_BindSelectStaff) {
            this.BindCommandExecuted(StaffSelectionManager.SelectStaff, SelectStaffExecuted);
        }

        if (_BindSelectStaffSilently) {
            this.BindCommandExecuted(StaffSelectionManager.SelectStaffSilently, SelectStaffSilentlyExecuted);
        }
    }
}
