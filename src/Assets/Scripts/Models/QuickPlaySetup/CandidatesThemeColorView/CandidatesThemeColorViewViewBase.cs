/*
 * Unity view base over the candidates-manager view model from CandidatesManagerController. When
 * enabled at Bind time, each change of CandidateForSetup passes the new CandidateViewModel to the
 * empty, overridable CandidateForSetupChanged.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CandidatesThemeColorViewViewBase : CandidatesManagerViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<CandidatesManagerController>());
	}



	public override void Bind()
	{
		base.Bind();
		if(_BindCandidateForSetup)
		{
			ViewBindings.BindProperty(this, CandidatesManager._CandidateForSetupProperty, CandidateForSetupChanged, true);
		}
	}

	[UFToggleGroup("CandidateForSetup")]
	[HideInInspector]
	public bool _BindCandidateForSetup = true;


	public virtual void CandidateForSetupChanged(CandidateViewModel value)
	{
		
	}
}
