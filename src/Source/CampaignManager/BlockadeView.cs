/*
 * Links a Unity view to a Blockade view model, which is built through a BlockadeController
 * resolved from the game's container. Bind then sends Budget changes and runs of the SetDistrict
 * and DoBlockade commands to empty virtual hooks that a subclass overrides.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlockadeViewViewBase : BlockadeViewBase
{
	
	[UFToggleGroup("SetDistrict")]
	[HideInInspector]
	public bool _BindSetDistrict = true;
	
	[UFToggleGroup("DoBlockade")]
	[HideInInspector]
	public bool _BindDoBlockade = true;
	
	[UFToggleGroup("Budget")]
	[HideInInspector]
	[UFRequireInstanceMethod("BudgetChanged")]
	public bool _BindBudget = true;

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<BlockadeController>());
	}
	
	public virtual void SetDistrictExecuted()
	{
	}
	
	public virtual void DoBlockadeExecuted()
	{
	}
	
	public virtual void BudgetChanged(int value)
	{
	}
	
	public override void Bind ()
	{
		// Base bindings run first. Each flag below then gates exactly one binding, so clearing a
		// flag silences that hook.
		base.Bind ();
		if (this._BindSetDistrict) {
			this.BindCommandExecuted(Blockade.SetDistrict, SetDistrictExecuted);
		}
		if (this._BindDoBlockade) {
			this.BindCommandExecuted(Blockade.DoBlockade, DoBlockadeExecuted);
		}
		if (this._BindBudget) {
			this.BindProperty(Blockade._BudgetProperty, BudgetChanged, true);
		}
	}
}
