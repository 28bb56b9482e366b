/*
 * Links a Unity view to the CampaignManager view model and turns each change of its CampaignState
 * into a call per matching state type. Subclasses react by overriding OnCampaignStart, OnDayToDay,
 * OnLastDay or OnElectionDay.
 */
using UnityEngine;
using UnityEngine.UI;
using Invert.StateMachine;

public class CampaignManagerViewViewBase : CampaignManagerViewBase
{
	
	[UFToggleGroup("CampaignState")]
	[HideInInspector]
	[UFRequireInstanceMethod("CampaignStateChanged")]
	public bool _BindCampaignState = true;

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<CampaignManagerController>());
	}
	
	/// <summary>
	/// Each test is a separate if rather than else-if, so a state that is an instance of several of
	/// these types fires every matching hook. A null state, or any other state, fires none.
	/// </summary>
	public virtual void CampaignStateChanged(Invert.StateMachine.State value)
	{
		if (value is CampaignStart) {
			this.OnCampaignStart();
		}
		if (value is DayToDay) {
			this.OnDayToDay();
		}
		if (value is LastDay) {
			this.OnLastDay();
		}
		if (value is ElectionDay) {
			this.OnElectionDay();
		}
	}
	
	public virtual void OnCampaignStart()
	{
	}
	
	public virtual void OnDayToDay()
	{
	}
	
	public virtual void OnLastDay()
	{
	}
	
	public virtual void OnElectionDay()
	{
	}
	
	public override void Bind ()
	{
		base.Bind ();
		if (this._BindCampaignState) {
			this.BindProperty<Invert.StateMachine.State>(CampaignManager._CampaignStateProperty, CampaignStateChanged, true);
		}
	}
}
