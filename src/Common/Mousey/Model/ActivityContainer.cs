/*
 * Root of an ActivitiesCollection XML document, with Activity items under Activities. Load parses
 * a file at a path and LoadFromText parses a string.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

[XmlRoot("ActivitiesCollection")]
public class ActivityContainer
{
	[XmlArray("Activities"),XmlArrayItem("Activity")]
	public List<Activity> Activity = new List<Activity>();

	public static ActivityContainer Load(string path)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(ActivityContainer));
		using(FileStream stream = new FileStream(path, FileMode.Open))
		{
			// Malformed XML makes Deserialize throw InvalidOperationException.
			return serializer.Deserialize(stream) as ActivityContainer;
		}
	}

	public static ActivityContainer LoadFromText(string text)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(ActivityContainer));
		return serializer.Deserialize(new StringReader(text)) as ActivityContainer;
	}
}
