/*
 * Extends the staff action view for a RaiseFundsViewModel. It adds one serialized int, copied
 * after the base class's fields, and a DoRaiseFunds command sent through ExecuteCommand.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class RaiseFundsViewBase : StaffActionViewBase
{
    protected RaiseFundsViewBase() : base()
    {

    }
    /// <summary>
    /// Copied to the model as set; this class never recomputes it from other values.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _ExpectedFundsRaised;

    public override Type ViewModelType
    {
        get
        {
            return typeof(RaiseFundsViewModel);
        }
    }

    public RaiseFundsViewModel RaiseFunds
    {
        get
        {
            return (RaiseFundsViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    /// <summary>
    /// Creates an instance of a ViewModel
    /// </summary>
    /// <returns>ViewModel RaiseFundsViewModel</returns>
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<RaiseFundsController>());
    }

    /// <summary>
    /// Override to initialize the ViewModel data
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // Must stay first, so StaffActionViewBase fills its own properties before
        // ExpectedFundsRaised is set.
        base.InitializeViewModel(viewModel);

        // Throws InvalidCastException if the model is not a RaiseFundsViewModel.
        var typedViewModel = (RaiseFundsViewModel)viewModel;
        typedViewModel.ExpectedFundsRaised = _ExpectedFundsRaised;
    }


    public virtual void ExecuteDoRaiseFunds()

    {
        // With no model bound, RaiseFunds is null and this throws NullReferenceException.
        ExecuteCommand(RaiseFunds.DoRaiseFunds);

    }

}
