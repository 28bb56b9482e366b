/*
 * Describes a game event as a String id plus a collection of PropertyViewModel entries. Bind
 * creates the collection and subscribes the virtual PropertiesCollectionChanged hook to it.
 */
using System;
using System.Collections.Specialized;

[DiagramInfo("PartyAnimals")]
public class GameEventViewModelBase : ViewModel
{
    public GameEventViewModelBase(
        GameEventControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public GameEventViewModelBase() { }

    public P<String> _IdProperty;
    public ModelCollection<PropertyViewModel> _PropertiesProperty;

    public override void Bind()
    {
        base.Bind();
        _IdProperty = new P<String>(this, "Id");
        _PropertiesProperty = new ModelCollection<PropertyViewModel>(this, "Properties");
        _PropertiesProperty.CollectionChanged += PropertiesCollectionChanged;
    }

    /// <summary>
    /// Empty here, so collection changes have no effect unless a subclass overrides it.
    /// </summary>
    protected virtual void PropertiesCollectionChanged(NotifyCollectionChangedEventArgs args) { }
}
