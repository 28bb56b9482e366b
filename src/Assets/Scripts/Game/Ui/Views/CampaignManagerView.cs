/*
 * Exposes the campaign manager's day counters to the rest of the game through three query
 * resolvers. It turns the setup and tutorial and normal mode signals into the matching commands.
 * When the view model is initialised, both the remaining and total day counts are seeded from the
 * NumberOfDays game variable, and tutorial mode is switched off.
 */
using Common.Query;
using Common.Signal;
using Game;

public class CampaignManagerView : CampaignManagerViewViewBase
{
    public override void Awake()
    {
        base.Awake();
        GameSignals.BEGIN_SETUP.AddListener(new Signal.SignalListener(this.Reset));
        GameSignals.ENABLE_TUTORIAL_MODE.AddListener(new Signal.SignalListener(this.SetTutorialMode));
        GameSignals.ENABLE_NORMAL_MODE.AddListener(new Signal.SignalListener(this.SetNormalMode));
        QuerySystem.RegisterResolver("GetDayNumber", delegate (IQueryRequest request, IMutableQueryResult result)
        {
            result.Set(this.CampaignManager.DayNumber);
        });
        // Note the mapping: remaining days come from DayCount, while GetDayNumber returns
        // DayNumber.
        QuerySystem.RegisterResolver("GetRemainingCampaignDays", delegate (IQueryRequest request, IMutableQueryResult result)
        {
            result.Set(this.CampaignManager.DayCount);
        });
        QuerySystem.RegisterResolver("GetTotalCampaignDays", delegate (IQueryRequest request, IMutableQueryResult result)
        {
            result.Set(this.CampaignManager.TotalDays);
        });
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        GameSignals.BEGIN_SETUP.RemoveListener(new Signal.SignalListener(this.Reset));
        GameSignals.ENABLE_TUTORIAL_MODE.RemoveListener(new Signal.SignalListener(this.SetTutorialMode));
        GameSignals.ENABLE_NORMAL_MODE.RemoveListener(new Signal.SignalListener(this.SetNormalMode));
        QuerySystem.RemoveResolver("GetDayNumber");
        QuerySystem.RemoveResolver("GetRemainingCampaignDays");
        QuerySystem.RemoveResolver("GetTotalCampaignDays");
    }

    protected override void InitializeViewModel(ViewModel viewModel)
    {
        base.InitializeViewModel(viewModel);
        CampaignManagerViewModel campaignManagerViewModel = (CampaignManagerViewModel)viewModel;
        int numberOfDays = GameVariablesQuery.GetInt("NumberOfDays");
        // DayCount and TotalDays start equal, so no days count as used when the campaign begins.
        campaignManagerViewModel.DayCount = numberOfDays;
        campaignManagerViewModel.TotalDays = numberOfDays;
        campaignManagerViewModel.IsTutorialMode = false;
    }

    private void Reset(ISignalParameters parameters)
    {
        this.ExecuteReset();
    }

    private void SetTutorialMode(ISignalParameters parameters)
    {
        this.ExecuteSetTutorialMode(true);
    }

    private void SetNormalMode(ISignalParameters parameters)
    {
        this.ExecuteSetTutorialMode(false);
    }
}
