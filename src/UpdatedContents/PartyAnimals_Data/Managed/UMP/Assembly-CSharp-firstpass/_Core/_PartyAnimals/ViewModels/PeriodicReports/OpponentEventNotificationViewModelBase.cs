/*
 * View model base for an opponent event notification with string CandidateId and DistrictId
 * properties. Both are created in Bind after the base binding and are null until then.
 */
using UnityEngine;

[DiagramInfoAttribute("PartyAnimals")]
public class OpponentEventNotificationViewModelBase : ViewModel
{
    public P<string> _CandidateIdProperty;

    public P<string> _DistrictIdProperty;

    public OpponentEventNotificationViewModelBase(OpponentEventNotificationControllerBase controller, bool initialize = true)
        : base((Controller)controller, initialize)
    {
    }

    public OpponentEventNotificationViewModelBase()
        : base()
    {
    }

    public override void Bind()
    {
        base.Bind();
        this._CandidateIdProperty = new P<string>((ViewModel)this, "CandidateId");
        this._DistrictIdProperty = new P<string>((ViewModel)this, "DistrictId");
    }
}
