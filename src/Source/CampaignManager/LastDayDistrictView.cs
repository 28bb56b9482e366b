/*
 * Links a Unity view to a LastDayAction view model resolved through LastDayActionController. It
 * forwards CandidateName changes as strings, and runs of the Ready command, to overridable hooks.
 */
using UnityEngine;
using UnityEngine.UI;

public class LastDayDistrictViewViewBase : LastDayActionViewBase
{
	
	[UFToggleGroup("CandidateName")]
	[HideInInspector]
	[UFRequireInstanceMethod("CandidateNameChanged")]
	public bool _BindCandidateName = true;
	
	[UFToggleGroup("Ready")]
	[HideInInspector]
	public bool _BindReady = true;

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<LastDayActionController>());
	}
	
	/// <summary>
	/// Receives the new CandidateName text, which this code passes through without checking for
	/// null or empty.
	/// </summary>
	public virtual void CandidateNameChanged(string value)
	{
	}
	
	public virtual void ReadyExecuted()
	{
	}
	
	public override void Bind ()
	{
		base.Bind ();
		if (this._BindCandidateName) {
			this.BindProperty(LastDayAction._CandidateNameProperty, CandidateNameChanged, true);
		}
		if (this._BindReady) {
			this.BindCommandExecuted(LastDayAction.Ready, ReadyExecuted);
		}
	}
}
