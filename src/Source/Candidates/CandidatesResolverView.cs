/*
 * Creates a CandidatesManager view model through its controller and adds no bindings beyond those
 * of the base class.
 */
using UnityEngine;
using UnityEngine.UI;

public class CandidatesResolverViewViewBase : CandidatesManagerViewBase
{

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<CandidatesManagerController>());
	}
	
	public override void Bind ()
	{
		base.Bind ();
	}
}
