/*
 * Abstract view base for a ReputationDecayManagerViewModel. It links the view model to the
 * ModelCenterViewModel of the view in _ModelCenter. It also exposes three commands, which add an
 * item, clear the items and apply the decay, each passed to ExecuteCommand from the bound view
 * model.
 */
using System;

[DiagramInfo("PartyAnimals")]
public abstract class ReputationDecayManagerViewBase : ViewBase
{
#region Diagram Code
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _ModelCenter;
#endregion
    public override Type ViewModelType
    {
        get
        {
            return typeof(ReputationDecayManagerViewModel);
        }
    }

    public ReputationDecayManagerViewModel ReputationDecayManager
    {
        get
        {
            return (ReputationDecayManagerViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    public override ViewModel CreateModel()
    {
        return base.RequestViewModel(GameManager.Container.Resolve<ReputationDecayManagerController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var vm = (ReputationDecayManagerViewModel)viewModel;
#region Diagram Code
    // Null unless _ModelCenter is set and its view already holds a ModelCenterViewModel; the as
    // cast yields null rather than throwing for any other type.
    vm.ModelCenter = _ModelCenter == null ? null : _ModelCenter.ViewModelObject as ModelCenterViewModel;
#endregion
    }


#region Diagram Code
    
/// <summary>
/// Forwards a signal to ViewModel.AddDecayItem
/// </summary>
public virtual void ExecuteAddDecayItem(ReputationDecayViewModel reputationDecay)
{
    // ReputationDecayManager casts ViewModelObject, so calling any of these commands before a view
    // model is bound dereferences null and throws.
    ExecuteCommand(ReputationDecayManager.AddDecayItem, reputationDecay);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.ClearDecayItems
/// </summary>
public virtual void ExecuteClearDecayItems()
{
    ExecuteCommand(ReputationDecayManager.ClearDecayItems);        
}

    
/// <summary>
/// Forwards a signal to ViewModel.ApplyReputationDecay
/// </summary>
public virtual void ExecuteApplyReputationDecay()
{
    ExecuteCommand(ReputationDecayManager.ApplyReputationDecay);        
}
#endregion
}
