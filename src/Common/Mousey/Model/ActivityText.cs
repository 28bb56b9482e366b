/*
 * Text sets for an activity, each read as a string array.
 */
using System.Xml.Serialization;

public class ActivityText
{
	public string[] Successes;

	public string[] Dones;

	public string[] Fails;

	public string[] Headers;
}
