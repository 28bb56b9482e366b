/*
 * Holds the bindable state of a candidate bonus: four string properties plus two collections, one
 * of ParameterViewModel entries and one of plain strings, all created in Bind. Only the parameter
 * collection is wired to a change hook, which subclasses override to react when its entries
 * change.
 */
using System.Collections.ObjectModel;
using System;
using UnityEngine;
using System.Collections.Specialized;


[DiagramInfoAttribute ("PartyAnimals")]
public class CandidateBonusViewModelBase : ViewModel {
    #region Properties

    

    public P<string> _IdProperty;
    public P<string> _TypeProperty;
    public P<string> _DisplayTextIdProperty;
    public P<string> _MatchIdProperty;
    public ModelCollection<ParameterViewModel> _ParametersProperty;
    public ModelCollection<string> _CollectionProperty;

    #endregion

    #region Constructors

    public CandidateBonusViewModelBase (
        CandidateBonusControllerBase controller,
        bool initialize = true) : base (controller, initialize) {
    }

    public CandidateBonusViewModelBase () {
    }

    public override void Bind () {
        base.Bind ();

        _IdProperty = new P<string> (this, "Id");
        _TypeProperty = new P<string> (this, "Type");
        _DisplayTextIdProperty = new P<string> (this, "DisplayTextId");
        _MatchIdProperty = new P<string> (this, "MatchId");
        _ParametersProperty = new ModelCollection<ParameterViewModel> (this, "Parameters");
        // Subscribing here means ParametersCollectionChanged fires for changes made after Bind;
        // _CollectionProperty gets no such hook.
        _ParametersProperty.CollectionChanged += ParametersCollectionChanged;
        _CollectionProperty = new ModelCollection<string> (this, "Collection");
    }

    #endregion

    #region Commands


    #endregion

    #region Alerts

    protected virtual void ParametersCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    #endregion
}
