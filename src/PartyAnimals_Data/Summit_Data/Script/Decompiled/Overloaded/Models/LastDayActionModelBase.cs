/*
 * Describes one last-day action: a candidate name, an action type of LastDayActionType, a budget
 * and a district name, with a single Ready command typed on LastDayActionViewModel.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class LastDayActionViewModelBase : ViewModel {
	protected CommandWithSender<LastDayActionViewModel> _Ready;

	public P<string> _CandidateNameProperty;

	public P<LastDayActionType> _TypeProperty;

	public P<int> _BudgetProperty;

	public P<string> _DistrictNameProperty;

	public LastDayActionViewModelBase(LastDayActionControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public LastDayActionViewModelBase()
		: base()
	{
	}

	/// <summary>
	/// The base Bind runs before the four fields are created in declaration order.
	/// </summary>
	public override void Bind()
	{
		base.Bind();
		_CandidateNameProperty = new P<string>((ViewModel)(object)this, "CandidateName");
		_TypeProperty = new P<LastDayActionType>((ViewModel)(object)this, "Type");
		_BudgetProperty = new P<int>((ViewModel)(object)this, "Budget");
		_DistrictNameProperty = new P<string>((ViewModel)(object)this, "DistrictName");
	}
}
