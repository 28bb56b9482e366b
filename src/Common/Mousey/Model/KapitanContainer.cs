/*
 * Root of a KapitansCollection XML document, with Kapitan items under Kapitans. It loads from a
 * file path or from text.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

[XmlRoot("KapitansCollection")]
public class KapitanContainer
{
	[XmlArray("Kapitans"),XmlArrayItem("Kapitan")]
	public List<Kapitan> Kapitans = new List<Kapitan>();

	public static KapitanContainer Load(string path)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(KapitanContainer));
		using(FileStream stream = new FileStream(path, FileMode.Open))
		{
			return serializer.Deserialize(stream) as KapitanContainer;
		}
	}

	public static KapitanContainer LoadFromText(string text)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(KapitanContainer));
		return serializer.Deserialize(new StringReader(text)) as KapitanContainer;
	}

	public Kapitan Find(string id)
	{
		// Returns the first kapitan whose Id equals id, or null if none match. Each kapitan
		// checked needs a non-null Id.
		return Kapitans.Find(x => x.Id.Equals(id));
	}
}
