/*
 * Supplies an empty override of the base initialization hook, so initializing with an event-entry
 * view model does nothing here.
 */
using Common;
using UnityEngine;

public class EventEntryController : EventEntryControllerBase
{
    public override void InitializeEventEntry(EventEntryViewModel eventEntry)
    {
    }
}
