/*
 * Binds to the DistrictSelectionManager view model through a resolved
 * DistrictSelectionManagerController. It reports runs of the ShowDistrictInfo and SelectDistrict
 * commands to two empty virtual hooks. The hooks take no arguments, so a subclass gets no district
 * from the hook itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistrictInfoPanelViewViewBase : DistrictSelectionManagerViewBase
{
	
	[UFToggleGroup("ShowDistrictInfo")]
	[HideInInspector]
	public bool _BindShowDistrictInfo = true;
	
	[UFToggleGroup("SelectDistrict")]
	[HideInInspector]
	public bool _BindSelectDistrict = true;

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<DistrictSelectionManagerController>());
	}
	
	public virtual void ShowDistrictInfoExecuted()
	{
	}
	
	public virtual void SelectDistrictExecuted()
	{
	}
	
	public override void Bind ()
	{
		base.Bind ();
		if (this._BindShowDistrictInfo) {
			this.BindCommandExecuted(DistrictSelectionManager.ShowDistrictInfo, ShowDistrictInfoExecuted);
		}
		if (this._BindSelectDistrict) {
			this.BindCommandExecuted(DistrictSelectionManager.SelectDistrict, SelectDistrictExecuted);
		}
	}
}
