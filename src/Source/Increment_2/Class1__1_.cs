/*
 * Watches CurrentCandidate on the CandidatesManager view model, resolved through
 * CandidatesManagerController. Each new CandidateViewModel goes to an empty virtual hook that a
 * subclass overrides to show that candidate.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrentCandidateMoneyViewViewBase : CandidatesManagerViewBase
{
	
	[UFToggleGroup("CurrentCandidate")]
	[HideInInspector]
	public bool _BindCurrentCandidate = true;

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<CandidatesManagerController>());
	}
	
	public virtual void CurrentCandidateChanged(CandidateViewModel value)
	{
	}
	
	public override void Bind ()
	{
		base.Bind ();
		if (this._BindCurrentCandidate) {
			this.BindProperty(CandidatesManager._CurrentCandidateProperty, CurrentCandidateChanged, true);
		}
	}
}
