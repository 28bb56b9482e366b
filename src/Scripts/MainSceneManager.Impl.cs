using Game;

public class MainSceneManager : MainSceneManagerBase
{
	// The scene's objects that controllers ask the container for (Container.Resolve<IX>()).
	public override void Setup()
	{
		Container.RegisterInstance<IRandomNumberGenerator>(FindObjectOfType<RandomNumberGenerator>());
		Container.RegisterInstance<ICandidateDataSource>(FindObjectOfType<CandidatesInitializer>());
		Container.RegisterInstance<EventDataCenter>(FindObjectOfType<EventDataCenter>());
		base.Setup();
	}
}
