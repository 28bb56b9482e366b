// Stand-in for uFrame (MVVM framework): observable view-model properties P<T>, computed properties and ModelCollection<T>.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

// What every view-model property offers without knowing its value type.
public interface IObservableProperty {
	// Calls changed (with the new value) after every change; disposing the result stops it.
	IDisposable SubscribeObject(Action<object> changed);
}

// An IDisposable that runs an action once.
public sealed class Disposer : IDisposable {
	Action dispose;
	public Disposer(Action dispose) { this.dispose = dispose; }
	public void Dispose() {
		Action a = dispose;
		dispose = null;
		if (a != null) a();
	}
}

public static class DisposableExtensions {
	// Disposes the subscription when the view model is unbound.
	public static IDisposable DisposeWith(this IDisposable disposable, ViewModel owner) {
		owner.AddDisposable(disposable);
		return disposable;
	}
}

// An observable property of a view model.
public class P<T> : IObservableProperty {
	T value;
	readonly List<Action<T>> listeners = new List<Action<T>>();

	public P(ViewModel owner, string propertyName) {
		Owner = owner;
		PropertyName = propertyName;
	}

	public ViewModel Owner { get; private set; }
	public string PropertyName { get; private set; }

	// The value before the last change (null until the first change).
	public object LastValue { get; private set; }

	public T Value {
		get { return value; }
		set {
			if (EqualityComparer<T>.Default.Equals(this.value, value)) return;
			LastValue = this.value;
			this.value = value;
			foreach (Action<T> listener in listeners.ToArray()) listener(value);
		}
	}

	public IDisposable Subscribe(Action<T> changed) {
		listeners.Add(changed);
		return new Disposer(() => listeners.Remove(changed));
	}

	public IDisposable SubscribeObject(Action<object> changed) {
		return Subscribe(v => changed(v));
	}

	// Makes this property follow compute(): it is computed now and again after any dependent changes.
	public IDisposable ToComputed(Func<T> compute, params IObservableProperty[] dependents) {
		var subscriptions = new List<IDisposable>();
		foreach (IObservableProperty dependent in dependents) {
			subscriptions.Add(dependent.SubscribeObject(_ => Value = compute()));
		}
		Value = compute();
		return new Disposer(() => { foreach (IDisposable s in subscriptions) s.Dispose(); });
	}
}

namespace System.Collections.ObjectModel {
	// What ModelCollection<T>.CollectionChanged calls (uFrame's delegate: the arguments only, no sender).
	public delegate void NotifyCollectionChangedEventHandler(NotifyCollectionChangedEventArgs args);
}

// An observable list of a view model. CollectionChanged carries the added items in NewItems and the removed items in
// OldItems; a removal is reported as a Replace with an empty NewItems, so handlers reading NewItems always get a list.
public class ModelCollection<T> : IList<T>, IObservableProperty {
	readonly List<T> items = new List<T>();
	readonly List<Action<object>> listeners = new List<Action<object>>();

	public ModelCollection(ViewModel owner, string propertyName) {
		Owner = owner;
		PropertyName = propertyName;
	}

	public event System.Collections.ObjectModel.NotifyCollectionChangedEventHandler CollectionChanged;

	public ViewModel Owner { get; private set; }
	public string PropertyName { get; private set; }
	public IDisposable SubscribeObject(Action<object> changed) {
		listeners.Add(changed);
		return new Disposer(() => listeners.Remove(changed));
	}

	public int Count { get { return items.Count; } }
	public bool IsReadOnly { get { return false; } }
	public T this[int index] {
		get { return items[index]; }
		set {
			T old = items[index];
			items[index] = value;
			Raise(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, new List<T> { value }, new List<T> { old }, index));
		}
	}

	public void Add(T item) {
		items.Add(item);
		Raise(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<T> { item }, items.Count - 1));
	}

	public void AddRange(IEnumerable<T> range) {
		var added = new List<T>(range);
		if (added.Count == 0) return;
		int start = items.Count;
		items.AddRange(added);
		Raise(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, added, start));
	}

	public void Insert(int index, T item) {
		items.Insert(index, item);
		Raise(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<T> { item }, index));
	}

	public bool Remove(T item) {
		int index = items.IndexOf(item);
		if (index < 0) return false;
		RemoveAt(index);
		return true;
	}

	public void RemoveAt(int index) {
		T old = items[index];
		items.RemoveAt(index);
		RaiseRemoved(new List<T> { old }, index);
	}

	public void Clear() {
		if (items.Count == 0) return;
		var old = new List<T>(items);
		items.Clear();
		RaiseRemoved(old, 0);
	}

	public bool Contains(T item) { return items.Contains(item); }
	public int IndexOf(T item) { return items.IndexOf(item); }
	public void CopyTo(T[] array, int arrayIndex) { items.CopyTo(array, arrayIndex); }
	public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
	IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }

	void RaiseRemoved(List<T> removed, int index) {
		Raise(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, new List<T>(), removed, index));
	}

	void Raise(NotifyCollectionChangedEventArgs args) {
		System.Collections.ObjectModel.NotifyCollectionChangedEventHandler handler = CollectionChanged;
		if (handler != null) handler(args);
		foreach (Action<object> listener in listeners.ToArray()) listener(this);
	}
}
