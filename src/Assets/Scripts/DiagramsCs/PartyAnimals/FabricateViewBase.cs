/*
 * Extends the staff action view with a serialized _Budget and two commands for a
 * FabricateViewModel. InitializeViewModel lets StaffActionViewBase copy its own fields first and
 * then sets Budget. The Execute methods forward to the bound model's SetBudget and DoFabricate
 * commands through ExecuteCommand.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class FabricateViewBase : StaffActionViewBase
{
    protected FabricateViewBase() : base()
    {

    }
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _Budget;

    public override Type ViewModelType
    {
        get
        {
            return typeof(FabricateViewModel);
        }
    }

    public FabricateViewModel Fabricate
    {
        get
        {
            return (FabricateViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    /// <summary>
    /// Creates an instance of a ViewModel
    /// </summary>
    /// <returns>ViewModel FabricateViewModel</returns>
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<FabricateController>());
    }

    /// <summary>
    /// Override to initialize the ViewModel data
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // Runs first so the base class's fields land on the model; removing it would leave those
        // properties unset.
        base.InitializeViewModel(viewModel);

        // Throws InvalidCastException if the model is not a FabricateViewModel.
        var typedViewModel = (FabricateViewModel)viewModel;
        typedViewModel.Budget = _Budget;
    }


    public virtual void ExecuteSetBudget(int arg)

    {
        // The int is forwarded unchecked; this class enforces no range on the budget.
        ExecuteCommand(Fabricate.SetBudget, arg);

    }


    public virtual void ExecuteDoFabricate()

    {
        ExecuteCommand(Fabricate.DoFabricate);

    }

}
