/*
 * Unity view base that resolves CandidatesManagerController from GameManager.Container to request
 * its view model, and binds nothing beyond its base.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class StartingFundsSelectionViewViewBase : CandidatesManagerViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<CandidatesManagerController>());
	}



	public override void Bind()
	{
		base.Bind();

	}


}
