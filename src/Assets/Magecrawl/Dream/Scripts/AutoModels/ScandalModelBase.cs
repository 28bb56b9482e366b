/*
 * Tracks a scandal for a candidate id: a token count, a state, an index, an unchecked count, a
 * setup flag and a display count, with four commands typed on ScandalViewModel. Bind creates the
 * fields and then calls ResetDisplayCount. That method passes ComputeDisplayCount and the
 * dependents from GetDisplayCountDependents to ToComputed on DisplayCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public class ScandalViewModelBase : ViewModel {
	protected CommandWithSender<ScandalViewModel> _CommitScandalWithChance;

	protected CommandWithSender<ScandalViewModel> _CommitScandal;

	protected CommandWithSender<ScandalViewModel> _ProcessUnchecked;

	protected CommandWithSender<ScandalViewModel> _Reset;

	private IDisposable _DisplayCountDisposable;

	public P<string> _CandidateIdProperty;

	public P<int> _TokenCountProperty;

	public P<string> _StateProperty;

	public P<int> _IndexProperty;

	public P<int> _UncheckedCountProperty;

	public P<bool> _SetupFinalizedProperty;

	public P<int> _DisplayCountProperty;

	public ScandalViewModelBase(ScandalControllerBase controller, bool initialize = true)
		: base((Controller)(object)controller, initialize)
	{
	}

	public ScandalViewModelBase()
		: base()
	{
	}

	public override void Bind()
	{
		base.Bind();
		_CandidateIdProperty = new P<string>((ViewModel)(object)this, "CandidateId");
		_TokenCountProperty = new P<int>((ViewModel)(object)this, "TokenCount");
		_StateProperty = new P<string>((ViewModel)(object)this, "State");
		_IndexProperty = new P<int>((ViewModel)(object)this, "Index");
		_UncheckedCountProperty = new P<int>((ViewModel)(object)this, "UncheckedCount");
		_SetupFinalizedProperty = new P<bool>((ViewModel)(object)this, "SetupFinalized");
		_DisplayCountProperty = new P<int>((ViewModel)(object)this, "DisplayCount");
		// Must follow all the assignments above, because the reset reads DisplayCount and the
		// dependents yield TokenCount and UncheckedCount.
		ResetDisplayCount();
	}

	/// <summary>
	/// Disposes any earlier handle first, so repeated calls keep only one stored. The dependents
	/// are copied to an array at this point, so overriding them takes effect only after another
	/// call.
	/// </summary>
	public virtual void ResetDisplayCount() {
		if (_DisplayCountDisposable != null) {
			_DisplayCountDisposable.Dispose();
		}
		_DisplayCountDisposable = _DisplayCountProperty.ToComputed(ComputeDisplayCount, GetDisplayCountDependents().ToArray()).DisposeWith(this);
	}

	public virtual int ComputeDisplayCount() {
		return 0;
	}

	public virtual IEnumerable<IObservableProperty> GetDisplayCountDependents() {
		yield return _TokenCountProperty;
		yield return _UncheckedCountProperty;
		yield break;
	}
}
