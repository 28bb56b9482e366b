/*
 * Supplies an empty override of the base initialization hook, so initializing with an
 * event-instance view model does nothing here.
 */
using Common;
using UnityEngine;

public class EventInstanceController : EventInstanceControllerBase
{
    public override void InitializeEventInstance(EventInstanceViewModel eventInstance)
    {
    }
}
