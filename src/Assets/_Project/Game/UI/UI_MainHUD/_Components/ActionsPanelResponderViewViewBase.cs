/*
 * Backs a staff-selection view with a view model from the container-resolved
 * StaffSelectionManagerController. Bind runs the base bindings, then wires the SelectedStaff
 * property and the SelectStaff and SelectStaffSilently commands to empty virtual handlers that
 * subclasses override. Each hookup is gated by a public bool that starts true and is hidden in the
 * inspector, so clearing one skips only that binding.
 */
using UnityEngine;

public class ActionsPanelResponderViewViewBase : StaffSelectionManagerViewBase {
    [UFToggleGroup("SelectedStaff"), HideInInspector]
    public bool _BindSelectedStaff = true;
    [UFToggleGroup("SelectStaff"), HideInInspector]
    public bool _BindSelectStaff = true;
    [UFToggleGroup("SelectStaffSilently"), HideInInspector]
    public bool _BindSelectStaffSilently = true;

    public override ViewModel CreateModel() {
        return RequestViewModel(GameManager.Container.Resolve<StaffSelectionManagerController>());
    }

    public virtual void SelectedStaffChanged(StaffViewModel value) {}

    public virtual void SelectStaffExecuted() {}

    public virtual void SelectStaffSilentlyExecuted() {}

    public override void Bind() {
        base.Bind();

        if (_BindSelectedStaff) {
            this.BindProperty(StaffSelectionManager._SelectedStaffProperty, SelectedStaffChanged, true);
        }

        if (_BindSelectStaff) {
            this.BindCommandExecuted(StaffSelectionManager.SelectStaff, SelectStaffExecuted);
        }

        if (_BindSelectStaffSilently) {
            this.BindCommandExecuted(StaffSelectionManager.SelectStaffSilently, SelectStaffSilentlyExecuted);
        }
    }
}
