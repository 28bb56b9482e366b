/*
 * Links a Unity view to a Bribe view model whose model comes from a resolved BribeController. It
 * forwards changes to Budget, Chance, MaxReputationChange and District, and runs of DoBribe, to
 * empty virtual hooks. A subclass overrides the hooks, and the hidden flags decide which bindings
 * Bind sets up.
 */
using UnityEngine;
using UnityEngine.UI;

public class BribeViewViewBase : BribeViewBase
{
	
	/// <summary>
	/// UFRequireInstanceMethod names the handler this toggle depends on. Each flag starts true, so
	/// every binding is on by default.
	/// </summary>
	[UFToggleGroup("Budget")]
	[HideInInspector]
	[UFRequireInstanceMethod("BudgetChanged")]
	public bool _BindBudget = true;
	
	[UFToggleGroup("Chance")]
	[HideInInspector]
	[UFRequireInstanceMethod("ChanceChanged")]
	public bool _BindChance = true;
	
	[UFToggleGroup("MaxReputationChange")]
	[HideInInspector]
	[UFRequireInstanceMethod("MaxReputationChangeChanged")]
	public bool _BindMaxReputationChange = true;
	
	[UFToggleGroup("DoBribe")]
	[HideInInspector]
	public bool _BindDoBribe = true;
	
	[UFToggleGroup("District")]
	[HideInInspector]
	public bool _BindDistrict = true;

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<BribeController>());
	}
	
	public virtual void BudgetChanged(int value)
	{
	}
	
	public virtual void ChanceChanged(int value)
	{
	}
	
	public virtual void MaxReputationChangeChanged(int value)
	{
	}
	
	public virtual void DoBribeExecuted()
	{
	}
	
	public virtual void DistrictChanged(DistrictViewModel value)
	{
	}
	
	public override void Bind ()
	{
		// Flags are read only when Bind runs, and this code does not look at them again
		// afterwards.
		base.Bind ();
		if (this._BindBudget) {
			this.BindProperty(Bribe._BudgetProperty, BudgetChanged, true);
		}
		if (this._BindChance) {
			this.BindProperty(Bribe._ChanceProperty, ChanceChanged, true);
		}
		if (this._BindMaxReputationChange) {
			this.BindProperty(Bribe._MaxReputationChangeProperty, MaxReputationChangeChanged, true);
		}
		if (this._BindDoBribe) {
			this.BindCommandExecuted(Bribe.DoBribe, DoBribeExecuted);
		}
		if (this._BindDistrict) {
			this.BindProperty(Bribe._DistrictProperty, DistrictChanged, true);
		}
	}
}
