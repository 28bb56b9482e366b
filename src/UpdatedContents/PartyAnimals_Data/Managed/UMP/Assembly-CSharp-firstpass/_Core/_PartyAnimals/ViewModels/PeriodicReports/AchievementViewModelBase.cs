/*
 * View model base for one achievement. Bind runs the base binding, then creates string Name,
 * Description and ApiName properties and int Value, MaxValue, Display and ResetOnStart properties,
 * all null until Bind runs.
 */
using UnityEngine;

[DiagramInfoAttribute("PartyAnimals")]
public class AchievementViewModelBase : ViewModel
{
    public P<string> _NameProperty;

    public P<string> _DescriptionProperty;

    public P<string> _ApiNameProperty;

    public P<int> _ValueProperty;

    public P<int> _MaxValueProperty;

    public P<int> _DisplayProperty;

    public P<int> _ResetOnStartProperty;

    public AchievementViewModelBase(AchievementControllerBase controller, bool initialize = true)
        : base((Controller)controller, initialize)
    {
    }

    public AchievementViewModelBase()
        : base()
    {
    }

    public override void Bind()
    {
        base.Bind();
        this._NameProperty = new P<string>((ViewModel)this, "Name");
        this._DescriptionProperty = new P<string>((ViewModel)this, "Description");
        this._ApiNameProperty = new P<string>((ViewModel)this, "ApiName");
        // Value and MaxValue are independent int properties; nothing in this class keeps Value at
        // or below MaxValue.
        this._ValueProperty = new P<int>((ViewModel)this, "Value");
        this._MaxValueProperty = new P<int>((ViewModel)this, "MaxValue");
        this._DisplayProperty = new P<int>((ViewModel)this, "Display");
        this._ResetOnStartProperty = new P<int>((ViewModel)this, "ResetOnStart");
    }
}
