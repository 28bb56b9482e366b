/*
 * View model base with a string CandidateId property and an int Value property. Both fields are
 * created in Bind after the base binding, so they are null until Bind runs.
 */
using UnityEngine;

[DiagramInfoAttribute("PartyAnimals")]
public class ActionCountViewModelBase : ViewModel
{
    public P<string> _CandidateIdProperty;

    public P<int> _ValueProperty;

    public ActionCountViewModelBase(ActionCountControllerBase controller, bool initialize = true)
        : base((Controller)controller, initialize)
    {
    }

    public ActionCountViewModelBase()
        : base()
    {
    }

    public override void Bind()
    {
        base.Bind();
        this._CandidateIdProperty = new P<string>((ViewModel)this, "CandidateId");
        this._ValueProperty = new P<int>((ViewModel)this, "Value");
    }
}
