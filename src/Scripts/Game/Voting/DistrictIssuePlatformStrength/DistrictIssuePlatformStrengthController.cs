/// <summary>
/// Controller for district issue platform strength models; initialization adds nothing to the base.
/// </summary>
public class DistrictIssuePlatformStrengthController : DistrictIssuePlatformStrengthControllerBase
{
    public override void InitializeDistrictIssuePlatformStrength(DistrictIssuePlatformStrengthViewModel districtIssuePlatformStrength)
    {
    }
}
