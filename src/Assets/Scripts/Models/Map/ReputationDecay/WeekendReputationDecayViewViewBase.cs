/*
 * Unity view base over the reputation-decay manager view model from
 * ReputationDecayManagerController. When _BindApplyReputationDecay is set at Bind time, running
 * the ApplyReputationDecay command calls the empty, overridable ApplyReputationDecayExecuted.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class WeekendReputationDecayViewViewBase : ReputationDecayManagerViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<ReputationDecayManagerController>());
	}



	public override void Bind()
	{
		base.Bind();
		if(_BindApplyReputationDecay)
		{
			ViewBindings.BindCommandExecuted(this, ReputationDecayManager.ApplyReputationDecay, ApplyReputationDecayExecuted);
		}
	}

	[UFToggleGroup("ApplyReputationDecay")]
	[HideInInspector]
	public bool _BindApplyReputationDecay = true;


	public virtual void ApplyReputationDecayExecuted()
	{
		
	}
}
