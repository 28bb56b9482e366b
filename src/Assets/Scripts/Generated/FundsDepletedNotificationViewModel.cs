/*
 * Names the district and the candidate for a funds-depleted notice as two String fields. Bind
 * creates them after running the base Bind; before Bind they are null.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class FundsDepletedNotificationViewModelBase : ViewModel
{
    public FundsDepletedNotificationViewModelBase(
        FundsDepletedNotificationControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public FundsDepletedNotificationViewModelBase() { }

    public P<String> _DistrictIdProperty;
    public P<String> _CandidateIdProperty;

    public override void Bind()
    {
        base.Bind();
        _DistrictIdProperty = new P<String>(this, "DistrictId");
        _CandidateIdProperty = new P<String>(this, "CandidateId");
    }
}
