/*
 * Holds per-candidate event data: a candidate id, an Int32 open count, a locked flag and a Single
 * weight. Bind creates each field after the base Bind runs, with a name matching the field.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class EventCandidateInfoViewModelBase : ViewModel
{
    public EventCandidateInfoViewModelBase(
        EventCandidateInfoControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public EventCandidateInfoViewModelBase() { }

    public P<String> _CandidateIdProperty;
    public P<Int32> _OpenCountProperty;
    public P<Boolean> _LockedProperty;
    /// <summary>
    /// Single, so the weight can be fractional, unlike the Int32 count.
    /// </summary>
    public P<Single> _WeightProperty;

    public override void Bind()
    {
        base.Bind();
        _CandidateIdProperty = new P<String>(this, "CandidateId");
        _OpenCountProperty = new P<Int32>(this, "OpenCount");
        _LockedProperty = new P<Boolean>(this, "Locked");
        _WeightProperty = new P<Single>(this, "Weight");
    }
}
