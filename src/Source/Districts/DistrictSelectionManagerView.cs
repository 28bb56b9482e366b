/*
 * Creates a DistrictSelectionManager view model through its controller and adds no bindings of its
 * own beyond those of the base class.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistrictSelectionManagerViewViewBase : DistrictSelectionManagerViewBase
{

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<DistrictSelectionManagerController>());
	}
	
	public override void Bind ()
	{
		base.Bind ();
	}
}
