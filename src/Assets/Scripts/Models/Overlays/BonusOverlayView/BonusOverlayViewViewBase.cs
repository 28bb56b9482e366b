/*
 * Unity view base that resolves DistrictController from GameManager.Container to request its view
 * model, and adds no bindings.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BonusOverlayViewViewBase : DistrictViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<DistrictController>());
	}



	public override void Bind()
	{
		base.Bind();

	}


}
