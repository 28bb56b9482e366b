// Stand-in for uFrame (MVVM framework): the dependency container (IGameContainer) that holds the controllers and the
// shared instances, resolves them by type and name, and fills [Inject] fields and properties.
using System;
using System.Collections.Generic;
using System.Reflection;

public interface IGameContainer {
	void RegisterController<T>(T controller) where T : Controller;
	void RegisterInstance<T>(T instance, string name = null);
	void RegisterInstance(Type type, object instance, string name = null);
	T Resolve<T>(string name = null, bool requireInstance = false, params object[] constructorArgs);
	object Resolve(Type type, string name = null, bool requireInstance = false, params object[] constructorArgs);
	void Inject(object obj);
	void InjectAll();
}

public class GameContainer : IGameContainer {
	// Instances by (type, name); the unnamed registration has the name "".
	readonly Dictionary<Type, Dictionary<string, object>> instances = new Dictionary<Type, Dictionary<string, object>>();
	readonly List<Controller> controllers = new List<Controller>();
	Dictionary<Type, Controller> controllerByViewModelType;

	public void RegisterController<T>(T controller) where T : Controller {
		if (!controllers.Contains(controller)) controllers.Add(controller);
		controllerByViewModelType = null;
		controller.Container = this;
		RegisterInstance(typeof(T), controller, null);
		if (controller.GetType() != typeof(T)) RegisterInstance(controller.GetType(), controller, null);
	}

	public void RegisterInstance<T>(T instance, string name = null) {
		RegisterInstance(typeof(T), instance, name);
	}

	public void RegisterInstance(Type type, object instance, string name = null) {
		Dictionary<string, object> byName;
		if (!instances.TryGetValue(type, out byName)) {
			byName = new Dictionary<string, object>();
			instances[type] = byName;
		}
		byName[name ?? ""] = instance;
	}

	public T Resolve<T>(string name = null, bool requireInstance = false, params object[] constructorArgs) {
		return (T)Resolve(typeof(T), name, requireInstance, constructorArgs);
	}

	// The instance registered for the type and name. If there is none: null when requireInstance; for a view-model
	// type, a new one made (and initialized) by its registered controller and registered under that name; for
	// another concrete class, a new instance (made with constructorArgs, injected, not kept).
	public object Resolve(Type type, string name = null, bool requireInstance = false, params object[] constructorArgs) {
		Dictionary<string, object> byName;
		object found;
		if (instances.TryGetValue(type, out byName) && byName.TryGetValue(name ?? "", out found)) return found;
		if (requireInstance || type.IsAbstract || type.IsInterface) return null;
		if (typeof(ViewModel).IsAssignableFrom(type)) {
			Controller maker = ControllerFor(type);
			ViewModel viewModel = maker != null ? maker.Create() : (ViewModel)Activator.CreateInstance(type);
			RegisterInstance(type, viewModel, name);
			return viewModel;
		}
		object created = Activator.CreateInstance(type, constructorArgs ?? new object[0]);
		Controller controller = created as Controller;
		if (controller != null) controller.Container = this;
		Inject(created);
		return created;
	}

	// The registered controller whose CreateEmpty makes that view-model type (each controller is asked once).
	internal Controller ControllerFor(Type viewModelType) {
		if (controllerByViewModelType == null) {
			controllerByViewModelType = new Dictionary<Type, Controller>();
			foreach (Controller c in controllers) {
				ViewModel sample = c.CreateEmpty();
				if (sample != null && !controllerByViewModelType.ContainsKey(sample.GetType())) controllerByViewModelType[sample.GetType()] = c;
			}
		}
		Controller found;
		return controllerByViewModelType.TryGetValue(viewModelType, out found) ? found : null;
	}

	// Fills the object's [Inject] fields and properties with registered instances (left alone when none).
	public void Inject(object obj) {
		if (obj == null) return;
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		for (Type t = obj.GetType(); t != null && t != typeof(object); t = t.BaseType) {
			foreach (MemberInfo member in t.GetMembers(flags | BindingFlags.DeclaredOnly)) {
				if (!Attribute.IsDefined(member, typeof(InjectAttribute), true)) continue;
				FieldInfo field = member as FieldInfo;
				PropertyInfo property = member as PropertyInfo;
				if (field != null) {
					object value = Resolve(field.FieldType, null, true);
					if (value != null) field.SetValue(obj, value);
				} else if (property != null && property.CanWrite) {
					object value = Resolve(property.PropertyType, null, true);
					if (value != null) property.SetValue(obj, value, null);
				}
			}
		}
	}

	// Injects every registered instance (controllers included).
	public void InjectAll() {
		var done = new HashSet<object>(ReferenceEqualityComparer.Instance);
		foreach (Dictionary<string, object> byName in new List<Dictionary<string, object>>(instances.Values)) {
			foreach (object instance in new List<object>(byName.Values)) {
				if (instance != null && done.Add(instance)) Inject(instance);
			}
		}
	}
}
