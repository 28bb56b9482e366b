/*
 * Binds the CandidatesManager view model, resolved through CandidatesManagerController, to empty
 * virtual hooks. These cover the CurrentCandidate property, the SwitchTurn, InitializeCandidates
 * and InitialSwitchTurn commands, and single-item additions and removals in the Candidates
 * collection. Subclasses override the hooks, and one hidden flag per binding can switch it off.
 */
using UnityEngine;
using UnityEngine.UI;

public class CandidatesManagerViewViewBase : CandidatesManagerViewBase
{
	
	[UFToggleGroup("CurrentCandidate")]
	[HideInInspector]
	public bool _BindCurrentCandidate = true;
	
	[UFToggleGroup("SwitchTurn")]
	[HideInInspector]
	public bool _BindSwitchTurn = true;
	
	[UFToggleGroup("InitializeCandidates")]
	[HideInInspector]
	public bool _BindInitializeCandidates = true;
	
	[UFToggleGroup("InitialSwitchTurn")]
	[HideInInspector]
	public bool _BindInitialSwitchTurn = true;
	
	[UFToggleGroup("Candidates")]
	[HideInInspector]
	public bool _BindCandidates = true;

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<CandidatesManagerController>());
	}
	
	public virtual void CurrentCandidateChanged(CandidateViewModel value)
	{
	}
	
	public virtual void SwitchTurnExecuted()
	{
	}
	
	public virtual void InitializeCandidatesExecuted()
	{
	}
	
	public virtual void InitialSwitchTurnExecuted()
	{
	}
	
	/// <summary>
	/// Called once for each candidate added to the Candidates collection; CandidatesRemoved is its
	/// counterpart for removals.
	/// </summary>
	public virtual void CandidatesAdded(CandidateViewModel item)
	{
	}
	
	public virtual void CandidatesRemoved(CandidateViewModel item)
	{
	}
	
	/// <summary>
	/// Runs base.Bind, then adds the enabled bindings in field order, with the Candidates
	/// collection bound last.
	/// </summary>
	public override void Bind ()
	{
		base.Bind ();
		if (this._BindCurrentCandidate) {
			this.BindProperty(CandidatesManager._CurrentCandidateProperty, CurrentCandidateChanged, true);
		}
		if (this._BindSwitchTurn) {
			this.BindCommandExecuted(CandidatesManager.SwitchTurn, SwitchTurnExecuted);
		}
		if (this._BindInitializeCandidates) {
			this.BindCommandExecuted(CandidatesManager.InitializeCandidates, InitializeCandidatesExecuted);
		}
		if (this._BindInitialSwitchTurn) {
			this.BindCommandExecuted(CandidatesManager.InitialSwitchTurn, InitialSwitchTurnExecuted);
		}
		if (this._BindCandidates) {
			this.BindCollection(CandidatesManager._CandidatesProperty, CandidatesAdded, CandidatesRemoved);
		}
	}
}
