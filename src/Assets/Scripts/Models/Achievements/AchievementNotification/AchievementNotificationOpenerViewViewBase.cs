/*
 * Unity view base that resolves AchievementNotificationController from GameManager.Container to
 * request its view model, and adds no bindings of its own.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AchievementNotificationOpenerViewViewBase : AchievementNotificationViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<AchievementNotificationController>());
	}



	public override void Bind()
	{
		base.Bind();

	}


}
