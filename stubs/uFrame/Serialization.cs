// Stand-in for uFrame (MVVM framework): ISerializerStream, what view models' Write/Read use to save and load
// themselves, and JsonStream, a stream backed by a JSON document (System.Text.Json).
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

public interface ISerializerStream {
	// When false, view models write/read only their own values, not the view models they hold.
	bool DeepSerialize { get; set; }

	void SerializeInt(string name, int value);
	int DeserializeInt(string name);
	void SerializeFloat(string name, float value);
	float DeserializeFloat(string name);
	void SerializeBool(string name, bool value);
	bool DeserializeBool(string name);
	void SerializeString(string name, string value);
	string DeserializeString(string name);

	// A view model (null allowed). One written twice in a stream is stored once and read back as one instance.
	void SerializeObject(string name, ViewModel value);
	T DeserializeObject<T>(string name);

	// A list of view models.
	void SerializeArray<T>(string name, IEnumerable<T> items);
	IEnumerable<T> DeserializeObjectArray<T>(string name);
}

// Writing: new JsonStream(), let view models Write to it, then ToJson(). Reading: new JsonStream(json), then
// DeserializeObject... Each view model is a JSON object with "$type" (the class) and "$id"; a view model met again is
// written as {"$ref": id}. Read view models are made by the controller registered for their type in Container (so
// their commands are wired), or with their parameterless constructor when no controller makes that type.
public class JsonStream : ISerializerStream {
	readonly JsonObject root;
	readonly Stack<JsonObject> current = new Stack<JsonObject>();
	readonly Dictionary<ViewModel, int> writtenIds = new Dictionary<ViewModel, int>(ReferenceEqualityComparer.Instance);
	readonly Dictionary<int, ViewModel> readById = new Dictionary<int, ViewModel>();
	static readonly Dictionary<string, Type> typeByName = new Dictionary<string, Type>();

	public JsonStream() {
		root = new JsonObject();
		current.Push(root);
		DeepSerialize = true;
	}

	public JsonStream(string json) {
		root = JsonNode.Parse(json) as JsonObject;
		if (root == null) throw new FormatException("JsonStream: the text is not a JSON object");
		current.Push(root);
		DeepSerialize = true;
	}

	public bool DeepSerialize { get; set; }

	// The container whose controllers make the view models read back; GameManager.Container unless set.
	public IGameContainer Container { get; set; }

	public string ToJson() {
		return root.ToJsonString(new JsonSerializerOptions { WriteIndented = true });
	}

	JsonObject Current { get { return current.Peek(); } }

	JsonNode Read(string name) {
		JsonNode node;
		return Current.TryGetPropertyValue(name, out node) ? node : null;
	}

	public void SerializeInt(string name, int value) { Current[name] = value; }
	public int DeserializeInt(string name) { JsonNode n = Read(name); return n == null ? 0 : n.GetValue<int>(); }

	public void SerializeFloat(string name, float value) { Current[name] = value; }
	public float DeserializeFloat(string name) { JsonNode n = Read(name); return n == null ? 0f : n.GetValue<float>(); }

	public void SerializeBool(string name, bool value) { Current[name] = value; }
	public bool DeserializeBool(string name) { JsonNode n = Read(name); return n != null && n.GetValue<bool>(); }

	public void SerializeString(string name, string value) { Current[name] = value; }
	public string DeserializeString(string name) { JsonNode n = Read(name); return n == null ? null : n.GetValue<string>(); }

	public void SerializeObject(string name, ViewModel value) {
		Current[name] = WriteViewModel(value);
	}

	public T DeserializeObject<T>(string name) {
		return (T)(object)ReadViewModel(Read(name), typeof(T));
	}

	public void SerializeArray<T>(string name, IEnumerable<T> items) {
		var array = new JsonArray();
		if (items != null) {
			foreach (T item in items) array.Add(WriteViewModel((ViewModel)(object)item));
		}
		Current[name] = array;
	}

	public IEnumerable<T> DeserializeObjectArray<T>(string name) {
		var list = new List<T>();
		JsonArray array = Read(name) as JsonArray;
		if (array == null) return list;
		foreach (JsonNode node in array) list.Add((T)(object)ReadViewModel(node, typeof(T)));
		return list;
	}

	JsonNode WriteViewModel(ViewModel value) {
		if (value == null) return null;
		int id;
		if (writtenIds.TryGetValue(value, out id)) return new JsonObject { ["$ref"] = id };
		id = writtenIds.Count + 1;
		writtenIds[value] = id;
		var node = new JsonObject { ["$type"] = value.GetType().FullName, ["$id"] = id };
		current.Push(node);
		try {
			value.Write(this);
		} finally {
			current.Pop();
		}
		return node;
	}

	ViewModel ReadViewModel(JsonNode node, Type expected) {
		JsonObject obj = node as JsonObject;
		if (obj == null) return null;
		JsonNode refNode;
		if (obj.TryGetPropertyValue("$ref", out refNode)) {
			ViewModel known;
			int refId = refNode.GetValue<int>();
			if (!readById.TryGetValue(refId, out known)) throw new FormatException("JsonStream: unknown view model reference " + refId);
			return known;
		}
		JsonNode typeNode;
		Type type = obj.TryGetPropertyValue("$type", out typeNode) ? FindType(typeNode.GetValue<string>()) : null;
		ViewModel viewModel = CreateViewModel(type ?? expected);
		JsonNode idNode;
		if (obj.TryGetPropertyValue("$id", out idNode)) readById[idNode.GetValue<int>()] = viewModel;
		current.Push(obj);
		try {
			viewModel.Read(this);
		} finally {
			current.Pop();
		}
		return viewModel;
	}

	ViewModel CreateViewModel(Type type) {
		GameContainer container = (Container ?? GameManager.Container) as GameContainer;
		Controller controller = container == null ? null : container.ControllerFor(type);
		if (controller != null) return controller.CreateEmpty();
		return (ViewModel)Activator.CreateInstance(type);
	}

	static Type FindType(string fullName) {
		Type type;
		lock (typeByName) {
			if (typeByName.TryGetValue(fullName, out type)) return type;
			foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) {
				type = assembly.GetType(fullName);
				if (type != null) break;
			}
			typeByName[fullName] = type;
		}
		return type;
	}
}
