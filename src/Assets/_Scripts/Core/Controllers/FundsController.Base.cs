/*
 * Creates FundsViewModel objects and routes Initialize to InitializeFunds; Use, Refill and
 * RefillBasedFromReputation have empty bodies, so they change nothing unless overridden, and
 * DistrictController is injected for those overrides.
 */
using UnityEngine;

public abstract class FundsControllerBase : Controller
{
	public abstract void InitializeFunds(FundsViewModel funds);

	[Inject]
	public DistrictController DistrictController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new FundsViewModel(this, true);
	}

	public virtual FundsViewModel CreateFunds()
	{
		return (FundsViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		// The view model is cast before the subclass hook sees it.
		InitializeFunds((FundsViewModel)viewModel);
	}

	public virtual void Use(FundsViewModel funds, int arg)
	{
	}

	public virtual void Refill(FundsViewModel funds)
	{
	}

	public virtual void RefillBasedFromReputation(FundsViewModel funds)
	{
	}
}
