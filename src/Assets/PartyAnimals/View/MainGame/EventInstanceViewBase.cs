/*
 * Abstract view base for an EventInstanceViewModel that seeds its EventId and DistrictId from two
 * hidden serialized strings, and obtains the view model through the EventInstanceController
 * resolved from GameManager.Container.
 */
using System;

[DiagramInfo("PartyAnimals")]
public abstract class EventInstanceViewBase : ViewBase
{
#region Diagram Code
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _EventId;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _DistrictId;
#endregion
    public override Type ViewModelType
    {
        get
        {
            return typeof(EventInstanceViewModel);
        }
    }

    public EventInstanceViewModel EventInstance
    {
        get
        {
            return (EventInstanceViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    public override ViewModel CreateModel()
    {
        return base.RequestViewModel(GameManager.Container.Resolve<EventInstanceController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // The strings are copied without checks, so whatever was serialized, including null or
        // empty, reaches the view model.
        var vm = (EventInstanceViewModel)viewModel;
#region Diagram Code
    vm.EventId = _EventId;
    vm.DistrictId = _DistrictId;
#endregion
    }
}
