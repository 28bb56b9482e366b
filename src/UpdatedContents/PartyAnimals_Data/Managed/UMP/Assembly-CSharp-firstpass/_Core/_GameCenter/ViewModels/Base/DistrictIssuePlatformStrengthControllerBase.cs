/*
 * Abstract controller for DistrictIssuePlatformStrengthViewModel. CreateEmpty builds the view
 * model, the typed create method casts the inherited Create result, and Initialize forwards to the
 * abstract initializer. It injects PlatformStrengthsController, whose base in turn injects this
 * controller's type.
 */
using UnityEngine;

public abstract class DistrictIssuePlatformStrengthControllerBase : Controller
{
    [Inject]
    public PlatformStrengthsController PlatformStrengthsController { get; set; }

    public override ViewModel CreateEmpty()
    {
        ViewModel result = new DistrictIssuePlatformStrengthViewModel(this);
        return result;
    }

    public virtual DistrictIssuePlatformStrengthViewModel CreateDistrictIssuePlatformStrength()
    {
        return (DistrictIssuePlatformStrengthViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        InitializeDistrictIssuePlatformStrength((DistrictIssuePlatformStrengthViewModel)viewModel);
    }

    public abstract void InitializeDistrictIssuePlatformStrength(DistrictIssuePlatformStrengthViewModel districtIssuePlatformStrength);
}
