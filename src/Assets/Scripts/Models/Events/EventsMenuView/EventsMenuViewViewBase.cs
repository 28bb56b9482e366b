/*
 * Unity view base over the events-system view model from EventsSystemController. For each enabled
 * flag, Bind hooks the OpenEvent and Initialize commands so that their execution calls
 * OpenEventExecuted or InitializeExecuted, both left empty for subclasses.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class EventsMenuViewViewBase : EventsSystemViewBase
{
	

	public override ViewModel CreateModel()
	{
		return base.RequestViewModel(GameManager.Container.Resolve<EventsSystemController>());
	}



	public override void Bind()
	{
		base.Bind();
		if(_BindOpenEvent)
		{
			ViewBindings.BindCommandExecuted(this, EventsSystem.OpenEvent, OpenEventExecuted);
		}
		if(_BindInitialize)
		{
			ViewBindings.BindCommandExecuted(this, EventsSystem.Initialize, InitializeExecuted);
		}
	}

	[UFToggleGroup("OpenEvent")]
	[HideInInspector]
	public bool _BindOpenEvent = true;

	[UFToggleGroup("Initialize")]
	[HideInInspector]
	public bool _BindInitialize = true;


	public virtual void OpenEventExecuted()
	{
		
	}

	public virtual void InitializeExecuted()
	{
		
	}
}
