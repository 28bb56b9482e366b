/*
 * Links a Unity view to a Gift view model built through a resolved GiftController. Bind routes
 * three commands (SetDistrict, DoGift, SetPatronType) and three integer properties (Budget,
 * Chance, RelationshipChange) to empty virtual hooks that a subclass overrides.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftViewViewBase : GiftViewBase
{
	
	/// <summary>
	/// Command toggles carry no required-method marker, while property toggles name their Changed
	/// handler through UFRequireInstanceMethod.
	/// </summary>
	[UFToggleGroup("SetDistrict")]
	[HideInInspector]
	public bool _BindSetDistrict = true;
	
	[UFToggleGroup("DoGift")]
	[HideInInspector]
	public bool _BindDoGift = true;
	
	[UFToggleGroup("Budget")]
	[HideInInspector]
	[UFRequireInstanceMethod("BudgetChanged")]
	public bool _BindBudget = true;
	
	[UFToggleGroup("Chance")]
	[HideInInspector]
	[UFRequireInstanceMethod("ChanceChanged")]
	public bool _BindChance = true;
	
	[UFToggleGroup("RelationshipChange")]
	[HideInInspector]
	[UFRequireInstanceMethod("RelationshipChangeChanged")]
	public bool _BindRelationshipChange = true;
	
	[UFToggleGroup("SetPatronType")]
	[HideInInspector]
	public bool _BindSetPatronType = true;

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<GiftController>());
	}
	
	public virtual void SetDistrictExecuted()
	{
	}
	
	public virtual void DoGiftExecuted()
	{
	}
	
	public virtual void BudgetChanged(int value)
	{
	}
	
	public virtual void ChanceChanged(int value)
	{
	}
	
	public virtual void RelationshipChangeChanged(int value)
	{
	}
	
	public virtual void SetPatronTypeExecuted()
	{
	}
	
	/// <summary>
	/// After base.Bind, each enabled flag adds one binding in field order. Command hooks take no
	/// argument and receive no data from the command.
	/// </summary>
	public override void Bind ()
	{
		base.Bind ();
		if (this._BindSetDistrict) {
			this.BindCommandExecuted(Gift.SetDistrict, SetDistrictExecuted);
		}
		if (this._BindDoGift) {
			this.BindCommandExecuted(Gift.DoGift, DoGiftExecuted);
		}
		if (this._BindBudget) {
			this.BindProperty(Gift._BudgetProperty, BudgetChanged, true);
		}
		if (this._BindChance) {
			this.BindProperty(Gift._ChanceProperty, ChanceChanged, true);
		}
		if (this._BindRelationshipChange) {
			this.BindProperty(Gift._RelationshipChangeProperty, RelationshipChangeChanged, true);
		}
		if (this._BindSetPatronType) {
			this.BindCommandExecuted(Gift.SetPatronType, SetPatronTypeExecuted);
		}
	}
}
