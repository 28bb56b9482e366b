/*
 * Supplies an empty override of the base initialization hook, so initializing with a
 * candidate-info view model does nothing here.
 */
using Common;
using UnityEngine;

public class EventCandidateInfoController : EventCandidateInfoControllerBase
{
    public override void InitializeEventCandidateInfo(EventCandidateInfoViewModel eventCandidateInfo)
    {
    }
}
