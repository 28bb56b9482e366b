/*
 * Links a Unity view to a Campaign view model resolved through a CampaignController. It forwards
 * changes to Budget, Chance, Pro, MaxEffect and MinEffect, and runs of DoCampaign, to empty
 * virtual hooks. A subclass overrides only the hooks it needs, and a hidden flag per binding lets
 * any single one be switched off before Bind runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CampaignViewViewBase : CampaignViewBase
{
	
	[UFToggleGroup("Budget")]
	[HideInInspector]
	[UFRequireInstanceMethod("BudgetChanged")]
	public bool _BindBudget = true;
	
	[UFToggleGroup("Chance")]
	[HideInInspector]
	[UFRequireInstanceMethod("ChanceChanged")]
	public bool _BindChance = true;
	
	[UFToggleGroup("Pro")]
	[HideInInspector]
	[UFRequireInstanceMethod("ProChanged")]
	public bool _BindPro = true;
	
	[UFToggleGroup("DoCampaign")]
	[HideInInspector]
	public bool _BindDoCampaign = true;
	
	[UFToggleGroup("MaxEffect")]
	[HideInInspector]
	[UFRequireInstanceMethod("MaxEffectChanged")]
	public bool _BindMaxEffect = true;
	
	[UFToggleGroup("MinEffect")]
	[HideInInspector]
	[UFRequireInstanceMethod("MinEffectChanged")]
	public bool _BindMinEffect = true;

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<CampaignController>());
	}
	
	public virtual void BudgetChanged(int value)
	{
	}
	
	public virtual void ChanceChanged(int value)
	{
	}
	
	/// <summary>
	/// Pro is the only boolean property here; every other property hook receives an integer.
	/// </summary>
	public virtual void ProChanged(bool value)
	{
	}
	
	public virtual void DoCampaignExecuted()
	{
	}
	
	public virtual void MaxEffectChanged(int value)
	{
	}
	
	public virtual void MinEffectChanged(int value)
	{
	}
	
	/// <summary>
	/// Calls base.Bind first, then makes the enabled bindings in field order: Budget, Chance, Pro,
	/// DoCampaign, MaxEffect, MinEffect.
	/// </summary>
	public override void Bind ()
	{
		base.Bind ();
		if (this._BindBudget) {
			this.BindProperty(Campaign._BudgetProperty, BudgetChanged, true);
		}
		if (this._BindChance) {
			this.BindProperty(Campaign._ChanceProperty, ChanceChanged, true);
		}
		if (this._BindPro) {
			this.BindProperty(Campaign._ProProperty, ProChanged, true);
		}
		if (this._BindDoCampaign) {
			this.BindCommandExecuted(Campaign.DoCampaign, DoCampaignExecuted);
		}
		if (this._BindMaxEffect) {
			this.BindProperty(Campaign._MaxEffectProperty, MaxEffectChanged, true);
		}
		if (this._BindMinEffect) {
			this.BindProperty(Campaign._MinEffectProperty, MinEffectChanged, true);
		}
	}
}
