/*
 * XML record for a district. Id and ProvinceId come from attributes, Issues from value items under
 * Issues, and neighbors is a string array.
 */
using System.Xml.Serialization;

public class District
{
	[XmlAttribute("id")]
	public string Id;

	public string DistrictName;

	public string Description;

	public string Building;

	public int Gold;

	[XmlAttributeAttribute("provinceid")]
	public string ProvinceId;

	public float GoldCostModifier;

	[XmlArray("Issues"),XmlArrayItem("value")]
	public int[] Issues;

	public string KapitanId;

	public float KapitanModifier;

	public float TimeCostModifier;

	public string[] neighbors;
}
