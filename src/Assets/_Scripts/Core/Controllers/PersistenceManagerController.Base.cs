/*
 * Manages persistence of the game state: it creates PersistenceManagerViewModel objects and
 * forwards Initialize to InitializePersistenceManager. Save and Load each take a string and, like
 * the three ProcessLoad variants, have empty bodies, so calling any of them on this base does
 * nothing. ModelCenterController and EventsSystemController are injected for overrides.
 */
using UnityEngine;

public abstract class PersistenceManagerControllerBase : Controller
{
	public abstract void InitializePersistenceManager(PersistenceManagerViewModel persistenceManager);

	[Inject]
	public ModelCenterController ModelCenterController { get; set; }

	[Inject]
	public EventsSystemController EventsSystemController { get; set; }

	public override ViewModel CreateEmpty()
	{
		return new PersistenceManagerViewModel(this, true);
	}

	public virtual PersistenceManagerViewModel CreatePersistenceManager()
	{
		return (PersistenceManagerViewModel)Create();
	}

	public override void Initialize(ViewModel viewModel)
	{
		InitializePersistenceManager((PersistenceManagerViewModel)viewModel);
	}

	/// <summary>
	/// The string argument goes unused in this base body.
	/// </summary>
	public virtual void Save(PersistenceManagerViewModel persistenceManager, string arg)
	{
	}

	public virtual void Load(PersistenceManagerViewModel persistenceManager, string arg)
	{
	}

	public virtual void ProcessLoad(PersistenceManagerViewModel persistenceManager)
	{
	}

	/// <summary>
	/// Its position relative to the other ProcessLoad hooks is set by whatever calls it, not by
	/// this class.
	/// </summary>
	public virtual void ProcessLoadAfterMapLoaded(PersistenceManagerViewModel persistenceManager)
	{
	}

	public virtual void ProcessLoadCandidates(PersistenceManagerViewModel persistenceManager)
	{
	}
}
