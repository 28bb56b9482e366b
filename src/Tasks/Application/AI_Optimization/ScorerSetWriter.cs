/*
 * Saves a scorer set as an indented XML file named after the current local time and the set id.
 * The elements nest as Strategies, ScorerSet, Scorer, Consideration and Variable, in that order.
 * Child considerations are written recursively inside their parent, after its variables.
 */
using System;
using System.Xml;

namespace Game
{
	/// <summary>
	/// This type is responsible for serializing ScorerSetData to xml.
	/// </summary>
	internal class ScorerSetWriter
	{
		private string directoryPath;

		/// <summary>
		/// Creates a new writer.
		/// </summary>
		/// <param name="directoryPath">The directory the xml files are written to.</param>
		public ScorerSetWriter(string directoryPath)
		{
			this.directoryPath = directoryPath;
		}

		/// <summary>
		/// Serializes the data to an xml file.
		/// </summary>
		public void Write(ScorerSetData scorerSet)
		{
			DateTime now = DateTime.Now;
			// The format gives the full month name, the day and the year, then hours, minutes and
			// seconds separated by spaces. The text therefore carries no colon and can be part of
			// a file name, and the same string is also stored as an attribute.
			string   timestamp = string.Format("{0:MMMM dd, yyyy (HH mm ss)}", now);
			// Two writes of the same set id within one second produce the same path.
			string   path = string.Format("{0}/{1} ({2}).xml", directoryPath, timestamp, scorerSet.Id);

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.NewLineChars = "\r\n";
			using (XmlWriter writer = XmlWriter.Create(path, settings))
			{
				writer.WriteStartDocument();
				writer.WriteStartElement("Strategies");

				WriteScorerSetElements(writer, scorerSet, timestamp);

				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
		}

		private void WriteScorerSetElements(XmlWriter writer, ScorerSetData scorerSet, string timestamp)
		{
			writer.WriteStartElement("ScorerSet");
			writer.WriteAttributeString("id", scorerSet.Id);
			// Invariant culture keeps the decimal point a dot whatever the machine's locale.
			writer.WriteAttributeString("fitness", scorerSet.Fitness.ToString(System.Globalization.CultureInfo.InvariantCulture));
			writer.WriteAttributeString("timestamp", timestamp);

			for (int i = 0; i < scorerSet.ScorerCount; ++i)
			{
				WriteScorer(writer, scorerSet.GetScorerAt(i));
			}

			writer.WriteEndElement();//ScorerSet
		}

		private void WriteScorer(XmlWriter writer, ScorerData scorer)
		{
			writer.WriteStartElement("Scorer");
			writer.WriteAttributeString("taskId", scorer.TaskId);

			for (int i = 0; i < scorer.ConsiderationCount; ++i)
			{
				WriteConsideration(writer, scorer.GetConsiderationAt(i));
			}

			writer.WriteEndElement();//Scorer
		}

		private void WriteConsideration(XmlWriter writer, ConsiderationData consideration)
		{
			writer.WriteStartElement("Consideration");
			writer.WriteAttributeString("name", consideration.Name);
			// A consideration without a property name gets an empty attribute; in
			// AddConsiderationMutator only child considerations are given one.
			writer.WriteAttributeString("property", consideration.Property == null ? string.Empty : consideration.Property);

			for (int i = 0; i < consideration.VariableCount; ++i)
			{
				WriteVariable(writer, consideration.GetVariableAt(i));
			}

			for (int i = 0; i < consideration.ChildCount; ++i)
			{
				WriteConsideration(writer, consideration.GetChildAt(i));
			}

			writer.WriteEndElement();//Consideration
		}

		private void WriteVariable(XmlWriter writer, ConsiderationVariableData variable)
		{
			writer.WriteStartElement("Variable");
			writer.WriteAttributeString("type", variable.Type);
			writer.WriteAttributeString("name", variable.Name);
			writer.WriteAttributeString("value", variable.Value);
			writer.WriteEndElement();//Variable
		}
	}
}
