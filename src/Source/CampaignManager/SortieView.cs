/*
 * Links a Unity view to a Sortie view model from a resolved SortieController. It passes the
 * Budget, MinReputationChange and MaxReputationChange integers, the target District and runs of
 * DoSortie to empty virtual hooks. Subclasses override the hooks, and the hidden flags pick which
 * are bound.
 */
using UnityEngine;
using UnityEngine.UI;

public class SortieViewViewBase : SortieViewBase
{
	
	[UFToggleGroup("Budget")]
	[HideInInspector]
	[UFRequireInstanceMethod("BudgetChanged")]
	public bool _BindBudget = true;
	
	[UFToggleGroup("District")]
	[HideInInspector]
	public bool _BindDistrict = true;
	
	/// <summary>
	/// The minimum and maximum arrive through separate hooks, so a subclass showing a range must
	/// hold the last value of each. This code does not check that the minimum stays at or below the
	/// maximum.
	/// </summary>
	[UFToggleGroup("MinReputationChange")]
	[HideInInspector]
	[UFRequireInstanceMethod("MinReputationChangeChanged")]
	public bool _BindMinReputationChange = true;
	
	[UFToggleGroup("MaxReputationChange")]
	[HideInInspector]
	[UFRequireInstanceMethod("MaxReputationChangeChanged")]
	public bool _BindMaxReputationChange = true;
	
	[UFToggleGroup("DoSortie")]
	[HideInInspector]
	public bool _BindDoSortie = true;

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<SortieController>());
	}
	
	public virtual void BudgetChanged(int value)
	{
	}
	
	public virtual void DistrictChanged(DistrictViewModel value)
	{
	}
	
	public virtual void MinReputationChangeChanged(int value)
	{
	}
	
	public virtual void MaxReputationChangeChanged(int value)
	{
	}
	
	public virtual void DoSortieExecuted()
	{
	}
	
	public override void Bind ()
	{
		base.Bind ();
		if (this._BindBudget) {
			this.BindProperty(Sortie._BudgetProperty, BudgetChanged, true);
		}
		if (this._BindDistrict) {
			this.BindProperty(Sortie._DistrictProperty, DistrictChanged, true);
		}
		if (this._BindMinReputationChange) {
			this.BindProperty(Sortie._MinReputationChangeProperty, MinReputationChangeChanged, true);
		}
		if (this._BindMaxReputationChange) {
			this.BindProperty(Sortie._MaxReputationChangeProperty, MaxReputationChangeChanged, true);
		}
		if (this._BindDoSortie) {
			this.BindCommandExecuted(Sortie.DoSortie, DoSortieExecuted);
		}
	}
}
