
/// <summary>
/// Drives a campaign action view through a CampaignViewModel supplied by a CampaignController
/// resolved from the game container. The serialized fields seed the model once, in
/// InitializeViewModel: staff and district come from other views' models, and the rest are copied
/// as plain values. Setter methods send the chosen staff, district, stance, concern and budget to
/// the model as commands. DoCampaign and Clear send their commands with no argument.
/// </summary>
[DiagramInfo("PartyAnimals")]
public abstract class CampaignViewBase : ViewBase
{
    #region View Model Properties

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _Staff;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _District;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public bool _Pro;

    /// <summary>
    /// A plain string that is copied into the model as is, with no check.
    /// </summary>
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public string _Concern;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Budget;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Chance;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public bool _Successful;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _ConcernChange;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _MinEffect;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _MaxEffect;

    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Logistics;

    #endregion

    public override System.Type ViewModelType
    {
        get { return typeof(CampaignViewModel); }
    }

    public CampaignViewModel Campaign
    {
        // Throws InvalidCastException if the attached model is not a CampaignViewModel. Each
        // Execute method reads the model through this property.
        get { return (CampaignViewModel)ViewModelObject; }
        set { ViewModelObject = value; }
    }

    public override ViewModel CreateModel()
    {
        return this.RequestViewModel(GameManager.Container.Resolve<CampaignController>());
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        CampaignViewModel campaign = (CampaignViewModel)viewModel;
        // A missing view, or one whose model is not a StaffViewModel, leaves Staff null. The
        // district line below follows the same rule.
        campaign.Staff = this._Staff == null ? null : this._Staff.ViewModelObject as StaffViewModel;
        campaign.District = this._District == null ? null : this._District.ViewModelObject as DistrictViewModel;
        campaign.Pro = this._Pro;
        campaign.Concern = this._Concern;
        campaign.Budget = this._Budget;
        campaign.Chance = this._Chance;
        campaign.Successful = this._Successful;
        campaign.ConcernChange = this._ConcernChange;
        campaign.MinEffect = this._MinEffect;
        campaign.MaxEffect = this._MaxEffect;
        campaign.Logistics = this._Logistics;
    }

    /// <summary>
    /// Sends the command as is; nothing here checks that staff, district or budget were set first.
    /// </summary>
    public virtual void ExecuteDoCampaign()
    {
        this.ExecuteCommand(Campaign.DoCampaign);
    }

    public virtual void ExecuteSetBudget(int arg)
    {
        this.ExecuteCommand(Campaign.SetBudget, arg);
    }

    public virtual void ExecuteSetStaff(StaffViewModel staff)
    {
        this.ExecuteCommand(Campaign.SetStaff, staff);
    }

    public virtual void ExecuteSetDistrict(DistrictViewModel district)
    {
        this.ExecuteCommand(Campaign.SetDistrict, district);
    }

    public virtual void ExecuteSetPro(bool arg)
    {
        this.ExecuteCommand(Campaign.SetPro, arg);
    }

    public virtual void ExecuteSetConcern(string arg)
    {
        this.ExecuteCommand(Campaign.SetConcern, arg);
    }

    public virtual void ExecuteClear()
    {
        this.ExecuteCommand(Campaign.Clear);
    }
}
