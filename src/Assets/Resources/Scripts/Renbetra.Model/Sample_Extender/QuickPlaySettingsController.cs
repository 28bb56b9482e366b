/*
 * Keeps the quick-play difficulty, campaign length and starting funds in step with Unity
 * PlayerPrefs, so the choices survive between sessions. Initialization loads each stored value
 * into the view model. Each setter writes the new value to the view model and then to PlayerPrefs
 * under the matching key.
 */
using System;
using Common.Signal;
using UnityEngine;

public class QuickPlaySettingsController : QuickPlaySettingsControllerBase
{
    /// <summary>
    /// These three keys must stay unchanged, or values saved under the old keys are no longer found
    /// on load.
    /// </summary>
    public const String DIFFICULTY_KEY = "PoliticalAnimals.QuickPlaySettings.Difficulty";
    public const String CAMPAIGN_LENGTH_KEY = "PoliticalAnimals.QuickPlaySettings.CampaignLength";
    public const String STARTING_FUNDS_KEY = "PoliticalAnimals.QuickPlaySettings.StartingFunds";
    
    public QuickPlaySettingsController()
    {
    }

    public override void InitializeQuickPlaySettings(QuickPlaySettingsViewModel quickPlaySettings)
    {
        // A key that was never saved leaves the view model's existing value in place, instead of
        // replacing it with the PlayerPrefs default.
        if (PlayerPrefs.HasKey(DIFFICULTY_KEY))
        {
            quickPlaySettings.Difficulty = PlayerPrefs.GetString(DIFFICULTY_KEY);
        }
        
        if (PlayerPrefs.HasKey(CAMPAIGN_LENGTH_KEY))
        {
            quickPlaySettings.CampaignLength = PlayerPrefs.GetInt(CAMPAIGN_LENGTH_KEY);
        }

        if (PlayerPrefs.HasKey(STARTING_FUNDS_KEY))
        {
            quickPlaySettings.StartingFunds = PlayerPrefs.GetInt(STARTING_FUNDS_KEY);
        }
    }

    public override void SetDifficulty(QuickPlaySettingsViewModel quickPlaySettings, String difficulty)
    {
        quickPlaySettings.Difficulty = difficulty;
        PlayerPrefs.SetString(DIFFICULTY_KEY, difficulty);
    }

    public override void SetCampaignLength(QuickPlaySettingsViewModel quickPlaySettings, int campaignLength)
    {
        quickPlaySettings.CampaignLength = campaignLength;
        PlayerPrefs.SetInt(CAMPAIGN_LENGTH_KEY, campaignLength);
    }
    
    public override void SetStartingFunds(QuickPlaySettingsViewModel quickPlaySettings, int startingFunds)
    {
        quickPlaySettings.StartingFunds = startingFunds;
        PlayerPrefs.SetInt(STARTING_FUNDS_KEY, startingFunds);
    }
}
