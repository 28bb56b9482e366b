/// <summary>
/// Holds the current staff member and one view model for each staff action, with a _SetStaff
/// command that takes a StaffViewModel. Bind runs the base Bind and then creates all seven fields,
/// which stay null before it.
/// </summary>
[DiagramInfo("PartyAnimals")]
public class StaffActionsManagerViewModelBase : ViewModel
{
    public StaffActionsManagerViewModelBase(
        StaffActionsManagerControllerBase controller,
        bool initialize=true) : base(controller, initialize) { }

    public StaffActionsManagerViewModelBase() { }

    public P<StaffViewModel> _StaffProperty;
    public P<MoveViewModel> _MoveProperty;
    /// <summary>
    /// The Rally field holds a CampaignViewModel and the Campaign field holds a SortieViewModel;
    /// the name strings follow the field names, not the types.
    /// </summary>
    public P<CampaignViewModel> _RallyProperty;
    public P<SortieViewModel> _CampaignProperty;
    public P<GiftViewModel> _GiftProperty;
    public P<RaiseFundsViewModel> _RaiseFundsProperty;
    public P<BribeViewModel> _BribeProperty;

    public override void Bind()
    {
        base.Bind();
        _StaffProperty = new P<StaffViewModel>(this, "Staff");
        _MoveProperty = new P<MoveViewModel>(this, "Move");
        _RallyProperty = new P<CampaignViewModel>(this, "Rally");
        _CampaignProperty = new P<SortieViewModel>(this, "Campaign");
        _GiftProperty = new P<GiftViewModel>(this, "Gift");
        _RaiseFundsProperty = new P<RaiseFundsViewModel>(this, "RaiseFunds");
        _BribeProperty = new P<BribeViewModel>(this, "Bribe");
    }

    protected CommandWithSenderAndArgument<StaffActionsManagerViewModel, StaffViewModel> _SetStaff;
}
