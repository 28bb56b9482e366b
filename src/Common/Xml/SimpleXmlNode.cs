/*
 * One element of the tree built by SimpleXmlReader: tag name, parent link, attributes, child
 * elements in document order, and gathered text. The typed attribute getters parse with the
 * invariant culture, so "1.5" reads the same under every device locale, and they assert when the
 * attribute is missing.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Common.Xml {
	public class SimpleXmlNode {
		private readonly string tagName;
		private readonly SimpleXmlNode parent;
		private readonly Dictionary<string, string> attributes = new Dictionary<string, string>();
		private readonly List<SimpleXmlNode> children = new List<SimpleXmlNode>();
		/// <summary>
		/// Starts empty so the reader can append text pieces with +=.
		/// </summary>
		private string content = "";

		public SimpleXmlNode(string tagName, SimpleXmlNode parent) {
			this.tagName = tagName;
			this.parent = parent;
		}

		public string TagName {
			get { return this.tagName; }
		}

		public SimpleXmlNode Parent {
			get { return this.parent; }
		}

		public List<SimpleXmlNode> Children {
			get { return this.children; }
		}

		// Not counting its children's elements.
		public string Content {
			get { return this.content; }
			set { this.content = value; }
		}

		public void SetAttribute(string name, string value) {
			this.attributes[name] = value;
		}

		public bool HasAttribute(string name) {
			return this.attributes.ContainsKey(name);
		}

		// null when the element doesn't have it
		public string GetAttribute(string name) {
			string value;
			this.attributes.TryGetValue(name, out value);
			return value;
		}

		/// <summary>
		/// The value is trimmed first, and NumberStyles.Integer allows a sign, so " -3 " gives -3.
		/// </summary>
		public int GetAttributeAsInt(string name) {
			return int.Parse(GetRequiredAttribute(name), NumberStyles.Integer, CultureInfo.InvariantCulture);
		}

		public float GetAttributeAsFloat(string name) {
			return float.Parse(GetRequiredAttribute(name), NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		// "true"/"false" (any case); a missing attribute is false.
		public bool GetAttributeAsBool(string name) {
			string value = GetAttribute(name);
			if(string.IsNullOrEmpty(value)) {
				return false;
			}
			// An empty value reads as false, like a missing one. Any other value besides true or
			// false, such as "yes", makes bool.Parse throw a FormatException.
			return bool.Parse(value.Trim());
		}

		// Depth first; null if none.
		public SimpleXmlNode FindFirstNodeInChildren(string tagName) {
			for(int i = 0; i < this.children.Count; ++i) {
				SimpleXmlNode child = this.children[i];
				// Checks each child before that child's own children, so for A(B(C1), C2) a search
				// for C from A returns C1. The node itself is never matched.
				if(child.tagName == tagName) {
					return child;
				}

				SimpleXmlNode found = child.FindFirstNodeInChildren(tagName);
				if(found != null) {
					return found;
				}
			}
			return null;
		}

		private string GetRequiredAttribute(string name) {
			string value = GetAttribute(name);
			Assertion.Assert(value != null, "Element " + this.tagName + " has no attribute " + name);
			return value.Trim();
		}
	}
}
