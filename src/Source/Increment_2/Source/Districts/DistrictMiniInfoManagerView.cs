/*
 * Binds to the DistrictSelectionManager view model through its resolved controller. Each time the
 * SelectDistrict command runs, it calls the argument-free SelectDistrictExecuted hook, unless the
 * hidden flag is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistrictMiniInfoManagerViewViewBase : DistrictSelectionManagerViewBase
{
	
	[UFToggleGroup("SelectDistrict")]
	[HideInInspector]
	public bool _BindSelectDistrict = true;

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<DistrictSelectionManagerController>());
	}
	
	public virtual void SelectDistrictExecuted()
	{
	}
	
	public override void Bind ()
	{
		base.Bind ();
		if (this._BindSelectDistrict) {
			this.BindCommandExecuted(DistrictSelectionManager.SelectDistrict, SelectDistrictExecuted);
		}
	}
}
