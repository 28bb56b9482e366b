// Stand-in for uFrame (MVVM framework): GameManager, the static access point to the game's container, and
// SceneManager, the MonoBehaviour that sets a scene up (registers its controllers) before the views ask for view models.
//
// Start order: a SceneManager's Awake runs Setup() (the generated code registers the
// controllers and calls Container.InjectAll()) and Initialize(). Views make and bind their view models in Start, so
// every scene manager woken before the first frame is set up before any view asks for a view model.
using System;
using UnityEngine;

public static class GameManager {
	static IGameContainer container;

	// The game's container; a new GameContainer is made on first use.
	public static IGameContainer Container {
		get {
			if (container == null) container = new GameContainer();
			return container;
		}
		set { container = value; }
	}
}

public class SceneManager : MonoBehaviour {
	public IGameContainer Container {
		get { return GameManager.Container; }
	}

	public virtual void Awake() {
		Setup();
		Initialize();
	}

	// Registers the scene manager itself; generated code adds its controllers.
	public virtual void Setup() {
		Container.RegisterInstance<SceneManager>(this);
		Container.RegisterInstance(GetType(), this);
	}

	// Runs after Setup; scenes override it to prepare their data.
	public virtual void Initialize() { }
}
