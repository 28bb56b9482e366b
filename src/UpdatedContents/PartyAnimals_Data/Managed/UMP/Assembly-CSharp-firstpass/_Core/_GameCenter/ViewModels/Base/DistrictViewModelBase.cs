/*
 * Holds a district's state for the view layer: scalar values such as population, name, blocking,
 * campaign and bribe prices and selection, and collections of concerns, reputations, neighbours,
 * patrons, bonuses, scandals, penalties, funds, action counts and visits. Every field stays null
 * until Bind runs. Bind lets the base class bind first, then creates each field with this view
 * model and a name string, and hooks each view-model collection to an empty virtual handler that a
 * subclass can override to react to changes.
 */
using System;
using System.Collections.Specialized;

[DiagramInfo("PartyAnimals")]
public class DistrictViewModelBase : ViewModel
{
    public DistrictViewModelBase(
        DistrictControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public DistrictViewModelBase() { }

    /// <summary>
    /// Public and null until Bind; the name each one gets in Bind is the field name without its
    /// leading underscore and Property suffix, e.g. "Population" for _PopulationProperty.
    /// </summary>
    public P<string> _DistrictSetProperty;
    public P<int> _PopulationProperty;
    public P<string> _NameProperty;
    public P<string> _LastDayActionProperty;
    public P<string> _BlockedByProperty;
    public P<int> _BlockedCountProperty;
    public P<bool> _BlockedProperty;
    public P<string> _LastCampaignedCandidateProperty;
    public P<int> _CampaignPriceProperty;
    public P<int> _DecidedCampaignPriceProperty;
    public P<int> _BribePriceProperty;
    public P<int> _DecidedBribePriceProperty;
    public P<int> _BribeCountProperty;
    public P<bool> _SelectedProperty;
    public P<string> _LastUpdatedPatronProperty;
    public P<int> _UnaccountedVotersProperty;
    public P<string> _LastUpdatedConcernProperty;
    public P<int> _OwnershipSignalProperty;
    public P<int> _ReputationChangedSignalProperty;
    /// <summary>
    /// Also null until Bind. Ten of these twelve collections hold view models and get a change
    /// handler in Bind; Neighbors and Commands hold plain strings and get none.
    /// </summary>
    public ModelCollection<ConcernViewModel> _ConcernsProperty;
    public ModelCollection<ReputationViewModel> _ReputationCollectionProperty;
    public ModelCollection<string> _NeighborsProperty;
    public ModelCollection<LastDayActionViewModel> _LastDayActionsProperty;
    public ModelCollection<string> _CommandsProperty;
    public ModelCollection<PatronViewModel> _PatronsProperty;
    public ModelCollection<CandidateBonusViewModel> _BonusesProperty;
    public ModelCollection<ScandalViewModel> _ScandalsProperty;
    public ModelCollection<PenaltyViewModel> _PenaltiesProperty;
    public ModelCollection<FundsViewModel> _FundsProperty;
    public ModelCollection<ActionCountViewModel> _ActionCountProperty;
    public ModelCollection<VisitViewModel> _VisitsProperty;

    public override void Bind()
    {
        // The base binding goes first; every field below is then assigned a new instance, so a
        // second call replaces the instances of the first.
        base.Bind();
        _DistrictSetProperty = new P<string>(this, "DistrictSet");
        _PopulationProperty = new P<int>(this, "Population");
        _NameProperty = new P<string>(this, "Name");
        _LastDayActionProperty = new P<string>(this, "LastDayAction");
        _BlockedByProperty = new P<string>(this, "BlockedBy");
        _BlockedCountProperty = new P<int>(this, "BlockedCount");
        _BlockedProperty = new P<bool>(this, "Blocked");
        _LastCampaignedCandidateProperty = new P<string>(this, "LastCampaignedCandidate");
        _CampaignPriceProperty = new P<int>(this, "CampaignPrice");
        _DecidedCampaignPriceProperty = new P<int>(this, "DecidedCampaignPrice");
        _BribePriceProperty = new P<int>(this, "BribePrice");
        _DecidedBribePriceProperty = new P<int>(this, "DecidedBribePrice");
        _BribeCountProperty = new P<int>(this, "BribeCount");
        _SelectedProperty = new P<bool>(this, "Selected");
        _LastUpdatedPatronProperty = new P<string>(this, "LastUpdatedPatron");
        _UnaccountedVotersProperty = new P<int>(this, "UnaccountedVoters");
        _LastUpdatedConcernProperty = new P<string>(this, "LastUpdatedConcern");
        _OwnershipSignalProperty = new P<int>(this, "OwnershipSignal");
        _ReputationChangedSignalProperty = new P<int>(this, "ReputationChangedSignal");
        _ConcernsProperty = new ModelCollection<ConcernViewModel>(this, "Concerns");
        // The handler is attached to the instance created on the line above, so it hears that
        // collection; attaching it before the assignment would dereference a null field.
        _ConcernsProperty.CollectionChanged += ConcernsCollectionChanged;
        _ReputationCollectionProperty = new ModelCollection<ReputationViewModel>(this, "ReputationCollection");
        _ReputationCollectionProperty.CollectionChanged += ReputationCollectionCollectionChanged;
        // No handler for Neighbors here, nor for Commands below, so a subclass has no override
        // hook for changes to either.
        _NeighborsProperty = new ModelCollection<string>(this, "Neighbors");
        _LastDayActionsProperty = new ModelCollection<LastDayActionViewModel>(this, "LastDayActions");
        _LastDayActionsProperty.CollectionChanged += LastDayActionsCollectionChanged;
        _CommandsProperty = new ModelCollection<string>(this, "Commands");
        _PatronsProperty = new ModelCollection<PatronViewModel>(this, "Patrons");
        _PatronsProperty.CollectionChanged += PatronsCollectionChanged;
        _BonusesProperty = new ModelCollection<CandidateBonusViewModel>(this, "Bonuses");
        _BonusesProperty.CollectionChanged += BonusesCollectionChanged;
        _ScandalsProperty = new ModelCollection<ScandalViewModel>(this, "Scandals");
        _ScandalsProperty.CollectionChanged += ScandalsCollectionChanged;
        _PenaltiesProperty = new ModelCollection<PenaltyViewModel>(this, "Penalties");
        _PenaltiesProperty.CollectionChanged += PenaltiesCollectionChanged;
        _FundsProperty = new ModelCollection<FundsViewModel>(this, "Funds");
        _FundsProperty.CollectionChanged += FundsCollectionChanged;
        _ActionCountProperty = new ModelCollection<ActionCountViewModel>(this, "ActionCount");
        _ActionCountProperty.CollectionChanged += ActionCountCollectionChanged;
        _VisitsProperty = new ModelCollection<VisitViewModel>(this, "Visits");
        _VisitsProperty.CollectionChanged += VisitsCollectionChanged;
    }

    /// <summary>
    /// Empty hooks, one per view-model collection, called with the arguments of that collection's
    /// CollectionChanged event; a subclass overrides the ones it needs and the rest stay no-ops.
    /// </summary>
    protected virtual void ConcernsCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    protected virtual void ReputationCollectionCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    protected virtual void LastDayActionsCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    protected virtual void PatronsCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    protected virtual void BonusesCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    protected virtual void ScandalsCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    protected virtual void PenaltiesCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    protected virtual void FundsCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    protected virtual void ActionCountCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    protected virtual void VisitsCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    /// <summary>
    /// The sender type is DistrictViewModel rather than this base class; three commands also take
    /// an argument: a CandidateViewModel for _ResetOnEndTurn and a string for both acquisition
    /// commands.
    /// </summary>
    protected CommandWithSender<DistrictViewModel> _Prepare;
    protected CommandWithSenderAndArgument<DistrictViewModel, CandidateViewModel> _ResetOnEndTurn;
    protected CommandWithSender<DistrictViewModel> _Clear;
    protected CommandWithSenderAndArgument<DistrictViewModel, string> _ProcessAcquisition;
    protected CommandWithSenderAndArgument<DistrictViewModel, string> _ProcessFullyOwnedAcquisition;
    protected CommandWithSender<DistrictViewModel> _CheckForNotifications;
}
