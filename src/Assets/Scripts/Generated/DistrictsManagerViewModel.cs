/*
 * Keeps the name of the selected district set and two collections of DistrictViewModel: the full
 * list and the districts of the current map. It also declares six commands typed on
 * DistrictsManagerViewModel. Bind creates each collection and at once subscribes a virtual handler
 * to its CollectionChanged event. The handlers here are empty, so a subclass overrides them to
 * react to changes.
 */
using System;
using System.Collections.Specialized;

[DiagramInfo("PartyAnimals")]
public class DistrictsManagerViewModelBase : ViewModel
{
    public DistrictsManagerViewModelBase(
        DistrictsManagerControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public DistrictsManagerViewModelBase() { }

    public P<String> _SelectedDistrictSetProperty;
    public ModelCollection<DistrictViewModel> _DistrictsProperty;
    public ModelCollection<DistrictViewModel> _CurrentMapDistrictsProperty;

    public override void Bind()
    {
        base.Bind();
        _SelectedDistrictSetProperty = new P<String>(this, "SelectedDistrictSet");
        _DistrictsProperty = new ModelCollection<DistrictViewModel>(this, "Districts");
        // The handler is subscribed right after the collection is created, so every change made to
        // this collection after this line reaches DistrictsCollectionChanged.
        _DistrictsProperty.CollectionChanged += DistrictsCollectionChanged;
        _CurrentMapDistrictsProperty = new ModelCollection<DistrictViewModel>(this, "CurrentMapDistricts");
        _CurrentMapDistrictsProperty.CollectionChanged += CurrentMapDistrictsCollectionChanged;
    }

    /// <summary>
    /// Empty hooks; override them in a subclass, since Bind already wires them to the two
    /// collections.
    /// </summary>
    protected virtual void DistrictsCollectionChanged(NotifyCollectionChangedEventArgs args) { }
    protected virtual void CurrentMapDistrictsCollectionChanged(NotifyCollectionChangedEventArgs args) { }

    protected CommandWithSenderAndArgument<DistrictsManagerViewModel, DistrictDataLocator> _AddDistrict;
    protected CommandWithSender<DistrictsManagerViewModel> _PrepareCurrentMapDistricts;
    protected CommandWithSenderAndArgument<DistrictsManagerViewModel, String> _DistributePopulation;
    protected CommandWithSender<DistrictsManagerViewModel> _Reset;
    protected CommandWithSenderAndArgument<DistrictsManagerViewModel, String> _DistributeRelationship;
    protected CommandWithSender<DistrictsManagerViewModel> _TriggerViewSignals;
}
