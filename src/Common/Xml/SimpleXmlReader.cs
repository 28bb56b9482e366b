/*
 * Walks an XmlReader and keeps a cursor on the currently open element. Comments, processing
 * instructions, the DTD and whitespace-only nodes are skipped. Malformed text makes XmlReader
 * throw an XmlException.
 */
using System.IO;
using System.Xml;

namespace Common.Xml {
	// Read() returns a nameless root node whose child is the document element.
	public class SimpleXmlReader {
		public SimpleXmlNode Read(string xmlText) {
			SimpleXmlNode root = new SimpleXmlNode("", null);
			SimpleXmlNode current = root;

			XmlReaderSettings settings = new XmlReaderSettings();
			settings.IgnoreComments = true;
			settings.IgnoreProcessingInstructions = true;
			settings.DtdProcessing = DtdProcessing.Ignore;

			using(XmlReader reader = XmlReader.Create(new StringReader(xmlText), settings)) {
				while(reader.Read()) {
					switch(reader.NodeType) {
						case XmlNodeType.Element:
							SimpleXmlNode node = new SimpleXmlNode(reader.Name, current);
							current.Children.Add(node);

							// Read before walking the attributes, because on an attribute node
							// IsEmptyElement is false.
							bool isEmpty = reader.IsEmptyElement;
							if(reader.HasAttributes) {
								while(reader.MoveToNextAttribute()) {
									node.SetAttribute(reader.Name, reader.Value);
								}
								reader.MoveToElement();
							}

							// A self-closing element sends no EndElement, so the cursor must stay
							// on its parent.
							if(!isEmpty) {
								current = node;
							}
							break;

						case XmlNodeType.EndElement:
							current = current.Parent;
							break;

						case XmlNodeType.Text:
						case XmlNodeType.CDATA:
							current.Content += reader.Value;
							break;
					}
				}
			}

			return root;
		}
	}
}
