/*
 * Abstract controller for sortie view models. CreateEmpty builds a SortieViewModel bound to this
 * controller, CreateSortie casts the inherited Create result, and Initialize forwards to the
 * abstract InitializeSortie. It injects the same three controllers as the campaign controller
 * base. Its staff, district, concern and budget setters plus DoSortie and Clear mirror the
 * campaign commands without SetPro, and all are empty until overridden.
 */
using UnityEngine;

public abstract class SortieControllerBase : Controller
{
    [Inject]
    public StaffActionsManagerController StaffActionsManagerController { get; set; }

    [Inject]
    public StaffController StaffController { get; set; }

    [Inject]
    public DistrictController DistrictController { get; set; }

    public override ViewModel CreateEmpty()
    {
        ViewModel result = new SortieViewModel(this);
        return result;
    }

    public virtual SortieViewModel CreateSortie()
    {
        return (SortieViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        InitializeSortie((SortieViewModel)viewModel);
    }

    public abstract void InitializeSortie(SortieViewModel sortie);

    public virtual void SetStaff(SortieViewModel sortie, StaffViewModel arg)
    {
    }

    public virtual void SetDistrict(SortieViewModel sortie, DistrictViewModel arg)
    {
    }

    public virtual void SetConcern(SortieViewModel sortie, string arg)
    {
    }

    public virtual void SetBudget(SortieViewModel sortie, int arg)
    {
    }

    public virtual void DoSortie(SortieViewModel sortie)
    {
    }

    public virtual void Clear(SortieViewModel sortie)
    {
    }
}
