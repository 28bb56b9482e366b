/*
 * Declares bribe data: a selected staff and district, a budget, a chance, a success flag, a
 * reputation change with its minimum and maximum, and logistics. Its five commands, typed on
 * BribeViewModel, set the staff, district and budget, carry out the bribe, or clear.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class BribeViewModelBase : ViewModel {
	protected CommandWithSenderAndArgument<BribeViewModel, StaffViewModel> _SetStaff;

	protected CommandWithSenderAndArgument<BribeViewModel, DistrictViewModel> _SetDistrict;

	protected CommandWithSenderAndArgument<BribeViewModel, int> _SetBudget;

	protected CommandWithSender<BribeViewModel> _DoBribe;

	protected CommandWithSender<BribeViewModel> _Clear;

	public P<StaffViewModel> _StaffProperty;

	public P<DistrictViewModel> _DistrictProperty;

	public P<int> _BudgetProperty;

	public P<int> _ChanceProperty;

	public P<bool> _SuccessfulProperty;

	public P<int> _ReputationChangeProperty;

	public P<int> _MinReputationChangeProperty;

	public P<int> _MaxReputationChangeProperty;

	public P<int> _LogisticsProperty;

	/// <summary>
	/// Passes the controller and the initialize flag, true by default, to the base constructor; the
	/// second constructor takes no arguments.
	/// </summary>
	public BribeViewModelBase(BribeControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public BribeViewModelBase()
		: base()
	{
	}

	/// <summary>
	/// Runs the base Bind and then creates the nine property fields in declaration order, each
	/// under its field name without the leading underscore and the Property suffix.
	/// </summary>
	public override void Bind()
	{
		base.Bind();
		_StaffProperty = new P<StaffViewModel>((ViewModel)(object)this, "Staff");
		_DistrictProperty = new P<DistrictViewModel>((ViewModel)(object)this, "District");
		_BudgetProperty = new P<int>((ViewModel)(object)this, "Budget");
		_ChanceProperty = new P<int>((ViewModel)(object)this, "Chance");
		_SuccessfulProperty = new P<bool>((ViewModel)(object)this, "Successful");
		_ReputationChangeProperty = new P<int>((ViewModel)(object)this, "ReputationChange");
		_MinReputationChangeProperty = new P<int>((ViewModel)(object)this, "MinReputationChange");
		_MaxReputationChangeProperty = new P<int>((ViewModel)(object)this, "MaxReputationChange");
		_LogisticsProperty = new P<int>((ViewModel)(object)this, "Logistics");
	}
}
