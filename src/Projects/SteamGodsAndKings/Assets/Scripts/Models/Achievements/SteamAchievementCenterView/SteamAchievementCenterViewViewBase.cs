/*
 * Unity view base over the achievement center view model. When _BindAchievements is set at Bind
 * time, each AchievementViewModel added to or removed from the Achievements collection is passed
 * to AchievementsAdded or AchievementsRemoved, both empty and overridable.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SteamAchievementCenterViewViewBase : AchievementCenterViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<AchievementCenterController>());
	}



	public override void Bind()
	{
		base.Bind();
		if(_BindAchievements)
		{
			ViewBindings.BindCollection(this, AchievementCenter._AchievementsProperty, AchievementsAdded, AchievementsRemoved);
		}
	}

	[UFToggleGroup("Achievements")]
	[HideInInspector]
	public bool _BindAchievements = true;


	public virtual void AchievementsAdded(AchievementViewModel item)
	{
		
	}

	public virtual void AchievementsRemoved(AchievementViewModel item)
	{
		
	}
}
