using Common;
using UnityEngine;
using SimpleMVVM;

public class CandidateProcessedEventController : CandidateProcessedEventControllerBase
{
    public override void InitializeCandidateProcessedEvent(CandidateProcessedEventViewModel candidateProcessedEvent)
    {
    }
}
