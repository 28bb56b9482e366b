/*
 * Holds the campaign's day count, total days, tutorial flag, human and AI candidates and a
 * CampaignStateMachine. Its commands end the day, jump to the last day, reset, and set tutorial
 * mode or campaign days. Five further values, IsStart, IsLastDay, IsElectionDay, WeekNumber and
 * DayNumber, are each set up by a Reset method that passes a Compute method and a dependents list
 * to ToComputed. Bind creates every field, runs the five Reset methods, and then hands three of
 * the flags to the state machine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class CampaignManagerViewModelBase : ViewModel {
	protected CommandWithSender<CampaignManagerViewModel> _EndDay;

	protected CommandWithSender<CampaignManagerViewModel> _GoToLastDay;

	protected CommandWithSender<CampaignManagerViewModel> _Reset;

	protected CommandWithSenderAndArgument<CampaignManagerViewModel, bool> _SetTutorialMode;

	protected CommandWithSenderAndArgument<CampaignManagerViewModel, int> _SetCampaignDays;

	/// <summary>
	/// Each of these five holds the handle from the latest ToComputed call for one value, so its
	/// Reset method can dispose it before wiring that value again.
	/// </summary>
	private IDisposable _IsStartDisposable;

	private IDisposable _IsLastDayDisposable;

	private IDisposable _IsElectionDayDisposable;

	private IDisposable _WeekNumberDisposable;

	private IDisposable _DayNumberDisposable;

	public P<int> _DayCountProperty;

	public CampaignStateMachine _CampaignStateProperty;

	public P<CandidateViewModel> _HumanProperty;

	public P<CandidateViewModel> _AIProperty;

	public P<int> _TotalDaysProperty;

	public P<bool> _IsTutorialModeProperty;

	public P<bool> _IsStartProperty;

	public P<bool> _IsLastDayProperty;

	public P<bool> _IsElectionDayProperty;

	public P<int> _WeekNumberProperty;

	public P<int> _DayNumberProperty;

	public CampaignManagerViewModelBase(CampaignManagerControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public CampaignManagerViewModelBase()
		: base()
	{
	}

	public override void Bind()
	{
		base.Bind();
		_DayCountProperty = new P<int>((ViewModel)(object)this, "DayCount");
		_CampaignStateProperty = new CampaignStateMachine((ViewModel)(object)this, "CampaignState");
		_HumanProperty = new P<CandidateViewModel>((ViewModel)(object)this, "Human");
		_AIProperty = new P<CandidateViewModel>((ViewModel)(object)this, "AI");
		_TotalDaysProperty = new P<int>((ViewModel)(object)this, "TotalDays");
		_IsTutorialModeProperty = new P<bool>((ViewModel)(object)this, "IsTutorialMode");
		_IsStartProperty = new P<bool>((ViewModel)(object)this, "IsStart");
		_IsLastDayProperty = new P<bool>((ViewModel)(object)this, "IsLastDay");
		_IsElectionDayProperty = new P<bool>((ViewModel)(object)this, "IsElectionDay");
		_WeekNumberProperty = new P<int>((ViewModel)(object)this, "WeekNumber");
		_DayNumberProperty = new P<int>((ViewModel)(object)this, "DayNumber");
		// These calls need the fields above to be assigned already. Each Reset reads its target
		// field and its dependents, which are either DayCount and TotalDays or DayCount alone.
		ResetIsStart();
		ResetIsLastDay();
		ResetIsElectionDay();
		ResetWeekNumber();
		ResetDayNumber();
		// The flags passed here are the ones just set up by the Reset calls: StartDayToDay gets
		// IsStart, StartLastDay gets IsLastDay and StartElection gets IsElectionDay.
		_CampaignStateProperty.StartDayToDay.AddComputer((IObservableProperty)(object)_IsStartProperty);
		_CampaignStateProperty.StartLastDay.AddComputer((IObservableProperty)(object)_IsLastDayProperty);
		_CampaignStateProperty.StartElection.AddComputer((IObservableProperty)(object)_IsElectionDayProperty);
	}

	/// <summary>
	/// Disposes the previous handle if there is one, then calls ToComputed again and stores the new
	/// handle, which is also registered with DisposeWith on this view model. The dependents are
	/// copied to an array at this moment, so an override of GetIsStartDependents takes effect only
	/// on the next call. The other four Reset methods follow the same steps.
	/// </summary>
	public virtual void ResetIsStart() {
		if (_IsStartDisposable != null) {
			_IsStartDisposable.Dispose();
		}
		_IsStartDisposable = _IsStartProperty.ToComputed(ComputeIsStart, GetIsStartDependents().ToArray()).DisposeWith(this);
	}

	public virtual void ResetIsLastDay() {
		if (_IsLastDayDisposable != null) {
			_IsLastDayDisposable.Dispose();
		}
		_IsLastDayDisposable = _IsLastDayProperty.ToComputed(ComputeIsLastDay, GetIsLastDayDependents().ToArray()).DisposeWith(this);
	}

	public virtual void ResetIsElectionDay() {
		if (_IsElectionDayDisposable != null) {
			_IsElectionDayDisposable.Dispose();
		}
		_IsElectionDayDisposable = _IsElectionDayProperty.ToComputed(ComputeIsElectionDay, GetIsElectionDayDependents().ToArray()).DisposeWith(this);
	}

	public virtual void ResetWeekNumber() {
		if (_WeekNumberDisposable != null) {
			_WeekNumberDisposable.Dispose();
		}
		_WeekNumberDisposable = _WeekNumberProperty.ToComputed(ComputeWeekNumber, GetWeekNumberDependents().ToArray()).DisposeWith(this);
	}

	public virtual void ResetDayNumber() {
		if (_DayNumberDisposable != null) {
			_DayNumberDisposable.Dispose();
		}
		_DayNumberDisposable = _DayNumberProperty.ToComputed(ComputeDayNumber, GetDayNumberDependents().ToArray()).DisposeWith(this);
	}

	/// <summary>
	/// Returns false in this base class; it is virtual, like the other Compute methods, so a
	/// subclass can supply the real result.
	/// </summary>
	public virtual bool ComputeIsStart() {
		return false;
	}

	/// <summary>
	/// Yields DayCount and then TotalDays, so ResetIsStart passes an array of two; an override can
	/// yield other properties or more of them.
	/// </summary>
	public virtual IEnumerable<IObservableProperty> GetIsStartDependents() {
		yield return _DayCountProperty;
		yield return _TotalDaysProperty;
		yield break;
	}

	public virtual bool ComputeIsLastDay() {
		return false;
	}

	/// <summary>
	/// Only DayCount is yielded, so the array built in ResetIsLastDay has one element. IsStart,
	/// WeekNumber and DayNumber also list TotalDays.
	/// </summary>
	public virtual IEnumerable<IObservableProperty> GetIsLastDayDependents() {
		yield return _DayCountProperty;
		yield break;
	}

	public virtual bool ComputeIsElectionDay() {
		return false;
	}

	public virtual IEnumerable<IObservableProperty> GetIsElectionDayDependents() {
		yield return _DayCountProperty;
		yield break;
	}

	/// <summary>
	/// Returns 0 here, as ComputeDayNumber does; both are virtual, so a subclass can supply the
	/// value.
	/// </summary>
	public virtual int ComputeWeekNumber() {
		return 0;
	}

	public virtual IEnumerable<IObservableProperty> GetWeekNumberDependents() {
		yield return _DayCountProperty;
		yield return _TotalDaysProperty;
		yield break;
	}

	public virtual int ComputeDayNumber() {
		return 0;
	}

	public virtual IEnumerable<IObservableProperty> GetDayNumberDependents() {
		yield return _DayCountProperty;
		yield return _TotalDaysProperty;
		yield break;
	}
}
