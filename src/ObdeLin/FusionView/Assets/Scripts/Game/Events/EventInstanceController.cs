using Common;
using UnityEngine;
using SimpleMVVM;

public class EventInstanceController : EventInstanceControllerBase
{
    public override void InitializeEventInstance(EventInstanceViewModel eventInstance)
    {
    }
}
