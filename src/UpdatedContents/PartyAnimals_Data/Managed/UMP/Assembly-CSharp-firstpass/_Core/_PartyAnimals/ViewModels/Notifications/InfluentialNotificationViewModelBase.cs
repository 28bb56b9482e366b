/*
 * View model base for an influential notification, shaped like the captured and lost support
 * bases. Bind runs the base binding, then creates DistrictId, CandidateId and PreviousReputation
 * properties and a Relationships collection of InfluentialRelationshipNotificationViewModel items.
 * It wires the collection's change event to the empty virtual RelationshipsCollectionChanged.
 */
using UnityEngine;

[DiagramInfoAttribute("PartyAnimals")]
public class InfluentialNotificationViewModelBase : ViewModel
{
    public P<string> _DistrictIdProperty;

    public P<string> _CandidateIdProperty;

    public P<int> _PreviousReputationProperty;

    public ModelCollection<InfluentialRelationshipNotificationViewModel> _RelationshipsProperty;

    public InfluentialNotificationViewModelBase(InfluentialNotificationControllerBase controller, bool initialize = true)
        : base((Controller)controller, initialize)
    {
    }

    public InfluentialNotificationViewModelBase()
        : base()
    {
    }

    public override void Bind()
    {
        base.Bind();
        this._DistrictIdProperty = new P<string>((ViewModel)this, "DistrictId");
        this._CandidateIdProperty = new P<string>((ViewModel)this, "CandidateId");
        this._PreviousReputationProperty = new P<int>((ViewModel)this, "PreviousReputation");
        this._RelationshipsProperty = new ModelCollection<InfluentialRelationshipNotificationViewModel>((ViewModel)this, "Relationships");
        this._RelationshipsProperty.CollectionChanged += new System.Collections.ObjectModel.NotifyCollectionChangedEventHandler(this.RelationshipsCollectionChanged);
    }

    /// <summary>
    /// Override this to react to additions or removals in Relationships. The base does nothing, so
    /// this class ignores such changes.
    /// </summary>
    protected virtual void RelationshipsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
    {
    }
}
