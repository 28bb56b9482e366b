/*
 * Describes a popularity notice: the district and candidate ids, the previous reputation and a
 * collection of PopularRelationshipNotificationViewModel entries. Bind runs the base Bind, creates
 * each field and subscribes the virtual RelationshipsCollectionChanged hook to the collection.
 */
using System;
using System.Collections.Specialized;

[DiagramInfo("PartyAnimals")]
public class PopularNotificationViewModelBase : ViewModel
{
    public PopularNotificationViewModelBase(
        PopularNotificationControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public PopularNotificationViewModelBase() { }

    public P<String> _DistrictIdProperty;
    public P<String> _CandidateIdProperty;
    public P<Int32> _PreviousReputationProperty;
    public ModelCollection<PopularRelationshipNotificationViewModel> _RelationshipsProperty;

    public override void Bind()
    {
        base.Bind();
        _DistrictIdProperty = new P<String>(this, "DistrictId");
        _CandidateIdProperty = new P<String>(this, "CandidateId");
        _PreviousReputationProperty = new P<Int32>(this, "PreviousReputation");
        _RelationshipsProperty = new ModelCollection<PopularRelationshipNotificationViewModel>(this, "Relationships");
        // The hook is subscribed right after the collection is created, so changes made to it
        // after Bind reach the hook.
        _RelationshipsProperty.CollectionChanged += RelationshipsCollectionChanged;
    }

    /// <summary>
    /// Empty; override it in a subclass to act on changes.
    /// </summary>
    protected virtual void RelationshipsCollectionChanged(NotifyCollectionChangedEventArgs args) { }
}
