using UnityEngine;
using Common.UI;
using Common.Utils;
using Game;
using Common.Localization;
using UI;
using Common.Query;
using Common.Data;
using Common.Math;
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
