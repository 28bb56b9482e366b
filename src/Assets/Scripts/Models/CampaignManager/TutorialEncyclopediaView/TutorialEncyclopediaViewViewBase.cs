/*
 * Unity view base that resolves TutorialManagerController from GameManager.Container to request
 * its view model, and binds nothing beyond its base.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TutorialEncyclopediaViewViewBase : TutorialManagerViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<TutorialManagerController>());
	}



	public override void Bind()
	{
		base.Bind();

	}


}
