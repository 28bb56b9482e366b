// Stand-in for uFrame (MVVM framework): ISerializerStream, what view models' Write/Read use to save and load
// themselves, and JsonStream, a stream backed by a JSON document (System.Text.Json).
using System;
using System.Collections.Generic;
using System.Linq;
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
// written as {"$ref": id}, which may be read before its definition. Read view models are made by the controller
// registered for their type in Container (so their commands are wired), or with their parameterless constructor when
// no controller makes that type. A game loaded in steps reads parts of the document found by a path (names of view
// model fields from the top, e.g. "ModelCenter", "DistrictsManager"; a number, the item at that place in a list) with
// ReadInto and ReadArray.
public class JsonStream : ISerializerStream {
	readonly JsonObject root;
	readonly Stack<JsonObject> current = new Stack<JsonObject>();
	readonly Dictionary<ViewModel, int> writtenIds = new Dictionary<ViewModel, int>(ReferenceEqualityComparer.Instance);
	readonly Dictionary<int, ViewModel> readById = new Dictionary<int, ViewModel>();
	readonly Dictionary<int, JsonObject> savedById = new Dictionary<int, JsonObject>();
	static readonly Dictionary<string, Type> typeByName = new Dictionary<string, Type>();

	public JsonStream() {
		root = new JsonObject();
		current.Push(root);
		DeepSerialize = true;
	}

	public JsonStream(string json) {
		root = JsonNode.Parse(json) as JsonObject;
		if (root == null) throw new FormatException("JsonStream: the text is not a JSON object");
		IndexSaved(root);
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
		JsonObject saved = Definition(node);
		if (saved == null) return null;
		ViewModel known;
		if (readById.TryGetValue(saved["$id"].GetValue<int>(), out known)) return known;
		JsonNode typeNode;
		Type type = saved.TryGetPropertyValue("$type", out typeNode) ? FindType(typeNode.GetValue<string>()) : null;
		return ReadInto(CreateViewModel(type ?? expected), saved);
	}

	// Reads the saved view model into viewModel; references to it then resolve to viewModel.
	ViewModel ReadInto(ViewModel viewModel, JsonObject saved) {
		readById[saved["$id"].GetValue<int>()] = viewModel;
		current.Push(saved);
		try {
			viewModel.Read(this);
		} finally {
			current.Pop();
		}
		return viewModel;
	}

	// Reads the saved view model at path into an existing one (references to it then resolve to it).
	public void ReadInto(ViewModel existing, params string[] path) {
		JsonObject saved = Definition(At(path));
		if (saved != null) ReadInto(existing, saved);
	}

	// The view models of the saved array at path; a saved one with the Identifier of one of existing (may be null) is
	// read into that one, the others are made new.
	public List<T> ReadArray<T>(IEnumerable<T> existing, params string[] path) where T : ViewModel {
		var list = new List<T>();
		JsonArray array = At(path) as JsonArray;
		if (array == null) return list;
		foreach (JsonNode item in array) {
			JsonObject saved = Definition(item);
			string identifier = saved == null ? null : (string)saved["Identifier"];
			T match = existing == null || identifier == null ? null : existing.FirstOrDefault(e => e.Identifier == identifier);
			list.Add(match != null ? (T)ReadInto(match, saved) : (T)ReadViewModel(saved, typeof(T)));
		}
		return list;
	}

	JsonNode At(string[] path) {
		JsonNode node = root;
		foreach (string name in path) {
			JsonArray array = node as JsonArray;
			int index;
			if (array != null && int.TryParse(name, out index)) {
				node = index < array.Count ? array[index] : null;
				continue;
			}
			JsonObject obj = Definition(node);
			node = obj == null ? null : obj[name];
		}
		return node;
	}

	// The saved view model a node stands for: itself, or the definition its {"$ref": id} points at.
	JsonObject Definition(JsonNode node) {
		JsonObject obj = node as JsonObject;
		JsonNode refNode;
		if (obj == null || !obj.TryGetPropertyValue("$ref", out refNode)) return obj;
		if (!savedById.TryGetValue(refNode.GetValue<int>(), out obj)) throw new FormatException("JsonStream: unknown view model reference " + refNode);
		return obj;
	}

	void IndexSaved(JsonNode node) {
		JsonObject obj = node as JsonObject;
		JsonArray array = node as JsonArray;
		JsonNode id;
		if (obj != null && obj.TryGetPropertyValue("$id", out id)) savedById[id.GetValue<int>()] = obj;
		if (obj != null) foreach (KeyValuePair<string, JsonNode> pair in obj) IndexSaved(pair.Value);
		if (array != null) foreach (JsonNode item in array) IndexSaved(item);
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
