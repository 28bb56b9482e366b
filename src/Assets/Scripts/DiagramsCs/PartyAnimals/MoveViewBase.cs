/*
 * Adds to StaffActionViewBase only the MoveViewModel binding and two argument-free commands,
 * DoMove and DoExtraMove, routed through ExecuteCommand. It declares no serialized fields, so
 * InitializeViewModel just defers to the base class.
 */
using System;

[DiagramInfo("PartyAnimals")]
public abstract class MoveViewBase : StaffActionViewBase
{
    protected MoveViewBase() : base()
    {

    }

    public override Type ViewModelType
    {
        get
        {
            return typeof(MoveViewModel);
        }
    }

    public MoveViewModel Move
    {
        get
        {
            return (MoveViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    /// <summary>
    /// Creates an instance of a ViewModel
    /// </summary>
    /// <returns>ViewModel MoveViewModel</returns>
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<MoveController>());
    }

    /// <summary>
    /// Override to initialize the ViewModel data
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        // Kept so the base class's field copy still runs while this override exists.
        base.InitializeViewModel(viewModel);
    }


    public virtual void ExecuteDoMove()

    {
        // Needs a bound MoveViewModel; otherwise Move is null and this throws
        // NullReferenceException.
        ExecuteCommand(Move.DoMove);

    }


    public virtual void ExecuteDoExtraMove()

    {
        ExecuteCommand(Move.DoExtraMove);

    }

}
