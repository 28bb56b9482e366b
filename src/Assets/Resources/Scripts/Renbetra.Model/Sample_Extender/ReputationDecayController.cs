/*
 * Empty controller for reputation decay entries; the manager creates its entry instances through
 * it.
 */
using UnityEngine;

public class ReputationDecayController : ReputationDecayControllerBase
{
    public ReputationDecayController()
    {
    }

    public override void InitializeReputationDecay(ReputationDecayViewModel reputationDecay)
    {
    }
}
