/*
 * XML record for one activity; Id comes from the id attribute and ActivityText from the Text
 * element.
 */
using System.Xml.Serialization;

public class Activity
{
	[XmlAttribute("id")]
	public string Id;

	public Cost Cost;
	public string Description;

	public string ActivityName;
	public string Restrictions;
	
	public int Difficulty;

	public string Type;

	public string ActionCheck;
	public string ActionDifficulty;

	[XmlElement("Text")]
	public ActivityText ActivityText;
}
