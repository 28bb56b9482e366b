/*
 * Holds a leading notice's district id, candidate id and previous reputation as named fields. Bind
 * runs the base Bind and then creates all three, which are null until then.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class LeadingNotificationViewModelBase : ViewModel
{
    public LeadingNotificationViewModelBase(
        LeadingNotificationControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public LeadingNotificationViewModelBase() { }

    public P<String> _DistrictIdProperty;
    public P<String> _CandidateIdProperty;
    public P<Int32> _PreviousReputationProperty;

    public override void Bind()
    {
        base.Bind();
        _DistrictIdProperty = new P<String>(this, "DistrictId");
        _CandidateIdProperty = new P<String>(this, "CandidateId");
        _PreviousReputationProperty = new P<Int32>(this, "PreviousReputation");
    }
}
