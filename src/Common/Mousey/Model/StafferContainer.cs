/*
 * Root of a StaffersCollection XML document, with Staffer items under Staffers. Load reads it from
 * a file path and LoadFromText from a string, and CloneToArray copies the list.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

[XmlRoot("StaffersCollection")]
public class StafferContainer
{
	[XmlArray("Staffers"),XmlArrayItem("Staffer")]
	public List<Staffer> Staffers = new List<Staffer>();

	public static StafferContainer Load(string path)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(StafferContainer));
		using(FileStream stream = new FileStream(path, FileMode.Open))
		{
			return serializer.Deserialize(stream) as StafferContainer;
		}
	}

	public static StafferContainer LoadFromText(string text)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(StafferContainer));
		return serializer.Deserialize(new StringReader(text)) as StafferContainer;
	}

	/// <summary>
	/// Copies the list content to a new array.
	/// </summary>
	/// <returns>The to array.</returns>
	public Staffer[] CloneToArray()
	{
		// The new array holds the same Staffer references as the list.
		Staffer[] result = new Staffer[Staffers.Count];
		Staffers.CopyTo(result);
		return result;
	}
}
