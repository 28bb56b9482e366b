/*
 * Declares staff action data: a selected staff, a district and a logistics value. Its commands set
 * the staff and the district and clear, and all are typed on StaffActionViewModel.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class StaffActionViewModelBase : ViewModel {
	protected CommandWithSenderAndArgument<StaffActionViewModel, StaffViewModel> _SetStaff;

	protected CommandWithSenderAndArgument<StaffActionViewModel, DistrictViewModel> _SetDistrict;

	protected CommandWithSender<StaffActionViewModel> _Clear;

	public P<StaffViewModel> _StaffProperty;

	public P<DistrictViewModel> _DistrictProperty;

	public P<int> _LogisticsProperty;

	public StaffActionViewModelBase(StaffActionControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public StaffActionViewModelBase()
		: base()
	{
	}

	/// <summary>
	/// Base Bind first, then the three fields, each created with this view model and its own name.
	/// </summary>
	public override void Bind()
	{
		base.Bind();
		_StaffProperty = new P<StaffViewModel>((ViewModel)(object)this, "Staff");
		_DistrictProperty = new P<DistrictViewModel>((ViewModel)(object)this, "District");
		_LogisticsProperty = new P<int>((ViewModel)(object)this, "Logistics");
	}
}
