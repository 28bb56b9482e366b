/*
 * Connects a fabricate view to FabricateController and wires two Fabricate commands, DoFabricate
 * and SetDistrict, to executed callbacks, plus the int Budget property to BudgetChanged. Each
 * wiring is guarded by its own serialized flag, all true by default.
 */
using UnityEngine;
using UnityEngine.UI;

public class FabricateViewViewBase : FabricateViewBase
{
    
    [UFToggleGroup("DoFabricate")]
    [HideInInspector]
    public bool _BindDoFabricate = true;
    [UFToggleGroup("SetDistrict")]
    [HideInInspector]
    public bool _BindSetDistrict = true;
    [UFToggleGroup("Budget")]
    [HideInInspector]
    [UFRequireInstanceMethod("BudgetChanged")]
    public bool _BindBudget = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<FabricateController>());
    }
    
    public virtual void DoFabricateExecuted()
    {
    }
    
    public virtual void SetDistrictExecuted()
    {
    }
    
    /// <summary>
    /// Receives the Budget value from the property binding; empty until a subclass overrides it.
    /// </summary>
    public virtual void BudgetChanged(int value)
    {
    }
    
    /// <summary>
    /// After base.Bind, the commands are bound before the Budget property.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if (_BindDoFabricate)
        {
            ViewBindings.BindCommandExecuted(this, Fabricate.DoFabricate, DoFabricateExecuted);
        }
        if (_BindSetDistrict)
        {
            ViewBindings.BindCommandExecuted(this, Fabricate.SetDistrict, SetDistrictExecuted);
        }
        if (_BindBudget)
        {
            ViewBindings.BindProperty(this, Fabricate._BudgetProperty, BudgetChanged, true);
        }
    }
    
}
