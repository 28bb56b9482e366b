/*
 * View model base for a visit record with a string CandidateId property and an int Count property.
 * Both are created in Bind after the base binding and are null before it.
 */
using UnityEngine;

[DiagramInfoAttribute("PartyAnimals")]
public class VisitViewModelBase : ViewModel
{
    public P<string> _CandidateIdProperty;

    public P<int> _CountProperty;

    public VisitViewModelBase(VisitControllerBase controller, bool initialize = true)
        : base((Controller)controller, initialize)
    {
    }

    public VisitViewModelBase()
        : base()
    {
    }

    public override void Bind()
    {
        base.Bind();
        this._CandidateIdProperty = new P<string>((ViewModel)this, "CandidateId");
        this._CountProperty = new P<int>((ViewModel)this, "Count");
    }
}
