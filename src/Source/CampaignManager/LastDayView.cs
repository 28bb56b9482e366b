/*
 * Binds to the LastDaySettings view model through a resolved LastDaySettingsController. It
 * forwards Player and AI candidate changes, single-item Districts additions and removals, and runs
 * of StartElection to empty virtual hooks for a subclass to fill in.
 */
using UnityEngine;
using UnityEngine.UI;

public class LastDaySettingsViewViewBase : LastDaySettingsViewBase
{
	
	[UFToggleGroup("Player")]
	[HideInInspector]
	public bool _BindPlayer = true;
	
	[UFToggleGroup("AI")]
	[HideInInspector]
	public bool _BindAI = true;
	
	[UFToggleGroup("Districts")]
	[HideInInspector]
	public bool _BindDistricts = true;
	
	[UFToggleGroup("StartElection")]
	[HideInInspector]
	public bool _BindStartElection = true;

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<LastDaySettingsController>());
	}
	
	public virtual void PlayerChanged(CandidateViewModel value)
	{
	}
	
	public virtual void AIChanged(CandidateViewModel value)
	{
	}
	
	public virtual void DistrictsAdded(DistrictViewModel item)
	{
	}
	
	public virtual void DistrictsRemoved(DistrictViewModel item)
	{
	}
	
	public virtual void StartElectionExecuted()
	{
	}
	
	/// <summary>
	/// Has the same shape as ElectionDayViewViewBase.Bind except that the last binding is
	/// StartElection, so both views attach to the same kind of model with a different command.
	/// </summary>
	public override void Bind ()
	{
		base.Bind ();
		if (this._BindPlayer) {
			this.BindProperty(LastDaySettings._PlayerProperty, PlayerChanged, true);
		}
		if (this._BindAI) {
			this.BindProperty(LastDaySettings._AIProperty, AIChanged, true);
		}
		if (this._BindDistricts) {
			this.BindCollection(LastDaySettings._DistrictsProperty, DistrictsAdded, DistrictsRemoved);
		}
		if (this._BindStartElection) {
			this.BindCommandExecuted(LastDaySettings.StartElection, StartElectionExecuted);
		}
	}
}
