/*
 * Root of an IssuesCollection XML document, with Issue items under Issues. Load reads it from a
 * file path and LoadFromText from a string, and CloneToArray copies the list.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

[XmlRoot("IssuesCollection")]
public class IssueContainer {
	[XmlArray("Issues"),XmlArrayItem("Issue")]
	public List<Issue> Issues = new List<Issue>();

	public static IssueContainer Load(string path) {
		XmlSerializer serializer = new XmlSerializer(typeof(IssueContainer));
		using(FileStream stream = new FileStream(path, FileMode.Open))
		{
			return serializer.Deserialize(stream) as IssueContainer;
		}
	}

	public static IssueContainer LoadFromText(string text) {
		XmlSerializer serializer = new XmlSerializer(typeof(IssueContainer));
		return serializer.Deserialize(new StringReader(text)) as IssueContainer;
	}

	/// <summary>
	/// Copies the list content to a new array.
	/// </summary>
	/// <returns>The to array.</returns>
	public Issue[] CloneToArray()
	{
		// The new array holds the same Issue references as the list.
		Issue[] result = new Issue[Issues.Count];
		Issues.CopyTo(result);
		return result;
	}
}
