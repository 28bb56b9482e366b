/*
 * Root of a CandidatesCollection XML document, with Candidate items under Candidates. Load reads
 * it from a file path and LoadFromText from a string, and CloneToArray copies the list out.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

[XmlRoot("CandidatesCollection")]
public class CandidateContainer
{
	[XmlArray("Candidates"),XmlArrayItem("Candidate")]
	public List<Candidate> Candidates = new List<Candidate>();

	public static CandidateContainer Load(string path)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(CandidateContainer));
		using(FileStream stream = new FileStream(path, FileMode.Open))
		{
			return serializer.Deserialize(stream) as CandidateContainer;
		}
	}

	public static CandidateContainer LoadFromText(string text)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(CandidateContainer));
		return serializer.Deserialize(new StringReader(text)) as CandidateContainer;
	}

	/// <summary>
	/// Copies the list content to a new array.
	/// </summary>
	/// <returns>The to array.</returns>
	public Candidate[] CloneToArray() {
		// This is a shallow copy: a new array of the same Candidate references, so changes made
		// through an element show in both.
		Candidate[] result = new Candidate[Candidates.Count];
		Candidates.CopyTo(result);
		return result;
	}
}
