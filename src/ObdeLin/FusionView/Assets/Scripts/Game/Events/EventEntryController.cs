using Common;
using UnityEngine;
using SimpleMVVM;

public class EventEntryController : EventEntryControllerBase
{
    public override void InitializeEventEntry(EventEntryViewModel eventEntry)
    {
    }
}
