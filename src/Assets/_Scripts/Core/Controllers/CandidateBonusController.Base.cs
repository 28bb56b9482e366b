/*
 * Builds CandidateBonusViewModel objects and passes each one to the abstract
 * InitializeCandidateBonus that a subclass supplies; the five injected controllers are never used
 * here and are left for the subclass's code.
 */
using UnityEngine;

public abstract class CandidateBonusControllerBase : Controller
{
	public abstract void InitializeCandidateBonus(CandidateBonusViewModel candidateBonus);

	[Inject]
	public CandidateController CandidateController { get; set; }

	[Inject]
	public DistrictController DistrictController { get; set; }

	[Inject]
	public StaffController StaffController { get; set; }

	[Inject]
	public CandidatesManagerController CandidatesManagerController { get; set; }

	[Inject]
	public ParameterController ParameterController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new CandidateBonusViewModel(this, true);
	}

	public virtual CandidateBonusViewModel CreateCandidateBonus()
	{
		return (CandidateBonusViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// The cast throws InvalidCastException if Initialize receives a view model of any other
		// type.
		InitializeCandidateBonus((CandidateBonusViewModel)viewModel);
	}
}
