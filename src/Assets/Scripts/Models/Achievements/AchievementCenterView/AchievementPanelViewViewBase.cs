/*
 * Unity view base over the achievement center view model. When _BindPrepareAchievements is set at
 * Bind time, running the PrepareAchievements command calls the empty, overridable
 * PrepareAchievementsExecuted.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AchievementPanelViewViewBase : AchievementCenterViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<AchievementCenterController>());
	}



	public override void Bind()
	{
		base.Bind();
		if(_BindPrepareAchievements)
		{
			ViewBindings.BindCommandExecuted(this, AchievementCenter.PrepareAchievements, PrepareAchievementsExecuted);
		}
	}

	[UFToggleGroup("PrepareAchievements")]
	[HideInInspector]
	public bool _BindPrepareAchievements = true;


	public virtual void PrepareAchievementsExecuted()
	{
		
	}
}
