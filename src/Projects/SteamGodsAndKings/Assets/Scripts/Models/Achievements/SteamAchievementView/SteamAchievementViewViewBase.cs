/*
 * Unity view base over a single achievement view model from AchievementController. When _BindValue
 * is set at Bind time, each change of the integer Value property calls the empty, overridable
 * ValueChanged.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SteamAchievementViewViewBase : AchievementViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<AchievementController>());
	}



	public override void Bind()
	{
		base.Bind();
		if(_BindValue)
		{
			ViewBindings.BindProperty(this, Achievement._ValueProperty, ValueChanged, true);
		}
	}

	[UFToggleGroup("Value")]
	[HideInInspector]
	[UFRequireInstanceMethod("ValueChanged")]
	public bool _BindValue = true;


	public virtual void ValueChanged(int value)
	{
		
	}
}
