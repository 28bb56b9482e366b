/*
 * Abstract staff-action view base for an InvestigateViewModel. It adds an integer budget and an
 * Exposed flag on top of StaffActionViewBase and relays SetBudget and DoInvestigate.
 */
using System;

[DiagramInfo("PartyAnimals")]
public abstract class InvestigateViewBase : StaffActionViewBase
{
#region Diagram Code
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Budget;
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public bool _Exposed;
#endregion
    public override Type ViewModelType
    {
        get
        {
            return typeof(InvestigateViewModel);
        }
    }

    public InvestigateViewModel Investigate
    {
        get
        {
            return (InvestigateViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    public override ViewModel CreateModel()
    {
        return base.RequestViewModel(GameManager.Container.Resolve<InvestigateController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // Runs first, so the shared staff-action properties are set before Budget and Exposed.
        base.InitializeViewModel(viewModel);
        var vm = (InvestigateViewModel)viewModel;
#region Diagram Code
    vm.Budget = _Budget;
    // This view has no command that sets Exposed, so this copy is its only write here.
    vm.Exposed = _Exposed;
#endregion
    }


#region Diagram Code
    
/// <summary>
/// Forwards a signal to ViewModel.SetBudget
/// </summary>
public virtual void ExecuteSetBudget(int arg)
{
    // For example, ExecuteSetBudget(5) passes 5 to SetBudget unchanged; this view does no bound or
    // sign check.
    ExecuteCommand(Investigate.SetBudget, arg);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.DoInvestigate
/// </summary>
public virtual void ExecuteDoInvestigate()
{
    ExecuteCommand(Investigate.DoInvestigate);        
}
#endregion
}
