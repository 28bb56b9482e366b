/*
 * Declares sortie data: staff, district, a concern string, a budget, a success flag, a reputation
 * change with its minimum and maximum, and logistics. Its six commands, typed on SortieViewModel,
 * set the staff, district, concern or budget, carry out the sortie, or clear. Unlike the bribe
 * data it has no chance field.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class SortieViewModelBase : ViewModel {
	protected CommandWithSenderAndArgument<SortieViewModel, StaffViewModel> _SetStaff;

	protected CommandWithSenderAndArgument<SortieViewModel, DistrictViewModel> _SetDistrict;

	protected CommandWithSenderAndArgument<SortieViewModel, string> _SetConcern;

	protected CommandWithSenderAndArgument<SortieViewModel, int> _SetBudget;

	protected CommandWithSender<SortieViewModel> _DoSortie;

	protected CommandWithSender<SortieViewModel> _Clear;

	public P<StaffViewModel> _StaffProperty;

	public P<DistrictViewModel> _DistrictProperty;

	public P<string> _ConcernProperty;

	public P<int> _BudgetProperty;

	public P<bool> _SuccessfulProperty;

	public P<int> _ReputationChangeProperty;

	public P<int> _MinReputationChangeProperty;

	public P<int> _MaxReputationChangeProperty;

	public P<int> _LogisticsProperty;

	public SortieViewModelBase(SortieControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public SortieViewModelBase()
		: base()
	{
	}

	/// <summary>
	/// Base Bind first, then the nine fields in declaration order, each given this view model and a
	/// name string equal to its field name without the underscore and the Property suffix.
	/// </summary>
	public override void Bind()
	{
		base.Bind();
		_StaffProperty = new P<StaffViewModel>((ViewModel)(object)this, "Staff");
		_DistrictProperty = new P<DistrictViewModel>((ViewModel)(object)this, "District");
		_ConcernProperty = new P<string>((ViewModel)(object)this, "Concern");
		_BudgetProperty = new P<int>((ViewModel)(object)this, "Budget");
		_SuccessfulProperty = new P<bool>((ViewModel)(object)this, "Successful");
		_ReputationChangeProperty = new P<int>((ViewModel)(object)this, "ReputationChange");
		_MinReputationChangeProperty = new P<int>((ViewModel)(object)this, "MinReputationChange");
		_MaxReputationChangeProperty = new P<int>((ViewModel)(object)this, "MaxReputationChange");
		_LogisticsProperty = new P<int>((ViewModel)(object)this, "Logistics");
	}
}
