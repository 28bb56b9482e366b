/*
 * Keeps a panel of achievement tabs in sync with the achievement view model and turns unlock
 * signals into on-screen unlock notifications. Once the achievements are prepared, one tab is
 * built for each displayed achievement, stored at the same index as its view model. Opening the
 * panel and both unlock signals refresh every displayed tab. A notified unlock also builds an
 * unlock message from the character and district data and dispatches it with the achievement.
 * Start caches the character data, and GetUnlockText reads it, so notified unlocks need Start to
 * have run first.
 */
using Common;
using Common.Query;
using Common.Signal;
using Game;
using System;
using UnityEngine;

public class AchievementPanelView : AchievementPanelViewViewBase
{
    [SerializeField]
    private AchievementTab achievementTab;

    [SerializeField]
    private AchievementTab notificationTab;

    [SerializeField]
    private Transform tabsRoot;

    /// <summary>
    /// Parallel to AchievementCenter.Achievements: an entry holds a tab only where that
    /// achievement's Display is 1, and is null otherwise.
    /// </summary>
    private AchievementTab[] tabs;

    private const float ITEM_ROW_HEIGHT = 39f;

    public override void Awake()
    {
        base.Awake();
        Assertion.AssertNotNull(this.achievementTab);
        Assertion.AssertNotNull(this.notificationTab);
        // Every signal subscribed here is unsubscribed in OnDestroy with the same handler, so the
        // two lists must be kept in step.
        GameSignals.OPEN_ACHIEVEMENTS_PANEL.AddListener(new Signal.SignalListener(this.OnOpen));
        GameSignals.UNLOCK_ACHIEVEMENT.AddListener(new Signal.SignalListener(this.UnlockAchievement));
        GameSignals.UNLOCK_ACHIEVEMENT_WITHOUT_NOTIFICATION.AddListener(new Signal.SignalListener(this.OnUnlockWithoutNotification));
    }

    public override void Start()
    {
        base.Start();
        // Cached once because GetUnlockText scans every character on each notified unlock; the
        // assert requires at least one character to exist.
        this.allCharacters = QuerySystem.Query<CharacterStaticData[]>("GetAllCharacterStaticData");
        Assertion.Assert(this.allCharacters.Length > 0);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        GameSignals.OPEN_ACHIEVEMENTS_PANEL.RemoveListener(new Signal.SignalListener(this.OnOpen));
        GameSignals.UNLOCK_ACHIEVEMENT.RemoveListener(new Signal.SignalListener(this.UnlockAchievement));
        GameSignals.UNLOCK_ACHIEVEMENT_WITHOUT_NOTIFICATION.RemoveListener(new Signal.SignalListener(this.OnUnlockWithoutNotification));
    }

    public override void PrepareAchievementsExecuted()
    {
        base.PrepareAchievementsExecuted();
        this.GenerateAchievementTabs();
    }

    private void GenerateAchievementTabs()
    {
        AchievementCenterViewModel achievementCenter = this.AchievementCenter;
        // The array is sized to all achievements, not only the displayed ones, so tab indices
        // match view model indices and UpdateDisplay can use i for both.
        this.tabs = new AchievementTab[achievementCenter.Achievements.Count];
        for (int i = 0; i < achievementCenter.Achievements.Count; i++)
        {
            AchievementViewModel achievementViewModel = achievementCenter.Achievements[i];
            // Hidden achievements get no tab and leave a null slot, which UpdateDisplay skips by
            // making the same Display check.
            if (achievementViewModel.Display == 1)
            {
                this.tabs[i] = GameObject.Instantiate<AchievementTab>(this.achievementTab, this.tabsRoot);
                // Scale is reset to one after parenting under tabsRoot, so the tab does not
                // inherit a parent-relative scale.
                this.tabs[i].transform.localScale = Vector3.one;
            }
        }
        this.PrepareViewport();
    }

    private void PrepareViewport()
    {
        RectTransform rectTransform = this.tabsRoot as RectTransform;
        // Only the height of the tabs container changes; its width is kept as it was.
        rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, 1014f);
    }

    private void UpdateDisplay()
    {
        AchievementCenterViewModel achievementCenter = this.AchievementCenter;
        for (int i = 0; i < achievementCenter.Achievements.Count; i++)
        {
            AchievementViewModel achievementViewModel = achievementCenter.Achievements[i];
            // Must match the check in GenerateAchievementTabs; a tab index whose achievement's
            // Display differs from 1 is null and would throw here.
            if (achievementViewModel.Display.Equals(1))
            {
                this.tabs[i].UpdateDisplay(achievementCenter.Achievements[i]);
            }
        }
    }

    private void OnOpen(ISignalParameters parameters)
    {
        this.UpdateDisplay();
    }

    private void UnlockAchievement(ISignalParameters parameters)
    {
        this.UpdateDisplay();
        AchievementViewModel achievementViewModel = parameters.GetParameter("AchievementViewModel") as AchievementViewModel;
        Signal signal = GameSignals.SHOW_ACHIEVEMENT_UNLOCKED;
        // The signal object is shared, so parameters left by an earlier dispatch are cleared
        // before the new ones are added.
        signal.ClearParameters();
        signal.AddParameter("AchievementViewModel", achievementViewModel);
        // May be empty when no character or district is tied to this achievement; the notification
        // is still dispatched with that empty text.
        string unlockText = this.GetUnlockText(achievementViewModel.Name);
        signal.AddParameter("AchievementUnlockText", unlockText);
        signal.Dispatch();
    }

    private void OnUnlockWithoutNotification(ISignalParameters parameters)
    {
        this.UpdateDisplay();
    }

    private string GetUnlockText(string achievementName)
    {
        string result = string.Empty;
        string characterName = string.Empty;
        string districtName = string.Empty;
        // If several characters carry this achievement name, the last match in the array wins.
        for (int i = 0; i < this.allCharacters.Length; i++)
        {
            CharacterStaticData characterStaticData = this.allCharacters[i];
            if (characterStaticData.IsUnlockedWithAchievement && achievementName.Equals(characterStaticData.AchievementName))
            {
                characterName = characterStaticData.Name;
            }
        }
        // District sets are fetched one by one through the query system for indices 0 to
        // ISLAND_COUNT - 1; as with characters, the last match wins.
        for (int j = 0; j < ISLAND_COUNT; j++)
        {
            IQueryRequest queryRequest = QuerySystem.Start("GetDistrictSetDataAtIndex");
            queryRequest.AddParameter("Index", j);
            DistrictSetData districtSetData = QuerySystem.Complete<DistrictSetData>(queryRequest);
            if (districtSetData.IsUnlockedWithAchievement && achievementName.Equals(districtSetData.AchievementName))
            {
                districtName = districtSetData.DisplayName;
            }
        }
        if (string.IsNullOrEmpty(characterName) && string.IsNullOrEmpty(districtName))
        {
            return result;
        }
        // The translation is a format string, with the character name as {0} and the district name
        // as {1}; whichever was not found is filled in as an empty string.
        result = string.Format(LocalizationCenter.GetTranslation(UNLOCK_TEXT), characterName, districtName);
        // Turns literal backslash-n sequences in the translated text into real line breaks.
        result = result.Replace("\\n", "\n");
        return result;
    }

    private CharacterStaticData[] allCharacters;

    private const string UNLOCK_TEXT = "UnlockNotification";

    private const int ISLAND_COUNT = 8;
}
