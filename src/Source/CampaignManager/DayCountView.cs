/*
 * Reuses the CampaignManager view model, resolved through CampaignManagerController, to watch only
 * the integer DayCount property. Each new value is passed to the overridable DayCountChanged hook.
 */
using UnityEngine;
using UnityEngine.UI;

public class DayCountViewViewBase : CampaignManagerViewBase
{
	
	[UFToggleGroup("DayCount")]
	[HideInInspector]
	[UFRequireInstanceMethod("DayCountChanged")]
	public bool _BindDayCount = true;

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<CampaignManagerController>());
	}
	
	public virtual void DayCountChanged(int value)
	{
	}
	
	public override void Bind ()
	{
		base.Bind ();
		if (this._BindDayCount) {
			this.BindProperty(CampaignManager._DayCountProperty, DayCountChanged, true);
		}
	}
}
