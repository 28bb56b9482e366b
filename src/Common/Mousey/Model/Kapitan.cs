/*
 * XML record for a kapitan, with the id attribute and an integer Relationships array.
 */
using System.Xml.Serialization;

public class Kapitan
{
	[XmlAttribute("id")]
	public string Id;

	public string KapitanName;

	public string Description;

	public string Portrait;

	public int[] Relationships;
}
