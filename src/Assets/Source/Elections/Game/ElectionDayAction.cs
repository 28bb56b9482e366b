namespace Game
{
    /// <summary>
    /// An action done during the campaign whose effect the district keeps until election day
    /// (see PowerInterruptionAction, DistractVotersAction).
    /// </summary>
    public abstract class ElectionDayAction
    {
    }
}
