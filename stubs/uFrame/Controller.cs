// Stand-in for uFrame (MVVM framework): Controller, the base of every generated controller. It makes its view models
// (CreateEmpty from the generated code, then Initialize) and holds the container it was registered in.
using System;

public abstract class Controller {
	IGameContainer container;

	// The container (set by the scene manager or when registered); GameManager.Container if none was set.
	public IGameContainer Container {
		get { return container ?? GameManager.Container; }
		set { container = value; }
	}

	// A new view model of this controller with its commands wired, not yet initialized.
	public abstract ViewModel CreateEmpty();

	// A new view model, initialized by this controller.
	public virtual ViewModel Create() {
		ViewModel viewModel = CreateEmpty();
		Initialize(viewModel);
		return viewModel;
	}

	// A new view model with that Identifier, initialized by this controller.
	public virtual ViewModel Create(string identifier) {
		ViewModel viewModel = CreateEmpty();
		viewModel.Identifier = identifier;
		Initialize(viewModel);
		return viewModel;
	}

	// Generated code forwards to Initialize<Name>(view model).
	public virtual void Initialize(ViewModel viewModel) { }

	public void ExecuteCommand(ICommand command) {
		command.Execute(null);
	}
}
