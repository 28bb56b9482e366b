/*
 * Pairs an event id with a district id as two named String fields, which Bind creates after the
 * base Bind runs; the constructors only forward to ViewModel.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class EventInstanceViewModelBase : ViewModel
{
    public EventInstanceViewModelBase(
        EventInstanceControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public EventInstanceViewModelBase() { }

    public P<String> _EventIdProperty;
    public P<String> _DistrictIdProperty;

    public override void Bind()
    {
        base.Bind();
        _EventIdProperty = new P<String>(this, "EventId");
        _DistrictIdProperty = new P<String>(this, "DistrictId");
    }
}
