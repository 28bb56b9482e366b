/*
 * Abstract controller for concern view models. CreateEmpty makes a ConcernViewModel bound to this
 * controller, CreateConcern casts the inherited Create result, and Initialize forwards to the
 * abstract InitializeConcern.
 */
using UnityEngine;

public abstract class ConcernControllerBase : Controller
{
    [Inject]
    public DistrictController DistrictController { get; set; }

    public override ViewModel CreateEmpty()
    {
        ViewModel result = new ConcernViewModel(this);
        return result;
    }

    public virtual ConcernViewModel CreateConcern()
    {
        return (ConcernViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        InitializeConcern((ConcernViewModel)viewModel);
    }

    public abstract void InitializeConcern(ConcernViewModel concern);
}
