/*
 * Creates a StaffSelectionManager view model through StaffSelectionManagerController and adds no
 * bindings beyond those of the base class.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaffSelectionManagerViewViewBase : StaffSelectionManagerViewBase
{

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<StaffSelectionManagerController>());
	}
	
	public override void Bind ()
	{
		base.Bind ();
	}
}
