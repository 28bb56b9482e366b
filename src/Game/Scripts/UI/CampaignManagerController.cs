/*
 * Tracks the campaign's remaining days as a countdown: DayCount starts equal to TotalDays, each
 * EndDay subtracts one, and Reset restores it to TotalDays.
 */
using Common;
using Common.Query;
using UnityEngine;
using Game;

public class CampaignManagerController : CampaignManagerControllerBase
{
    public override void InitializeCampaignManager(CampaignManagerViewModel campaignManager)
    {
    }

    public override void EndDay(CampaignManagerViewModel campaignManager)
    {
        // No lower bound applies, so DayCount goes negative when EndDay is called past zero.
        campaignManager.DayCount--;
    }

    public override void Reset(CampaignManagerViewModel campaignManager)
    {
        campaignManager.DayCount = campaignManager.TotalDays;
    }

    public override void SetTutorialMode(CampaignManagerViewModel campaignManager, bool tutorialMode)
    {
        base.SetTutorialMode(campaignManager, tutorialMode);
        campaignManager.IsTutorialMode = tutorialMode;

        // Switching tutorial mode also restarts the countdown from the NumberOfDays game variable,
        // overwriting both counts.
        SetCampaignDays(campaignManager, GameVariablesQuery.GetInt("NumberOfDays"));
    }

    public override void SetCampaignDays(CampaignManagerViewModel campaignManager, int dayCount)
    {
        campaignManager.DayCount = dayCount;
        campaignManager.TotalDays = dayCount;
    }
}
