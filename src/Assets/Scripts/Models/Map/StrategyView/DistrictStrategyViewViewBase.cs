/*
 * Unity view base that resolves ModelCenterController from GameManager.Container to request its
 * view model, and adds no bindings.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DistrictStrategyViewViewBase : ModelCenterViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<ModelCenterController>());
	}



	public override void Bind()
	{
		base.Bind();

	}


}
