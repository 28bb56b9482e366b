/*
 * Overrides both the initializer and StartElection with empty bodies, so neither call changes any
 * state here.
 */
using Common;

public class LastDaySettingsController : LastDaySettingsControllerBase
{
    public override void InitializeLastDaySettings(LastDaySettingsViewModel lastDaySettings)
    {
    }

    public override void StartElection(LastDaySettingsViewModel lastDaySettings)
    {
       
    }
}
