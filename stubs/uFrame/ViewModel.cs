// Stand-in for uFrame (MVVM framework): ViewModel, the base of every generated view model, and the descriptions of its
// properties and commands (FillProperties/FillCommands).
using System;
using System.Collections.Generic;

public abstract class ViewModel {
	string identifier;
	readonly List<IDisposable> disposables = new List<IDisposable>();

	// A bare view model (used when loading): properties made, no commands.
	protected ViewModel() {
		Bind();
	}

	// Properties made, then the controller's commands wired. Controller.Create / a view's RequestViewModel then run
	// the controller's Initialize on it.
	protected ViewModel(Controller controller, bool initialize = true) {
		Bind();
		if (controller != null && initialize) WireCommands(controller);
	}

	// A unique id; a new GUID string unless set.
	public string Identifier {
		get {
			if (string.IsNullOrEmpty(identifier)) identifier = Guid.NewGuid().ToString();
			return identifier;
		}
		set { identifier = value; }
	}

	// Generated code makes the observable properties here (called by the constructors).
	public virtual void Bind() { }

	// Disposes what was attached with DisposeWith (computed properties...).
	public virtual void Unbind() {
		foreach (IDisposable d in disposables.ToArray()) d.Dispose();
		disposables.Clear();
	}

	internal void AddDisposable(IDisposable disposable) { disposables.Add(disposable); }

	protected virtual void WireCommands(Controller controller) { }

	public virtual void Write(ISerializerStream stream) {
		stream.SerializeString("Identifier", Identifier);
	}

	public virtual void Read(ISerializerStream stream) {
		string id = stream.DeserializeString("Identifier");
		if (!string.IsNullOrEmpty(id)) Identifier = id;
	}

	protected virtual void FillProperties(List<ViewModelPropertyInfo> list) { }
	protected virtual void FillCommands(List<ViewModelCommandInfo> list) { }
}

public class ViewModelPropertyInfo {
	public ViewModelPropertyInfo(IObservableProperty property, bool isElementProperty, bool isCollectionProperty, bool isEnum, bool isComputed) {
		Property = property;
		IsElementProperty = isElementProperty;
		IsCollectionProperty = isCollectionProperty;
		IsEnum = isEnum;
		IsComputed = isComputed;
	}
	public IObservableProperty Property { get; private set; }
	public bool IsElementProperty { get; private set; }
	public bool IsCollectionProperty { get; private set; }
	public bool IsEnum { get; private set; }
	public bool IsComputed { get; private set; }
}

public class ViewModelCommandInfo {
	public ViewModelCommandInfo(string name, ICommand command) {
		Name = name;
		Command = command;
	}
	public string Name { get; private set; }
	public ICommand Command { get; private set; }
	public Type ParameterType { get; set; }
}
