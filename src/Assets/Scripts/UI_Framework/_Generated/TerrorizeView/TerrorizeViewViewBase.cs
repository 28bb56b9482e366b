/*
 * Connects a terrorize view to TerrorizeController and wires the DoTerrorize and SetDistrict
 * commands to executed callbacks and the int Budget property to BudgetChanged, each guarded by its
 * own serialized flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class TerrorizeViewViewBase : TerrorizeViewBase
{
    
    [UFToggleGroup("DoTerrorize")]
    [HideInInspector]
    public bool _BindDoTerrorize = true;
    [UFToggleGroup("SetDistrict")]
    [HideInInspector]
    public bool _BindSetDistrict = true;
    /// <summary>
    /// UFRequireInstanceMethod names BudgetChanged, the handler used when this flag is on.
    /// </summary>
    [UFToggleGroup("Budget")]
    [HideInInspector]
    [UFRequireInstanceMethod("BudgetChanged")]
    public bool _BindBudget = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<TerrorizeController>());
    }
    
    public virtual void DoTerrorizeExecuted()
    {
    }
    
    public virtual void SetDistrictExecuted()
    {
    }
    
    public virtual void BudgetChanged(int value)
    {
    }
    
    /// <summary>
    /// base.Bind first, then the two commands, then the Budget property; any false flag skips only
    /// its own step.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if (_BindDoTerrorize)
        {
            ViewBindings.BindCommandExecuted(this, Terrorize.DoTerrorize, DoTerrorizeExecuted);
        }
        if (_BindSetDistrict)
        {
            ViewBindings.BindCommandExecuted(this, Terrorize.SetDistrict, SetDistrictExecuted);
        }
        if (_BindBudget)
        {
            ViewBindings.BindProperty(this, Terrorize._BudgetProperty, BudgetChanged, true);
        }
    }
    
}
