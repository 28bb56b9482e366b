/*
 * Lets the player cycle through preset campaign lengths and applies the chosen length to the
 * campaign manager. It also publishes the preset list through a query, registering it only when no
 * resolver exists yet. At UI setup, index 3 is selected, which is 30 days with the default
 * presets. A game variable can override whatever is picked with a fixed number of days. The label
 * is redrawn from the campaign manager's TotalDays after each change and on language change.
 */
using Common;
using Common.Query;
using Common.Signal;
using Game;
using System;
using UnityEngine;
using UnityEngine.UI;

public class CampaignLengthSelectionView : CampaignLengthSelectionViewViewBase
{
    [SerializeField]
    private Text campaignLengthLabel;

    private int selectedIndex;

    [SerializeField]
    private int[] campaignLengthChoices = new int[]
    {
        15,
        20,
        25,
        30
    };

    public override void Awake()
    {
        base.Awake();
        Assertion.AssertNotNull(this.campaignLengthLabel);
        if (!QuerySystem.HasResolver("GetCampaignLengthChoices"))
        {
            QuerySystem.RegisterResolver("GetCampaignLengthChoices", delegate (IQueryRequest request, IMutableQueryResult result)
            {
                result.Set(this.campaignLengthChoices);
            });
        }
        GameSignals.START_UI_SETUP.AddListener(new Signal.SignalListener(this.SelectDefault));
        GameSignals.LANGUAGE_CHANGED.AddListener(new Signal.SignalListener(this.OnLanguageChanged));
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        QuerySystem.RemoveResolver("GetCampaignLengthChoices");
        GameSignals.START_UI_SETUP.RemoveListener(new Signal.SignalListener(this.SelectDefault));
        GameSignals.LANGUAGE_CHANGED.RemoveListener(new Signal.SignalListener(this.OnLanguageChanged));
    }

    private void SelectDefault(ISignalParameters parameters)
    {
        this.selectedIndex = 3;
        this.ApplySelected();
    }

    public void SelectNext()
    {
        // Wraps forward: with four choices, index 3 becomes (3 + 1) % 4 = 0.
        this.selectedIndex = (this.selectedIndex + 1) % this.campaignLengthChoices.Length;
        this.ApplySelected();
    }

    public void SelectPrevious()
    {
        int num = this.selectedIndex - 1;
        // Wraps backward: index 0 becomes the last index, which is 3 with four choices.
        this.selectedIndex = ((num < 0) ? (this.campaignLengthChoices.Length - 1) : num);
        this.ApplySelected();
    }

    private void ApplySelected()
    {
        int num = this.campaignLengthChoices[this.selectedIndex];
        // When OverrideNumberOfDays is set, the NumberOfDays variable replaces the selected
        // preset, so cycling changes the index but not the days applied.
        if (CampaignLengthSelectionView.OVERRIDE_NUMBER_OF_DAYS.Value)
        {
            num = CampaignLengthSelectionView.NUMBER_OF_DAYS.Value;
        }
        this.ExecuteSetCampaignDays(num);
        this.UpdateDisplay();
    }

    private void UpdateDisplay()
    {
        // Shows the model's TotalDays after the command runs, not the preset value, so an override
        // is reflected in the label.
        this.campaignLengthLabel.text = string.Format("{0} {1}", base.CampaignManager.TotalDays, LocalizationCenter.GetTranslation("Days"));
    }

    public void Randomize()
    {
        // The integer overload of Range excludes its upper bound, so any index from 0 to Length -
        // 1 can be chosen.
        this.selectedIndex = UnityEngine.Random.Range(0, this.campaignLengthChoices.Length);
        this.ApplySelected();
    }

    private void OnLanguageChanged(ISignalParameters parameters)
    {
        this.UpdateDisplay();
    }

    private static readonly BoolGameVariable OVERRIDE_NUMBER_OF_DAYS = new BoolGameVariable("OverrideNumberOfDays");

    private static readonly IntGameVariable NUMBER_OF_DAYS = new IntGameVariable("NumberOfDays");
}
