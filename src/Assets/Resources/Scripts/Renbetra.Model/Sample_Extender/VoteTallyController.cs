/*
 * Empty controller for vote tallies; the weekend report creates its tally copies through it.
 */
using UnityEngine;
using Common.Utils;
using Game;
using Common.Query;
using Common.Signal;
using Common;

public class VoteTallyController : VoteTallyControllerBase
{
    public VoteTallyController()
    {
    }

    public override void InitializeVoteTally(VoteTallyViewModel voteTally)
    {
    }
}
