using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// The save file format of the PersistenceManager: an XML tree of what the view models
/// write through ISerializerStream.
/// A view model met a second time is written as a reference to its first node ("ref" = "id"),
/// so that shared models (e.g. CampaignManager.Human and CandidatesManager.Candidates) stay
/// shared once loaded. References are resolved on demand, wherever their node is in the file.
/// </summary>
public class PersistenceStream : ISerializerStream
{
	private const string VALUE = "V";
	private const string OBJECT = "O";
	private const string REFERENCE = "R";
	private const string NULL = "N";
	private const string ARRAY = "A";

	private readonly XElement root;
	private XElement current;

	// writing
	private readonly Dictionary<ViewModel, string> writtenIds = new Dictionary<ViewModel, string>();

	// reading
	private readonly Func<string, ViewModel> creator;
	private readonly Dictionary<string, ViewModel> readModels = new Dictionary<string, ViewModel>();

	/// <summary>
	/// A stream to write into.
	/// </summary>
	public PersistenceStream()
	{
		root = new XElement("Save");
		current = root;
		DeepSerialize = true;
	}

	/// <summary>
	/// A stream to read from. The creator makes an empty view model from a type name.
	/// </summary>
	public PersistenceStream(XElement root, Func<string, ViewModel> creator)
	{
		this.root = root;
		this.creator = creator;
		current = root;
		DeepSerialize = true;
	}

	public XElement Root
	{
		get { return root; }
	}

	public bool DeepSerialize { get; set; }

	#region Writing

	public void SerializeInt(string name, int value)
	{
		AddValue(name, value.ToString(CultureInfo.InvariantCulture));
	}

	public void SerializeString(string name, string value)
	{
		AddValue(name, value);
	}

	public void SerializeBool(string name, bool value)
	{
		AddValue(name, value ? "true" : "false");
	}

	public void SerializeFloat(string name, float value)
	{
		AddValue(name, value.ToString("R", CultureInfo.InvariantCulture));
	}

	public void SerializeObject(string name, ViewModel value)
	{
		XElement element = WriteModel(value);
		element.SetAttributeValue("name", name);
		current.Add(element);
	}

	public void SerializeArray<T>(string name, IEnumerable<T> items)
	{
		XElement array = new XElement(ARRAY, new XAttribute("name", name));
		foreach (T item in items)
		{
			array.Add(WriteModel((ViewModel)(object)item));
		}
		current.Add(array);
	}

	private void AddValue(string name, string value)
	{
		XElement element = new XElement(VALUE, new XAttribute("name", name));
		if (value != null)
		{
			element.SetAttributeValue("value", value);
		}
		current.Add(element);
	}

	private XElement WriteModel(ViewModel model)
	{
		if (model == null)
		{
			return new XElement(NULL);
		}

		string id;
		if (writtenIds.TryGetValue(model, out id))
		{
			return new XElement(REFERENCE, new XAttribute("ref", id));
		}

		id = writtenIds.Count.ToString(CultureInfo.InvariantCulture);
		writtenIds[model] = id;

		XElement element = new XElement(OBJECT, new XAttribute("type", model.GetType().Name), new XAttribute("id", id),
			new XAttribute("identifier", model.Identifier));

		XElement parent = current;
		current = element;
		model.Write(this);
		current = parent;

		return element;
	}

	#endregion

	#region Reading

	public int DeserializeInt(string name)
	{
		string value = GetValue(name);
		return value == null ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
	}

	public string DeserializeString(string name)
	{
		return GetValue(name);
	}

	public bool DeserializeBool(string name)
	{
		return GetValue(name) == "true";
	}

	public float DeserializeFloat(string name)
	{
		string value = GetValue(name);
		return value == null ? 0f : float.Parse(value, CultureInfo.InvariantCulture);
	}

	public T DeserializeObject<T>(string name)
	{
		XElement element = FindChild(current, name);
		if (element == null)
		{
			return default(T);
		}
		return (T)(object)ReadModel(element);
	}

	public IEnumerable<T> DeserializeObjectArray<T>(string name)
	{
		List<T> list = new List<T>();
		XElement array = FindChild(current, name);
		if (array == null)
		{
			return list;
		}

		foreach (XElement item in array.Elements())
		{
			list.Add((T)(object)ReadModel(item));
		}
		return list;
	}

	/// <summary>
	/// The node of the named object inside the given node (references are followed).
	/// </summary>
	public XElement FindObject(XElement parent, string name)
	{
		XElement element = FindChild(parent, name);
		if (element == null || element.Name == NULL)
		{
			return null;
		}
		return ResolveDefinition(element);
	}

	/// <summary>
	/// The nodes of the objects of the named array inside the given node (references are followed).
	/// </summary>
	public IEnumerable<XElement> FindObjects(XElement parent, string name)
	{
		List<XElement> list = new List<XElement>();
		XElement array = FindChild(parent, name);
		if (array == null)
		{
			return list;
		}

		foreach (XElement item in array.Elements())
		{
			if (item.Name != NULL)
			{
				list.Add(ResolveDefinition(item));
			}
		}
		return list;
	}

	/// <summary>
	/// Makes an existing view model stand for the saved node: references to it resolve to the
	/// existing model and the node is not read into a new one.
	/// </summary>
	public void Adopt(XElement definition, ViewModel existing)
	{
		readModels[(string)definition.Attribute("id")] = existing;
	}

	/// <summary>
	/// Reads the saved node into the given view model.
	/// </summary>
	public void ReadInto(XElement definition, ViewModel model)
	{
		Adopt(definition, model);
		XElement parent = current;
		current = definition;
		model.Read(this);
		current = parent;
	}

	/// <summary>
	/// Reads the named array of the given node.
	/// </summary>
	public IEnumerable<T> ReadArray<T>(XElement owner, string name)
	{
		XElement parent = current;
		current = owner;
		IEnumerable<T> list = DeserializeObjectArray<T>(name);
		current = parent;
		return list;
	}

	/// <summary>
	/// Reads the named value of the given node.
	/// </summary>
	public string ReadValue(XElement owner, string name)
	{
		XElement parent = current;
		current = owner;
		string value = GetValue(name);
		current = parent;
		return value;
	}

	private string GetValue(string name)
	{
		XElement element = FindChild(current, name);
		if (element == null)
		{
			return null;
		}
		return (string)element.Attribute("value");
	}

	private static XElement FindChild(XElement parent, string name)
	{
		foreach (XElement element in parent.Elements())
		{
			if ((string)element.Attribute("name") == name)
			{
				return element;
			}
		}
		return null;
	}

	private XElement ResolveDefinition(XElement element)
	{
		if (element.Name != REFERENCE)
		{
			return element;
		}

		string id = (string)element.Attribute("ref");
		return root.Descendants(OBJECT).First(e => (string)e.Attribute("id") == id);
	}

	private ViewModel ReadModel(XElement element)
	{
		if (element.Name == NULL)
		{
			return null;
		}

		XElement definition = ResolveDefinition(element);
		string id = (string)definition.Attribute("id");

		ViewModel model;
		if (readModels.TryGetValue(id, out model))
		{
			return model;
		}

		model = creator((string)definition.Attribute("type"));
		ReadInto(definition, model);
		return model;
	}

	#endregion
}
