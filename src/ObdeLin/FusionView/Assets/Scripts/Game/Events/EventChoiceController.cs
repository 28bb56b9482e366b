using Common;
using UnityEngine;
using SimpleMVVM;

public class EventChoiceController : EventChoiceControllerBase
{
    public override void InitializeEventChoice(EventChoiceViewModel eventChoice)
    {
    } 
}
