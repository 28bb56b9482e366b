/*
 * XML record for a staffer, with the id attribute, Loyalty and Salary.
 */
using System.Xml.Serialization;

public class Staffer
{
	[XmlAttribute("id")]
	public string Id;

	public string StafferName;

	public string Description;

	public int Loyalty;
	public int Salary;

	public string Portrait;
}
