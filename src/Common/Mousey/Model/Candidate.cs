/*
 * XML record for a candidate, with Id read from the id attribute.
 */
using System.Xml.Serialization;

public class Candidate
{
	[XmlAttribute("id")]
	public string Id;

	public string CandidateName;

	public string Description;

	public string Photo; 
}
