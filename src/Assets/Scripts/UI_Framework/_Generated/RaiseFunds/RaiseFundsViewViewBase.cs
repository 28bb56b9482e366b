/*
 * Connects a raise-funds view to RaiseFundsController and wires the DoRaiseFunds and SetDistrict
 * commands to executed callbacks and the int ExpectedFundsRaised property to
 * ExpectedFundsRaisedChanged. Each wiring has its own serialized flag, true by default.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaiseFundsViewViewBase : RaiseFundsViewBase
{
    
    [UFToggleGroup("DoRaiseFunds")]
    [HideInInspector]
    public bool _BindDoRaiseFunds = true;
    [UFToggleGroup("SetDistrict")]
    [HideInInspector]
    public bool _BindSetDistrict = true;
    /// <summary>
    /// UFRequireInstanceMethod names ExpectedFundsRaisedChanged, the handler this property binding
    /// uses.
    /// </summary>
    [UFToggleGroup("ExpectedFundsRaised")]
    [HideInInspector]
    [UFRequireInstanceMethod("ExpectedFundsRaisedChanged")]
    public bool _BindExpectedFundsRaised = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<RaiseFundsController>());
    }
    
    public virtual void DoRaiseFundsExecuted()
    {
    }
    
    public virtual void SetDistrictExecuted()
    {
    }
    
    /// <summary>
    /// Receives the ExpectedFundsRaised value as an int; empty until a subclass overrides it.
    /// </summary>
    public virtual void ExpectedFundsRaisedChanged(int value)
    {
    }
    
    /// <summary>
    /// After base.Bind, the two commands are registered before the property binding.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if (_BindDoRaiseFunds)
        {
            ViewBindings.BindCommandExecuted(this, RaiseFunds.DoRaiseFunds, DoRaiseFundsExecuted);
        }
        if (_BindSetDistrict)
        {
            ViewBindings.BindCommandExecuted(this, RaiseFunds.SetDistrict, SetDistrictExecuted);
        }
        if (_BindExpectedFundsRaised)
        {
            ViewBindings.BindProperty(this, RaiseFunds._ExpectedFundsRaisedProperty, ExpectedFundsRaisedChanged, true);
        }
    }
    
}
