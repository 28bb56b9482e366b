/*
 * Overrides only the initialization hook, which is left empty.
 */
using UnityEngine;

public class ActionEntryController : ActionEntryControllerBase
{
    public override void InitializeActionEntry(ActionEntryViewModel actionEntry)
    {
    }
}
