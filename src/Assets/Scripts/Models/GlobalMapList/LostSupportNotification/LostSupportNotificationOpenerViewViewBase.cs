/*
 * Unity view base that resolves LostSupportNotificationController from GameManager.Container to
 * request its view model, and adds no bindings of its own.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LostSupportNotificationOpenerViewViewBase : LostSupportNotificationViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<LostSupportNotificationController>());
	}



	public override void Bind()
	{
		base.Bind();

	}


}
