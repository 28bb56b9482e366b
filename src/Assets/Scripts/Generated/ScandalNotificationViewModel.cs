/*
 * Describes a scandal notice: the district and candidate ids, the scandal level, the relationship
 * and reputation penalties, the previous reputation and a collection of
 * ScandalRelationshipNotificationViewModel entries. Bind runs the base Bind first and then creates
 * all six scalar fields and the collection. It also subscribes the virtual
 * RelationshipsCollectionChanged hook to the collection.
 */
using System;
using System.Collections.Specialized;

[DiagramInfo("PartyAnimals")]
public class ScandalNotificationViewModelBase : ViewModel
{
    public ScandalNotificationViewModelBase(
        ScandalNotificationControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public ScandalNotificationViewModelBase() { }

    public P<String> _DistrictIdProperty;
    public P<String> _CandidateIdProperty;
    public P<Int32> _ScandalLevelProperty;
    /// <summary>
    /// The relationship and reputation penalties are separate Int32 values; Bind computes neither
    /// of them from the scandal level.
    /// </summary>
    public P<Int32> _RelationshipPenaltyProperty;
    public P<Int32> _ReputationPenaltyProperty;
    public P<Int32> _PreviousReputationProperty;
    public ModelCollection<ScandalRelationshipNotificationViewModel> _RelationshipsProperty;

    public override void Bind()
    {
        base.Bind();
        _DistrictIdProperty = new P<String>(this, "DistrictId");
        _CandidateIdProperty = new P<String>(this, "CandidateId");
        _ScandalLevelProperty = new P<Int32>(this, "ScandalLevel");
        _RelationshipPenaltyProperty = new P<Int32>(this, "RelationshipPenalty");
        _ReputationPenaltyProperty = new P<Int32>(this, "ReputationPenalty");
        _PreviousReputationProperty = new P<Int32>(this, "PreviousReputation");
        _RelationshipsProperty = new ModelCollection<ScandalRelationshipNotificationViewModel>(this, "Relationships");
        _RelationshipsProperty.CollectionChanged += RelationshipsCollectionChanged;
    }

    /// <summary>
    /// Empty; override it to react to relationship entries being added or removed.
    /// </summary>
    protected virtual void RelationshipsCollectionChanged(NotifyCollectionChangedEventArgs args) { }
}
