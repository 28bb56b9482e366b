/*
 * Abstract controller for staff view models. CreateEmpty builds a StaffViewModel bound to this
 * controller, CreateStaff casts the inherited Create result, and Initialize forwards to the
 * abstract InitializeStaff. Fourteen controllers are injected for subclasses, among them the
 * candidate, campaign, sortie, bribe, blockade, terrorize, expel, command point and notification
 * center controllers.
 */
using UnityEngine;

public abstract class StaffControllerBase : Controller
{
    [Inject]
    public CandidateController CandidateController { get; set; }

    [Inject]
    public CandidatesManagerController CandidatesManagerController { get; set; }

    [Inject]
    public CampaignController CampaignController { get; set; }

    [Inject]
    public SortieController SortieController { get; set; }

    [Inject]
    public StaffSelectionManagerController StaffSelectionManagerController { get; set; }

    [Inject]
    public BribeController BribeController { get; set; }

    [Inject]
    public BlockadeController BlockadeController { get; set; }

    [Inject]
    public StaffActionController StaffActionController { get; set; }

    [Inject]
    public UseCommandPointsController UseCommandPointsController { get; set; }

    [Inject]
    public NotificationCenterController NotificationCenterController { get; set; }

    [Inject]
    public TerrorizeController TerrorizeController { get; set; }

    [Inject]
    public ExpelController ExpelController { get; set; }

    [Inject]
    public StaffActionsManagerController StaffActionsManagerController { get; set; }

    [Inject]
    public CandidateBonusController CandidateBonusController { get; set; }

    public override ViewModel CreateEmpty()
    {
        ViewModel result = new StaffViewModel(this);
        return result;
    }

    public virtual StaffViewModel CreateStaff()
    {
        return (StaffViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        InitializeStaff((StaffViewModel)viewModel);
    }

    public abstract void InitializeStaff(StaffViewModel staff);

    /// <summary>
    /// ChangeDistrict, MoveInstantly and ChangeDistrictUsingAction each take the target as a string
    /// and are empty here. Any difference between the three moves is decided only by an override.
    /// </summary>
    public virtual void ChangeDistrict(StaffViewModel staff, string arg)
    {
    }

    public virtual void MoveInstantly(StaffViewModel staff, string arg)
    {
    }

    public virtual void ChangeDistrictUsingAction(StaffViewModel staff, string arg)
    {
    }
}
