/*
 * Drives the districts manager view model: it creates DistrictsManagerViewModel objects, forwards
 * Initialize to InitializeDistrictsManager, and declares district commands that each take the view
 * model first. Each command body is empty, so a call does nothing until a subclass overrides it,
 * using the injected ModelCenterController and DistrictController.
 */
using UnityEngine;

public abstract class DistrictsManagerControllerBase : Controller
{
	public abstract void InitializeDistrictsManager(DistrictsManagerViewModel districtsManager);

	[Inject]
	public ModelCenterController ModelCenterController { get; set; }

	[Inject]
	public DistrictController DistrictController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new DistrictsManagerViewModel(this, true);
	}

	public virtual DistrictsManagerViewModel CreateDistrictsManager()
	{
		return (DistrictsManagerViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		InitializeDistrictsManager((DistrictsManagerViewModel)viewModel);
	}

	public virtual void AddDistrict(DistrictsManagerViewModel districtsManager, DistrictDataLocator arg)
	{
	}

	public virtual void PrepareCurrentMapDistricts(DistrictsManagerViewModel districtsManager)
	{
	}

	/// <summary>
	/// This base never reads the string argument; only an override decides what it names.
	/// </summary>
	public virtual void DistributePopulation(DistrictsManagerViewModel districtsManager, string arg)
	{
	}

	public virtual void Reset(DistrictsManagerViewModel districtsManager)
	{
	}

	/// <summary>
	/// Takes a string just like DistributePopulation, and it too is ignored by this empty base
	/// body.
	/// </summary>
	public virtual void DistributeRelationship(DistrictsManagerViewModel districtsManager, string arg)
	{
	}

	public virtual void TriggerViewSignals(DistrictsManagerViewModel districtsManager)
	{
	}
}
