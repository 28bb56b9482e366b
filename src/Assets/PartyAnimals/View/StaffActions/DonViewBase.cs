/*
 * Abstract view base for a DonViewModel, built on StaffActionViewBase, which adds no fields of its
 * own and relays only the parameterless DoDon command.
 */
using System;

[DiagramInfo("PartyAnimals")]
public abstract class DonViewBase : StaffActionViewBase
{
    public override Type ViewModelType
    {
        get
        {
            return typeof(DonViewModel);
        }
    }

    public DonViewModel Don
    {
        get
        {
            return (DonViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    public override ViewModel CreateModel()
    {
        return base.RequestViewModel(GameManager.Container.Resolve<DonController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // Only the base initialization runs, since this type has no serialized fields of its own
        // to copy.
        base.InitializeViewModel(viewModel);
    }


#region Diagram Code
    
/// <summary>
/// Forwards a signal to ViewModel.DoDon
/// </summary>
public virtual void ExecuteDoDon()
{
    ExecuteCommand(Don.DoDon);        
}
#endregion
}
