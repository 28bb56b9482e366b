/*
 * View model base for one relationship entry of an influential notification. Bind runs the base
 * binding and then creates a string PatronIdentifier property and an int PreviousInfluence
 * property, both null until then.
 */
using UnityEngine;

[DiagramInfoAttribute("PartyAnimals")]
public class InfluentialRelationshipNotificationViewModelBase : ViewModel
{
    public P<string> _PatronIdentifierProperty;

    public P<int> _PreviousInfluenceProperty;

    public InfluentialRelationshipNotificationViewModelBase(InfluentialRelationshipNotificationControllerBase controller, bool initialize = true)
        : base((Controller)controller, initialize)
    {
    }

    public InfluentialRelationshipNotificationViewModelBase()
        : base()
    {
    }

    public override void Bind()
    {
        base.Bind();
        this._PatronIdentifierProperty = new P<string>((ViewModel)this, "PatronIdentifier");
        this._PreviousInfluenceProperty = new P<int>((ViewModel)this, "PreviousInfluence");
    }
}
