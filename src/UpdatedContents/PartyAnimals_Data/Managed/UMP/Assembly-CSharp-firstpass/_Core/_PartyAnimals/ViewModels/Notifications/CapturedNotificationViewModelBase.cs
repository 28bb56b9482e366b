/*
 * View model base for a captured notification. Bind runs the base binding, then creates
 * CandidateId, DistrictId and PreviousReputation properties and a Relationships collection of
 * CapturedRelationshipNotificationViewModel items. The collection's change event is wired to
 * RelationshipsCollectionChanged, which is empty here so subclasses can override it.
 */
using UnityEngine;

[DiagramInfoAttribute("PartyAnimals")]
public class CapturedNotificationViewModelBase : ViewModel
{
    public P<string> _CandidateIdProperty;

    public P<string> _DistrictIdProperty;

    public P<int> _PreviousReputationProperty;

    public ModelCollection<CapturedRelationshipNotificationViewModel> _RelationshipsProperty;

    public CapturedNotificationViewModelBase(CapturedNotificationControllerBase controller, bool initialize = true)
        : base((Controller)controller, initialize)
    {
    }

    public CapturedNotificationViewModelBase()
        : base()
    {
    }

    public override void Bind()
    {
        base.Bind();
        this._CandidateIdProperty = new P<string>((ViewModel)this, "CandidateId");
        this._DistrictIdProperty = new P<string>((ViewModel)this, "DistrictId");
        this._PreviousReputationProperty = new P<int>((ViewModel)this, "PreviousReputation");
        this._RelationshipsProperty = new ModelCollection<CapturedRelationshipNotificationViewModel>((ViewModel)this, "Relationships");
        // The handler is attached right after the collection is created, so every change made
        // after Bind reaches it. The field is null before this point, so there is nothing to
        // subscribe to earlier.
        this._RelationshipsProperty.CollectionChanged += new System.Collections.ObjectModel.NotifyCollectionChangedEventHandler(this.RelationshipsCollectionChanged);
    }

    protected virtual void RelationshipsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
    {
    }
}
