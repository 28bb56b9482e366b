/*
 * Holds one key and value pair as two String fields named "Key" and "Value". Bind creates them
 * after the base Bind runs.
 */
using System;

[DiagramInfo("PartyAnimals")]
public class PropertyViewModelBase : ViewModel
{
    public PropertyViewModelBase(
        PropertyControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public PropertyViewModelBase() { }

    public P<String> _KeyProperty;
    public P<String> _ValueProperty;

    public override void Bind()
    {
        base.Bind();
        _KeyProperty = new P<String>(this, "Key");
        _ValueProperty = new P<String>(this, "Value");
    }
}
