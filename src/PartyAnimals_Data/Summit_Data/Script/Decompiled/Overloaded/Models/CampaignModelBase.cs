/*
 * Declares campaign action data: staff and district, a pro flag, a concern string, a budget, a
 * chance, a success flag, a concern change with its minimum and maximum effect, and logistics. Its
 * seven commands, typed on CampaignViewModel, carry out the action, clear, or set the budget,
 * staff, district, pro flag or concern.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class CampaignViewModelBase : ViewModel {
	protected CommandWithSender<CampaignViewModel> _DoCampaign;

	protected CommandWithSenderAndArgument<CampaignViewModel, int> _SetBudget;

	protected CommandWithSenderAndArgument<CampaignViewModel, StaffViewModel> _SetStaff;

	protected CommandWithSenderAndArgument<CampaignViewModel, DistrictViewModel> _SetDistrict;

	/// <summary>
	/// The bool argument matches the Pro field, just as the string argument of _SetConcern matches
	/// Concern.
	/// </summary>
	protected CommandWithSenderAndArgument<CampaignViewModel, bool> _SetPro;

	protected CommandWithSenderAndArgument<CampaignViewModel, string> _SetConcern;

	protected CommandWithSender<CampaignViewModel> _Clear;

	public P<StaffViewModel> _StaffProperty;

	public P<DistrictViewModel> _DistrictProperty;

	public P<bool> _ProProperty;

	public P<string> _ConcernProperty;

	public P<int> _BudgetProperty;

	public P<int> _ChanceProperty;

	public P<bool> _SuccessfulProperty;

	public P<int> _ConcernChangeProperty;

	public P<int> _MinEffectProperty;

	public P<int> _MaxEffectProperty;

	public P<int> _LogisticsProperty;

	public CampaignViewModelBase(CampaignControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public CampaignViewModelBase()
		: base()
	{
	}

	/// <summary>
	/// Base Bind first, then the eleven property fields in declaration order, each created with
	/// this view model and a name string that matches the field.
	/// </summary>
	public override void Bind()
	{
		base.Bind();
		_StaffProperty = new P<StaffViewModel>((ViewModel)(object)this, "Staff");
		_DistrictProperty = new P<DistrictViewModel>((ViewModel)(object)this, "District");
		_ProProperty = new P<bool>((ViewModel)(object)this, "Pro");
		_ConcernProperty = new P<string>((ViewModel)(object)this, "Concern");
		_BudgetProperty = new P<int>((ViewModel)(object)this, "Budget");
		_ChanceProperty = new P<int>((ViewModel)(object)this, "Chance");
		_SuccessfulProperty = new P<bool>((ViewModel)(object)this, "Successful");
		_ConcernChangeProperty = new P<int>((ViewModel)(object)this, "ConcernChange");
		_MinEffectProperty = new P<int>((ViewModel)(object)this, "MinEffect");
		_MaxEffectProperty = new P<int>((ViewModel)(object)this, "MaxEffect");
		_LogisticsProperty = new P<int>((ViewModel)(object)this, "Logistics");
	}
}
