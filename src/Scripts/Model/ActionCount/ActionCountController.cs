/// <summary>
/// Controller for action count models; initialization adds nothing to the base.
/// </summary>
public class ActionCountController : ActionCountControllerBase
{
    public override void InitializeActionCount(ActionCountViewModel actionCount)
    {
    }
}
