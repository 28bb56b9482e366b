// Stand-in for uFrame (MVVM framework): ViewBase, the MonoBehaviour base of every view. A view gets its view model
// (CreateModel -> RequestViewModel) and binds it (Bind) in Start; bindings are undone by Unbind and on destroy.
//
// Order for a view in the scene: Awake (nothing to bind yet), Start: ViewModelObject is made if not set (CreateModel),
// then Bind(). Reading ViewModelObject after Awake makes the view model early if needed (another view's
// InitializeViewModel reading _Other.ViewModelObject). Setting ViewModelObject on a started view rebinds it.
// InstantiateView makes a child view from a prefab, gives it the view model and binds it at once.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class ViewBase : MonoBehaviour {
	// Identifier given to the view model this view makes (empty: a new GUID).
	public string _id;
	// When set, the view model is shared: looked up in the container under this name, and registered there when made.
	public string _resolveName;
	// Share the view model by type (under _resolveName if set, else unnamed).
	public bool _ForceResolveViewModel;

	ViewModel viewModel;
	bool awoken, started, isBound, creating;
	readonly List<IDisposable> bindings = new List<IDisposable>();
	readonly List<ViewBase> childViews = new List<ViewBase>();

	// The type of view model the view binds to.
	public abstract Type ViewModelType { get; }

	// Makes the view's view model; generated code calls RequestViewModel with its controller.
	public abstract ViewModel CreateModel();

	public virtual ViewModel ViewModelObject {
		get {
			if (viewModel == null && (awoken || started) && !creating && !destroyed) {
				creating = true;
				try {
					viewModel = CreateModel();
				} finally {
					creating = false;
				}
			}
			return viewModel;
		}
		set {
			if (ReferenceEquals(viewModel, value)) return;
			if (isBound) Unbind();
			viewModel = value;
			if (started && value != null) BindViewModel();
		}
	}

	// The view's id: _id if set, else its view model's Identifier.
	public string Identifier {
		get {
			if (!string.IsNullOrEmpty(_id)) return _id;
			return viewModel == null ? null : viewModel.Identifier;
		}
		set { _id = value; }
	}

	// A shared view model from the container if the view asks for one and it exists; else a new one from the
	// controller: identifier from _id, InitializeViewModel (the view's fields), then the controller's Initialize.
	public ViewModel RequestViewModel(Controller controller) {
		IGameContainer container = GameManager.Container;
		bool shared = _ForceResolveViewModel || !string.IsNullOrEmpty(_resolveName);
		string name = string.IsNullOrEmpty(_resolveName) ? null : _resolveName;
		if (shared) {
			ViewModel existing = container.Resolve(ViewModelType, name, true) as ViewModel;
			if (existing != null) return existing;
		}
		ViewModel made = controller.CreateEmpty();
		if (!string.IsNullOrEmpty(_id)) made.Identifier = _id;
		if (shared) container.RegisterInstance(ViewModelType, made, name);
		InitializeViewModel(made);
		controller.Initialize(made);
		return made;
	}

	// Copies the view's view-model fields into a new view model.
	protected virtual void InitializeViewModel(ViewModel viewModel) { }

	// Generated code binds the view-model properties, commands and collections here (ViewBindings).
	public virtual void Bind() { }

	// Undoes every binding made by Bind.
	public virtual void Unbind() {
		foreach (IDisposable binding in bindings.ToArray()) binding.Dispose();
		bindings.Clear();
		isBound = false;
	}

	internal void AddBinding(IDisposable binding) { bindings.Add(binding); }

	void BindViewModel() {
		isBound = true;
		Bind();
	}

	public virtual void Awake() {
		awoken = true;
	}

	public virtual void Start() {
		started = true;
		if (!isBound && ViewModelObject != null) BindViewModel();
	}

	public virtual void Update() { }

	public virtual void OnDestroy() {
		if (isBound) Unbind();
	}

	public void ExecuteCommand(ICommand command) {
		command.Execute(null);
	}

	public void ExecuteCommand<TArgument>(ICommand command, TArgument argument) {
		command.Execute(argument);
	}

	// The views made by this view's InstantiateView that still exist.
	public List<ViewBase> ChildViews {
		get {
			childViews.RemoveAll(v => v == null);
			return childViews;
		}
	}

	// A view made from the prefab (Resources) under this view, bound to the view model.
	public ViewBase InstantiateView(string prefabName, ViewModel model) {
		return InstantiateView(prefabName, model, null);
	}

	// As above; identifier (when not null) becomes the new view's Identifier.
	public ViewBase InstantiateView(string prefabName, ViewModel model, string identifier) {
		GameObject prefab = Resources.Load<GameObject>(prefabName);
		if (prefab == null) throw new ArgumentException("InstantiateView: no prefab named " + prefabName);
		GameObject made = (GameObject)Instantiate(prefab, transform);
		ViewBase view = made.GetComponent<ViewBase>();
		if (view == null) throw new ArgumentException("InstantiateView: prefab " + prefabName + " has no view");
		if (identifier != null) view._id = identifier;
		childViews.Add(view);
		view.BindInstantiated(model);
		return view;
	}

	// As InstantiateView; with no such prefab, a new game object with a T view is made instead.
	public T InstantiateView<T>(string prefabName, ViewModel model) where T : ViewBase {
		GameObject prefab = Resources.Load<GameObject>(prefabName);
		T view;
		if (prefab != null) {
			view = ((GameObject)Instantiate(prefab, transform)).GetComponent<T>();
		} else {
			GameObject made = new GameObject(prefabName);
			made.transform.SetParent(transform, false);
			view = made.AddComponent<T>();
		}
		childViews.Add(view);
		view.BindInstantiated(model);
		return view;
	}

	void BindInstantiated(ViewModel model) {
		started = true;
		ViewModelObject = model;
		if (!isBound && viewModel != null) BindViewModel();
	}
}

// The binding helpers the generated views call (as ViewBindings.X(this, ...) or this.X(...)). Each binding is undone
// when the view unbinds.
public static class ViewBindings {
	// Calls changed on every change of the property, and at once with the current value when invokeNow.
	public static IDisposable BindProperty<T>(this ViewBase view, P<T> property, Action<T> changed, bool invokeNow = true) {
		IDisposable binding = property.Subscribe(changed);
		view.AddBinding(binding);
		if (invokeNow) changed(property.Value);
		return binding;
	}

	// Calls executed after each execution of the command.
	public static IDisposable BindCommandExecuted(this ViewBase view, ICommand command, Action executed) {
		IDisposable binding = command.Subscribe(executed);
		view.AddBinding(binding);
		return binding;
	}

	// Calls added for each item already there and each item added later, removed for each item removed.
	public static IDisposable BindCollection<T>(this ViewBase view, ModelCollection<T> collection, Action<T> added, Action<T> removed) {
		System.Collections.ObjectModel.NotifyCollectionChangedEventHandler handler = args => {
			if (args.OldItems != null && removed != null) {
				foreach (T item in args.OldItems) removed(item);
			}
			if (args.NewItems != null && added != null) {
				foreach (T item in args.NewItems) added(item);
			}
		};
		collection.CollectionChanged += handler;
		IDisposable binding = new Disposer(() => collection.CollectionChanged -= handler);
		view.AddBinding(binding);
		if (added != null) {
			foreach (T item in new List<T>(collection)) added(item);
		}
		return binding;
	}
}
