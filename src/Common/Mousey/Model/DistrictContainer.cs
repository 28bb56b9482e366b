/*
 * Root of a DistrictsCollection XML document, with District items under Districts. It loads from a
 * file path or from text, copies the list to an array, and looks districts up by Id.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

[XmlRoot("DistrictsCollection")]
public class DistrictContainer {
	[XmlArray("Districts"),XmlArrayItem("District")]
	public List<District> Districts = new List<District>();

	public static DistrictContainer Load(string path) {
		XmlSerializer serializer = new XmlSerializer(typeof(DistrictContainer));
		using(FileStream stream = new FileStream(path, FileMode.Open))
		{
			return serializer.Deserialize(stream) as DistrictContainer;
		}
	}

	public static DistrictContainer LoadFromText(string text) {
		XmlSerializer serializer = new XmlSerializer(typeof(DistrictContainer));
		return serializer.Deserialize(new StringReader(text)) as DistrictContainer;
	}

	/// <summary>
	/// Copies the list content to a new array.
	/// </summary>
	/// <returns>The to array.</returns>
	public District[] CloneToArray()
	{
		// The new array holds the same District references as the list.
		District[] result = new District[Districts.Count];
		Districts.CopyTo(result);
		return result;
	}

	public District FindDistrict(string id)
	{
		// Returns the first district whose Id equals id, or null if none match. Each district
		// checked must have a non-null Id, since Equals is called on it.
		return Districts.Find(x => x.Id.Equals(id));
	}
}
