/*
 * Binds a view to a UseCommandPointsViewModel. Its Staff slot can be seeded from another view's
 * model or set later through the SetStaff command. DoUseCommandPoints triggers the action on the
 * bound model.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class UseCommandPointsViewBase : ViewBase
{
    protected UseCommandPointsViewBase() : base()
    {

    }
    /// <summary>
    /// Refers to a view. Its StaffViewModel is read once, during InitializeViewModel.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _Staff;

    public override Type ViewModelType
    {
        get
        {
            return typeof(UseCommandPointsViewModel);
        }
    }

    public UseCommandPointsViewModel UseCommandPoints
    {
        get
        {
            return (UseCommandPointsViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    /// <summary>
    /// Creates an instance of a ViewModel
    /// </summary>
    /// <returns>ViewModel UseCommandPointsViewModel</returns>
    public override ViewModel CreateModel()
    {
        // Resolves UseCommandPointsController from GameManager.Container at call time, so it must
        // be registered first.
        return RequestViewModel(GameManager.Container.Resolve<UseCommandPointsController>());
    }

    /// <summary>
    /// Override to initialize the ViewModel data
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var typedViewModel = (UseCommandPointsViewModel)viewModel;
        // Staff is null if no view is set, that view has no model yet, or its model is not a
        // StaffViewModel, since the `as` cast yields null instead of throwing.
        typedViewModel.Staff = _Staff == null ? null : _Staff.ViewModelObject as StaffViewModel;
    }


    public virtual void ExecuteSetStaff(StaffViewModel staff)

    {
        // Sends the staff through the model's SetStaff command rather than assigning Staff
        // directly. It is forwarded without a null check.
        ExecuteCommand(UseCommandPoints.SetStaff, staff);

    }


    public virtual void ExecuteDoUseCommandPoints()

    {
        ExecuteCommand(UseCommandPoints.DoUseCommandPoints);

    }

}
