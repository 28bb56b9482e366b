/*
 * View model base for an action entry. Bind runs the base binding, then creates StaffId,
 * ActionName and DistrictId string properties and a Parameters collection of ParameterViewModel
 * items.
 */
using UnityEngine;

[DiagramInfoAttribute("PartyAnimals")]
public class ActionEntryViewModelBase : ViewModel
{
    public P<string> _StaffIdProperty;

    public P<string> _ActionNameProperty;

    public P<string> _DistrictIdProperty;

    public ModelCollection<ParameterViewModel> _ParametersProperty;

    public ActionEntryViewModelBase(ActionEntryControllerBase controller, bool initialize = true)
        : base((Controller)controller, initialize)
    {
    }

    public ActionEntryViewModelBase()
        : base()
    {
    }

    public override void Bind()
    {
        base.Bind();
        this._StaffIdProperty = new P<string>((ViewModel)this, "StaffId");
        this._ActionNameProperty = new P<string>((ViewModel)this, "ActionName");
        this._DistrictIdProperty = new P<string>((ViewModel)this, "DistrictId");
        this._ParametersProperty = new ModelCollection<ParameterViewModel>((ViewModel)this, "Parameters");
        // Wires the Parameters change event to the empty virtual ParametersCollectionChanged, so a
        // subclass overrides that method to react when parameters are added or removed. Before
        // Bind the field is null and cannot be subscribed to.
        this._ParametersProperty.CollectionChanged += new System.Collections.ObjectModel.NotifyCollectionChangedEventHandler(this.ParametersCollectionChanged);
    }

    protected virtual void ParametersCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
    {
    }
}
