/*
 * Unity view base over the districts-manager view model from DistrictsManagerController. When
 * _BindCurrentMapDistricts is set at Bind time, Bind links the CurrentMapDistricts collection.
 * Each DistrictViewModel added to or removed from it then reaches the overridable Added or Removed
 * handler, both empty here.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BonusOvelayManagerViewViewBase : DistrictsManagerViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<DistrictsManagerController>());
	}



	public override void Bind()
	{
		base.Bind();
		if(_BindCurrentMapDistricts)
		{
			ViewBindings.BindCollection(this, DistrictsManager._CurrentMapDistrictsProperty, CurrentMapDistrictsAdded, CurrentMapDistrictsRemoved);
		}
	}

	[UFToggleGroup("CurrentMapDistricts")]
	[HideInInspector]
	public bool _BindCurrentMapDistricts = true;


	public virtual void CurrentMapDistrictsAdded(DistrictViewModel item)
	{
		
	}

	public virtual void CurrentMapDistrictsRemoved(DistrictViewModel item)
	{
		
	}
}
