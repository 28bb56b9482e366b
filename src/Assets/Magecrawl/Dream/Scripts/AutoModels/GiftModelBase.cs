/*
 * Adds gift data to StaffActionViewModel: a budget, a chance, a relationship change, a success
 * flag and a patron type. Its commands set the budget and the patron type and carry out the gift,
 * and all are typed on GiftViewModel.
 */
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class GiftViewModelBase : StaffActionViewModel {
	protected CommandWithSender<GiftViewModel> _DoGift;

	protected CommandWithSenderAndArgument<GiftViewModel, int> _SetBudget;

	protected CommandWithSenderAndArgument<GiftViewModel, PatronType> _SetPatronType;

	public P<int> _BudgetProperty;

	public P<int> _ChanceProperty;

	public P<int> _RelationshipChangeProperty;

	public P<bool> _SuccessfulProperty;

	public P<PatronType> _PatronTypeProperty;

	public GiftViewModelBase(GiftControllerBase controller, bool initialize = true)
		: base((StaffActionControllerBase)(object)controller, initialize)
	{
	}

	public GiftViewModelBase()
		: base()
	{
	}

	/// <summary>
	/// The base Bind runs first, and then the five fields are created in declaration order, each
	/// named by the string that matches its field.
	/// </summary>
	public override void Bind()
	{
		base.Bind();
		_BudgetProperty = new P<int>((ViewModel)(object)this, "Budget");
		_ChanceProperty = new P<int>((ViewModel)(object)this, "Chance");
		_RelationshipChangeProperty = new P<int>((ViewModel)(object)this, "RelationshipChange");
		_SuccessfulProperty = new P<bool>((ViewModel)(object)this, "Successful");
		_PatronTypeProperty = new P<PatronType>((ViewModel)(object)this, "PatronType");
	}
}
