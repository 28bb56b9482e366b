/*
 * Declares the data a blockade action carries: a selected staff and district, a budget, a number
 * of turns and a logistics value. It also declares six command fields whose sender is a
 * BlockadeViewModel. Bind runs the base Bind first and then creates each property field with this
 * view model and a name string, so the property fields are null until Bind has run.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class BlockadeViewModelBase : ViewModel {
	protected CommandWithSenderAndArgument<BlockadeViewModel, StaffViewModel> _SetStaff;

	protected CommandWithSenderAndArgument<BlockadeViewModel, DistrictViewModel> _SetDistrict;

	protected CommandWithSenderAndArgument<BlockadeViewModel, int> _SetBudget;

	protected CommandWithSenderAndArgument<BlockadeViewModel, int> _SetNumberOfTurns;

	protected CommandWithSender<BlockadeViewModel> _Clear;

	protected CommandWithSender<BlockadeViewModel> _DoBlockade;

	public P<StaffViewModel> _StaffProperty;

	public P<DistrictViewModel> _DistrictProperty;

	public P<int> _BudgetProperty;

	public P<int> _NumberOfTurnsProperty;

	public P<int> _LogisticsProperty;

	/// <summary>
	/// Hands the controller and the initialize flag, which is true unless passed, on to the base
	/// constructor. The constructor below calls the parameterless base constructor instead.
	/// </summary>
	public BlockadeViewModelBase(BlockadeControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public BlockadeViewModelBase()
		: base()
	{
	}

	public override void Bind()
	{
		base.Bind();
		_StaffProperty = new P<StaffViewModel>((ViewModel)(object)this, "Staff");
		_DistrictProperty = new P<DistrictViewModel>((ViewModel)(object)this, "District");
		_BudgetProperty = new P<int>((ViewModel)(object)this, "Budget");
		_NumberOfTurnsProperty = new P<int>((ViewModel)(object)this, "NumberOfTurns");
		_LogisticsProperty = new P<int>((ViewModel)(object)this, "Logistics");
	}
}
