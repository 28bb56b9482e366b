/*
 * Watches the DayCount and TotalDays integers on the CampaignManager view model and hands each to
 * its own empty virtual hook. Each hook receives only one value, so a subclass that needs both
 * must keep the latest of each itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class DayNightViewViewBase : CampaignManagerViewBase
{
	
	[UFToggleGroup("DayCount")]
	[HideInInspector]
	[UFRequireInstanceMethod("DayCountChanged")]
	public bool _BindDayCount = true;
	
	[UFToggleGroup("TotalDays")]
	[HideInInspector]
	[UFRequireInstanceMethod("TotalDaysChanged")]
	public bool _BindTotalDays = true;

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<CampaignManagerController>());
	}
	
	public virtual void DayCountChanged(int value)
	{
	}
	
	public virtual void TotalDaysChanged(int value)
	{
	}
	
	public override void Bind ()
	{
		base.Bind ();
		if (this._BindDayCount) {
			this.BindProperty(CampaignManager._DayCountProperty, DayCountChanged, true);
		}
		if (this._BindTotalDays) {
			this.BindProperty(CampaignManager._TotalDaysProperty, TotalDaysChanged, true);
		}
	}
}
