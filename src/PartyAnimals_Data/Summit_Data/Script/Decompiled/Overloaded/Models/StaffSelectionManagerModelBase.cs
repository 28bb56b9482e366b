/*
 * Holds the selected staff, with commands to select a given staff, select a default one, or select
 * silently, all typed on StaffSelectionManagerViewModel. Bind creates SelectedStaff after the base
 * Bind.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class StaffSelectionManagerViewModelBase : ViewModel {
	/// <summary>
	/// This command and _SelectStaffSilently take the same StaffViewModel argument, so they differ
	/// only in the handler each is bound to.
	/// </summary>
	protected CommandWithSenderAndArgument<StaffSelectionManagerViewModel, StaffViewModel> _SelectStaff;

	protected CommandWithSender<StaffSelectionManagerViewModel> _SelectDefaultStaff;

	protected CommandWithSenderAndArgument<StaffSelectionManagerViewModel, StaffViewModel> _SelectStaffSilently;

	public P<StaffViewModel> _SelectedStaffProperty;

	public StaffSelectionManagerViewModelBase(StaffSelectionManagerControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public StaffSelectionManagerViewModelBase()
		: base()
	{
	}

	public override void Bind()
	{
		base.Bind();
		_SelectedStaffProperty = new P<StaffViewModel>((ViewModel)(object)this, "SelectedStaff");
	}
}
