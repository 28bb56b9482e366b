/*
 * Unity view base that resolves CampaignManagerController from GameManager.Container to request
 * its view model, and binds nothing beyond its base.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CampaignManagerResolverViewViewBase : CampaignManagerViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<CampaignManagerController>());
	}



	public override void Bind()
	{
		base.Bind();

	}


}
