using Common;
using UnityEngine;
using SimpleMVVM;

public class EventCandidateInfoController : EventCandidateInfoControllerBase
{
    public override void InitializeEventCandidateInfo(EventCandidateInfoViewModel eventCandidateInfo)
    {
    }
}
