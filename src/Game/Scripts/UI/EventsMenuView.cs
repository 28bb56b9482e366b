/*
 * Lists every enabled event from the events system's data center in a grid, lets the player filter
 * the rows by text and opens the chosen event. It acts as its own GridFilter, so the grid calls
 * Passed on each row when ApplyFilter runs. The menu opens when game setup finishes and closes
 * once an event has been opened through the LOAD_EVENT signal.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Signal;
using UnityEngine;
using UnityEngine.UI;

public class EventsMenuView : EventsMenuViewViewBase, GridFilter
{
    [SerializeField]
    private GridContainer gridContainer;

    [SerializeField]
    private InputField filterField;

    private List<Game.EventRowEntry> allEntries = new List<Game.EventRowEntry>();

    public override void Awake()
    {
        base.Awake();

        Assertion.AssertNotNull(gridContainer);
        Assertion.AssertNotNull(filterField);

        Game.GameSignals.GAME_SETUP_FINISHED.AddListener(Open);
        Game.GameSignals.LOAD_EVENT.AddListener(LoadEvent);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        Game.GameSignals.GAME_SETUP_FINISHED.RemoveListener(Open);
        Game.GameSignals.LOAD_EVENT.RemoveListener(LoadEvent);
    }

    public override void InitializeExecuted()
    {
        Assertion.AssertNotNull(EventsSystem.DataCenter);
        int count = EventsSystem.DataCenter.Entries.Count;
        for (int i = 0; i < count; i++)
        {
            Game.EventData candidate = EventsSystem.DataCenter.Entries[i];
            if (!candidate.Enabled)
            {
                continue;
            }

            // Rows are keyed by EventId; disabled events get no row.
            GridRow row = gridContainer.AddRow(candidate.EventId);
            Game.EventRowEntry candidateEntry = row.GetComponent<Game.EventRowEntry>();
            candidateEntry.Init(candidate);
            allEntries.Add(candidateEntry);
        }

        ApplyFilter();

        gridContainer.Sort(EventIdComparison);
    }

    /// <summary>
    /// Orders rows by EventId with the culture-sensitive string.Compare, so "E10" sorts before
    /// "E2".
    /// </summary>
    private static int EventIdComparison(GridRow a, GridRow b)
    {
        Game.EventRowEntry aEntry = a.GetComponent<Game.EventRowEntry>();
        Game.EventRowEntry bEntry = b.GetComponent<Game.EventRowEntry>();
        return string.Compare(aEntry.EventId, bEntry.EventId);
    }

    private void Open(ISignalParameters parameters)
    {
        Game.GameSignals.OPEN_EVENTS_MENU.Dispatch();
    }

    private void LoadEvent(ISignalParameters parameters)
    {
        // The as cast yields null when the parameter is not a string.
        string eventId = parameters.GetParameter("EventId") as string;
        ExecuteOpenEvent(eventId);
    }

    public override void OpenEventExecuted()
    {
        Game.GameSignals.CLOSE_EVENTS_MENU.Dispatch();
    }

    public bool Passed(GridRow row)
    {
        // The filter is trimmed and lowercased, and an empty filter passes every row. Otherwise a
        // row passes when the filter appears in its id, header or text; for example, "war" matches
        // a header "Trade War".
        string filter = filterField.text.Trim().ToLower();
        if (string.IsNullOrEmpty(filter))
        {
            return true;
        }

        Game.EventRowEntry entity = row.GetComponent<Game.EventRowEntry>();
        return entity.EventId.ToLower().Contains(filter) || entity.Header.ToLower().Contains(filter) || entity.Text.ToLower().Contains(filter);
    }

    public void ApplyFilter()
    {
        gridContainer.ApplyFilter(this);
        gridContainer.Sort(EventIdComparison);
    }
}
