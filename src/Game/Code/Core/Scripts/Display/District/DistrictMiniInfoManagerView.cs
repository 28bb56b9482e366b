using Common.Fsm;
using Common.Signal;
using Game;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///   Represents an entry (binding of district id to mini info panel anchor)
///   that can be configured in the Unity editor.
/// </summary>
[System.Serializable]
public class DistrictMiniInfoEntry
{
    [SerializeField]
    private string districtId;

    [SerializeField]
    private DistrictMiniInfoPanel miniInfoPanel;

    public string DistrictId
    {
        get
        {
            return districtId;
        }
    }

    public DistrictMiniInfoPanel MiniInfoPanel
    {
        get
        {
            return miniInfoPanel;
        }
    }
}

/// <summary>
///   View of the mini info panels of all districts.
///   It makes sure all of them are turned on/off according to the game flow and
///   the events occurring in-game.
/// </summary>
public class DistrictMiniInfoManagerView : DistrictMiniInfoManagerViewViewBase
{
    [SerializeField]
    private DistrictMiniInfoEntry[] entries;

    /// <summary>
    /// Keyed by district id. With duplicate ids the later entry wins here, but the loops over
    /// entries still reach every panel.
    /// </summary>
    private Dictionary<string, DistrictMiniInfoPanel> entryMap;

    public override void Awake()
    {
        base.Awake();

        // At least one entry must be configured in the editor.
        Assertion.Assert(entries.Length > 0);

        this.entryMap = new Dictionary<string, DistrictMiniInfoPanel>();

        for (int i = 0; i < entries.Length; i++)
        {
            DistrictMiniInfoEntry entry = entries[i];
            // Entries are read in array order.
            this.entryMap[entry.DistrictId] = entry.MiniInfoPanel;
        }

        // Panel initialisation is deferred by a frame, but the listeners below are registered
        // right away. Signals arriving in that first frame reach panels that have not had Init
        // called yet.
        StartCoroutine(this.InitMiniInfoPanels());

        GameSignals.RALLY_EXECUTED.AddListener(this.UpdateMiniInfoPanels);
        GameSignals.CAMPAIGN_EXECUTED.AddListener(this.UpdateMiniInfoPanels);
        GameSignals.BRIBE_EXECUTED.AddListener(this.UpdateMiniInfoPanels);
        GameSignals.PEOPLE_POWER_EXECUTED.AddListener(this.UpdateMiniInfoPanels);
        GameSignals.REPUTATION_DECAY_APPLIED.AddListener(this.UpdateMiniInfoPanels);
        GameSignals.REPUTATION_CHANGED.AddListener(this.UpdateMiniInfoPanels);
        GameSignals.OPEN_ALL_MINI_INFO_PANEL.AddListener(this.OpenAll);
        GameSignals.CLOSE_ALL_MINI_INFO_PANEL.AddListener(this.CloseAll);
    }

    /// <summary>
    /// Each listener added in Awake is removed here. Otherwise the shared signals would keep
    /// calling into this destroyed view.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();

        GameSignals.RALLY_EXECUTED.RemoveListener(this.UpdateMiniInfoPanels);
        GameSignals.CAMPAIGN_EXECUTED.RemoveListener(this.UpdateMiniInfoPanels);
        GameSignals.BRIBE_EXECUTED.RemoveListener(this.UpdateMiniInfoPanels);
        GameSignals.PEOPLE_POWER_EXECUTED.RemoveListener(this.UpdateMiniInfoPanels);
        GameSignals.REPUTATION_DECAY_APPLIED.RemoveListener(this.UpdateMiniInfoPanels);
        GameSignals.REPUTATION_CHANGED.RemoveListener(this.UpdateMiniInfoPanels);
        GameSignals.OPEN_ALL_MINI_INFO_PANEL.RemoveListener(this.OpenAll);
        GameSignals.CLOSE_ALL_MINI_INFO_PANEL.RemoveListener(this.CloseAll);
    }

    private IEnumerator InitMiniInfoPanels()
    {
        // HACK: We need to give a bit of time so everything else in the scene is initialized.
        yield return null;

        // Resumes one frame after Awake.
        for (int i = 0; i < entries.Length; i++)
        {
            DistrictMiniInfoEntry entry = entries[i];
            entry.MiniInfoPanel.Init(entry.DistrictId);
        }
    }

    /// <summary>
    ///   Opens the mini-info panel of the selected district.
    /// </summary>
    /// <contract>
    ///   requires DistrictSelectionManager.SelectedDistrict != null;
    /// </contract>
    public override void SelectDistrictExecuted()
    {
        base.SelectDistrictExecuted();

        // The contract requires a selected district; with none selected, this dereference throws.
        string identifier = DistrictSelectionManager.SelectedDistrict.Identifier;

        // A selected district with no configured entry opens nothing.
        if (this.entryMap.ContainsKey(identifier))
        {
            this.entryMap[identifier].Open();
        }
    }

    /// <summary>
    ///   Updates all mini-info panels.
    /// </summary>
    /// <param name="parameters">Not used.</param>
    private void UpdateMiniInfoPanels(ISignalParameters parameters)
    {
        for (int i = 0; i < entries.Length; i++)
        {
            DistrictMiniInfoEntry entry = entries[i];
            entry.MiniInfoPanel.UpdateView();
        }
    }

    /// <summary>
    ///   Opens all mini-info panels.
    /// </summary>
    /// <param name="parameters">Not used.</param>
    private void OpenAll(ISignalParameters parameters)
    {
        for (int i = 0; i < entries.Length; i++)
        {
            DistrictMiniInfoEntry entry = entries[i];
            entry.MiniInfoPanel.Open();
        }
    }

    /// <summary>
    ///   Closes all mini-info panels.
    /// </summary>
    /// <param name="parameters">Not used.</param>
    private void CloseAll(ISignalParameters parameters)
    {
        for (int i = 0; i < entries.Length; i++)
        {
            DistrictMiniInfoEntry entry = entries[i];
            entry.MiniInfoPanel.Close();
        }
    }
}
