/*
 * Watches SelectedDistrict on the DistrictSelectionManager view model, resolved through its
 * controller. Each new DistrictViewModel goes to the overridable SelectedDistrictChanged hook, and
 * Bind skips this when the flag is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistrictsHudPanelViewViewBase : DistrictSelectionManagerViewBase
{
	
	[UFToggleGroup("SelectedDistrict")]
	[HideInInspector]
	public bool _BindSelectedDistrict = true;

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<DistrictSelectionManagerController>());
	}
	
	public virtual void SelectedDistrictChanged(DistrictViewModel value)
	{
	}
	
	public override void Bind ()
	{
		base.Bind ();
		if (this._BindSelectedDistrict) {
			this.BindProperty(DistrictSelectionManager._SelectedDistrictProperty, SelectedDistrictChanged, true);
		}
	}
}
