/*
 * Abstract controller for campaign view models. CreateEmpty makes a new CampaignViewModel tied to
 * this controller, and CreateCampaign casts the result of the inherited Create. Initialize hands
 * the view model to the abstract InitializeCampaign, which each subclass must implement. The
 * campaign commands from DoCampaign to Clear are empty here and act only when overridden.
 */
using UnityEngine;

public abstract class CampaignControllerBase : Controller
{
    [Inject]
    public StaffActionsManagerController StaffActionsManagerController { get; set; }

    [Inject]
    public StaffController StaffController { get; set; }

    [Inject]
    public DistrictController DistrictController { get; set; }

    public override ViewModel CreateEmpty()
    {
        ViewModel result = new CampaignViewModel(this);
        return result;
    }

    public virtual CampaignViewModel CreateCampaign()
    {
        // Throws InvalidCastException if Create returns anything other than a CampaignViewModel.
        return (CampaignViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        InitializeCampaign((CampaignViewModel)viewModel);
    }

    public abstract void InitializeCampaign(CampaignViewModel campaign);

    public virtual void DoCampaign(CampaignViewModel campaign)
    {
    }

    public virtual void SetBudget(CampaignViewModel campaign, int arg)
    {
    }

    public virtual void SetStaff(CampaignViewModel campaign, StaffViewModel arg)
    {
    }

    public virtual void SetDistrict(CampaignViewModel campaign, DistrictViewModel arg)
    {
    }

    public virtual void SetPro(CampaignViewModel campaign, bool arg)
    {
    }

    public virtual void SetConcern(CampaignViewModel campaign, string arg)
    {
    }

    public virtual void Clear(CampaignViewModel campaign)
    {
    }
}
