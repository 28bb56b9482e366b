/*
 * Carries the data for a district acquisition notice: the district and candidate ids, both
 * candidates' reputation values and two flags. Bind runs the base Bind first and then creates each
 * field. Each field gets this view model as owner and a name that matches the field without its
 * underscore and Property suffix. The fields stay null until Bind has run.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class DistrictAcquisitionNotificationViewModelBase : ViewModel
{
    public DistrictAcquisitionNotificationViewModelBase(
        DistrictAcquisitionNotificationControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public DistrictAcquisitionNotificationViewModelBase() { }

    public P<String> _DistrictIdProperty;
    public P<String> _CandidateIdProperty;
    public P<Int32> _CandidateReputationProperty;
    public P<Int32> _OpponentReputationProperty;
    public P<Boolean> _WonProperty;
    public P<Boolean> _FullyOwnedChangedProperty;

    public override void Bind()
    {
        base.Bind();
        _DistrictIdProperty = new P<String>(this, "DistrictId");
        _CandidateIdProperty = new P<String>(this, "CandidateId");
        _CandidateReputationProperty = new P<Int32>(this, "CandidateReputation");
        _OpponentReputationProperty = new P<Int32>(this, "OpponentReputation");
        _WonProperty = new P<Boolean>(this, "Won");
        _FullyOwnedChangedProperty = new P<Boolean>(this, "FullyOwnedChanged");
    }
}
