/*
 * Holds a model center reference and a collection of ReputationDecayViewModel items, with commands
 * to add an item, clear the items and apply the decay. Bind runs the base Bind, creates both
 * fields and subscribes the virtual DecayItemsCollectionChanged hook to the collection.
 */
using System.Collections.Specialized;

[DiagramInfo("PartyAnimals")]
public class ReputationDecayManagerViewModelBase : ViewModel
{
    public ReputationDecayManagerViewModelBase(
        ReputationDecayManagerControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public ReputationDecayManagerViewModelBase() { }

    public P<ModelCenterViewModel> _ModelCenterProperty;
    public ModelCollection<ReputationDecayViewModel> _DecayItemsProperty;

    public override void Bind()
    {
        base.Bind();
        _ModelCenterProperty = new P<ModelCenterViewModel>(this, "ModelCenter");
        _DecayItemsProperty = new ModelCollection<ReputationDecayViewModel>(this, "DecayItems");
        _DecayItemsProperty.CollectionChanged += DecayItemsCollectionChanged;
    }

    /// <summary>
    /// Empty here; a subclass overrides it to act on changes to the decay items.
    /// </summary>
    protected virtual void DecayItemsCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    protected CommandWithSenderAndArgument<ReputationDecayManagerViewModel, ReputationDecayViewModel> _AddDecayItem;
    protected CommandWithSender<ReputationDecayManagerViewModel> _ClearDecayItems;
    protected CommandWithSender<ReputationDecayManagerViewModel> _ApplyReputationDecay;
}
