/*
 * Unity view base that resolves AchievementCenterController from GameManager.Container to request
 * its view model, and binds nothing beyond its base.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AchievementCenterViewViewBase : AchievementCenterViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<AchievementCenterController>());
	}



	public override void Bind()
	{
		base.Bind();

	}


}
