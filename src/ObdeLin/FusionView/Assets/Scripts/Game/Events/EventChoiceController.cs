/*
 * Supplies an empty override of the base initialization hook, so initializing with an event-choice
 * view model does nothing here.
 */
using Common;
using UnityEngine;

public class EventChoiceController : EventChoiceControllerBase
{
    public override void InitializeEventChoice(EventChoiceViewModel eventChoice)
    {
    } 
}
