/*
 * Supplies an empty override of the base initialization hook, so initializing with a
 * candidate-processed view model does nothing here.
 */
using Common;
using UnityEngine;

public class CandidateProcessedEventController : CandidateProcessedEventControllerBase
{
    public override void InitializeCandidateProcessedEvent(CandidateProcessedEventViewModel candidateProcessedEvent)
    {
    }
}
