/*
 * XML record for an issue, with Id read from the id attribute and a float Value.
 */
using System.Xml.Serialization;

public class Issue
{
	[XmlAttribute("id")]
	public string Id;

    public string IssueName;

    public string Description;

	public float Value;
}
