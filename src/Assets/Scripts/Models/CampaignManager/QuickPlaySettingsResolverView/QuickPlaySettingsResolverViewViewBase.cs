/*
 * Unity view base that resolves QuickPlaySettingsController from GameManager.Container to request
 * its view model, and binds nothing beyond its base.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class QuickPlaySettingsResolverViewViewBase : QuickPlaySettingsViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<QuickPlaySettingsController>());
	}



	public override void Bind()
	{
		base.Bind();

	}


}
