/*
 * Abstract controller for PlatformStrengthsViewModel. CreateEmpty builds the view model,
 * CreatePlatformStrengths casts the inherited Create result, and Initialize forwards to the
 * abstract InitializePlatformStrengths. It injects DistrictIssuePlatformStrengthController, whose
 * base injects this controller in turn.
 */
using UnityEngine;

public abstract class PlatformStrengthsControllerBase : Controller
{
    [Inject]
    public DistrictIssuePlatformStrengthController DistrictIssuePlatformStrengthController { get; set; }

    public override ViewModel CreateEmpty()
    {
        ViewModel result = new PlatformStrengthsViewModel(this);
        return result;
    }

    public virtual PlatformStrengthsViewModel CreatePlatformStrengths()
    {
        return (PlatformStrengthsViewModel)Create();
    }

    public override void Initialize(ViewModel viewModel)
    {
        InitializePlatformStrengths((PlatformStrengthsViewModel)viewModel);
    }

    public abstract void InitializePlatformStrengths(PlatformStrengthsViewModel platformStrengths);
}
