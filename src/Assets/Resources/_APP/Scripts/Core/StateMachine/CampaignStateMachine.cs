/// <summary>
/// Adds nothing to its base; the constructor only passes its arguments on.
/// </summary>
public class CampaignStateMachine : CampaignStateMachineBase
{
    public CampaignStateMachine(ViewModel vm, string propertyName) : base(vm, propertyName)
    {
    }
}
