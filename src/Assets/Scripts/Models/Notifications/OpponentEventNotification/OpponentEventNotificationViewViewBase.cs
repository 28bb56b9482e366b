/*
 * Unity view base that resolves NotificationCenterController from GameManager.Container to request
 * its view model, and binds nothing beyond its base.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class OpponentEventNotificationViewViewBase : NotificationCenterViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<NotificationCenterController>());
	}



	public override void Bind()
	{
		base.Bind();

	}


}
