/*
 * Randomizes the game setup: it creates RandomizeSetupViewModel objects, forwards Initialize to
 * InitializeRandomizeSetup, and declares a Process command plus one bool setter for each setup
 * area. Every body here is empty, so neither the setters nor Process has any effect until a
 * subclass overrides them, with ModelCenterController injected for that work.
 */
using UnityEngine;

public abstract class RandomizeSetupControllerBase : Controller
{
	public abstract void InitializeRandomizeSetup(RandomizeSetupViewModel randomizeSetup);

	[Inject]
	public ModelCenterController ModelCenterController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new RandomizeSetupViewModel(this, true);
	}

	public virtual RandomizeSetupViewModel CreateRandomizeSetup()
	{
		return (RandomizeSetupViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		InitializeRandomizeSetup((RandomizeSetupViewModel)viewModel);
	}

	/// <summary>
	/// Process takes no argument besides the view model; any values read come from what the
	/// overriding setters stored.
	/// </summary>
	public virtual void Process(RandomizeSetupViewModel randomizeSetup)
	{
	}

	/// <summary>
	/// The bool argument is ignored in this base body, as it is in each Set method below.
	/// </summary>
	public virtual void SetCandidateAndTraits(RandomizeSetupViewModel randomizeSetup, bool arg)
	{
	}

	public virtual void SetPlatform(RandomizeSetupViewModel randomizeSetup, bool arg)
	{
	}

	public virtual void SetMap(RandomizeSetupViewModel randomizeSetup, bool arg)
	{
	}

	public virtual void SetHomeDistrict(RandomizeSetupViewModel randomizeSetup, bool arg)
	{
	}

	public virtual void SetDistrictConcerns(RandomizeSetupViewModel randomizeSetup, bool arg)
	{
	}

	public virtual void SetDistrictPopulation(RandomizeSetupViewModel randomizeSetup, bool arg)
	{
	}

	public virtual void SetDistrictPatrons(RandomizeSetupViewModel randomizeSetup, bool arg)
	{
	}

	public virtual void SetStaff(RandomizeSetupViewModel randomizeSetup, bool arg)
	{
	}
}
