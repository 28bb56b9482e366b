/*
 * View model base for one popular relationship entry. After the base binding, Bind creates a
 * string PatronIdentifier property and an int PreviousInfluence property, the same pair the
 * captured, influential and lost support entries hold.
 */
using UnityEngine;

[DiagramInfoAttribute("PartyAnimals")]
public class PopularRelationshipNotificationViewModelBase : ViewModel
{
    public P<string> _PatronIdentifierProperty;

    public P<int> _PreviousInfluenceProperty;

    public PopularRelationshipNotificationViewModelBase(PopularRelationshipNotificationControllerBase controller, bool initialize = true)
        : base((Controller)controller, initialize)
    {
    }

    public PopularRelationshipNotificationViewModelBase()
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
