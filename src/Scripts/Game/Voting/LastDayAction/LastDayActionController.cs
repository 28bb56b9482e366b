/// <summary>
/// Controller for last-day action models; initialization adds nothing to the base.
/// </summary>
public class LastDayActionController : LastDayActionControllerBase
{
    public override void InitializeLastDayAction(LastDayActionViewModel lastDayAction)
    {
    }
}
