/*
 * A serializable name with a list of key/value properties, plus three hidden flags that only store
 * expand and collapse state and do not affect the name data. NamesPool keeps a list of these
 * entries and returns their Name for GetNewName queries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	[Serializable]
	public class NameEntry
	{
		[SerializeField]
		private string name;
		[SerializeField]
		private List<Common.Property> properties;
		/// <summary>
		/// Serialized but hidden from the default inspector; this class only stores and returns
		/// these flags.
		/// </summary>
		[SerializeField, HideInInspector]
		private bool expanded = false;
		[SerializeField, HideInInspector]
		private bool expandVariables = false;
		[SerializeField, HideInInspector]
		private bool expandAddVariable = false;

		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		public bool Expanded
		{
			get { return expanded; }
			set { expanded = value; }
		}
		public bool ExpandVariables
		{
			get { return expandVariables; }
			set { expandVariables = value; }
		}
		public bool ExpandAddVariable
		{
			get { return expandAddVariable; }
			set { expandAddVariable = value; }
		}
		public List<Common.Property> Properties
		{
			get { return properties; }
		}

		public Common.Property GetPropertyAt(int index)
		{
			return properties[index];
		}

		public bool ContainsProperty(string key, string value)
		{
			for (int i = 0; i < properties.Count; i++)
			{
				Common.Property property = properties[i];
				// Both the key and the value must match, each compared with Equals; a property
				// whose Key is null would throw here.
				if (property.Key.Equals(key) && property.Value.Equals(value))
				{
					return true;
				}
			}
			return false;
		}

		public void AddProperty(Common.Property property)
		{
			properties.Add(property);
		}

		public void RemoveProperty(Common.Property property)
		{
			// Removes only the first matching element; any duplicates stay in the list.
			properties.Remove(property);
		}

		/// <summary>
		/// Gives the copy its own list, so adding or removing properties on the copy leaves this
		/// entry's list alone. A null list becomes an empty one, and the three expand flags are not
		/// copied, so they start as false.
		/// </summary>
		public NameEntry Clone()
		{
			return new NameEntry
			{
				name = name,
				properties = properties != null ? new List<Common.Property>(properties) : new List<Common.Property>(),
			};
		}
	}
}
