/*
 * Closes the command points panel after points are used and announces the change for the acting
 * staff's candidate.
 */
using Common.Signal;
using Game;

public class UseCommandPointsView : UseCommandPointsViewViewBase
{
    public override void DoUseCommandPointsExecuted()
    {
        GameSignals.CLOSE_USE_COMMAND_POINTS_PANEL.Dispatch();
        Signal signal = GameSignals.COMMAND_POINTS_CHANGED;
        signal.AddParameter("CandidateViewModel", UseCommandPoints.Staff.ParentCandidate);
        signal.Dispatch();
    }
}
