/*
 * Serializable record of one configured event action: the action's class name plus a library of
 * named variable values. ClassType is a runtime-only companion to the stored name.
 */
using UnityEngine;
using System;
using Common;

namespace Game
{
	[Serializable]
	public class EventActionData
	{
		[SerializeField] private string className = null;
		[SerializeField] private NamedValueLibrary variables = null;

		[SerializeField] [HideInInspector] private bool showHints = false;

		/// <summary>
		/// Not serialized, so after loading it holds only what code assigns. CopyTo carries it
		/// across.
		/// </summary>
		private Type classType;

		public EventActionData ()
		{
			this.variables = new NamedValueLibrary ();
		}

		public string ClassName
		{
			get
			{
				return this.className;
			}
			set
			{
				this.className = value;
			}
		}

		public NamedValueLibrary Variables
		{
			get
			{
				return this.variables;
			}
		}

		public Type ClassType
		{
			get
			{
				return this.classType;
			}
			set
			{
				this.classType = value;
			}
		}

		public bool ShowHints
		{
			get
			{
				return this.showHints;
			}
			set
			{
				this.showHints = value;
			}
		}
		
		/// <summary>
		/// Variables are copied into the other object's existing library, not shared with it.
		/// ShowHints is not copied.
		/// </summary>
		public void CopyTo (EventActionData other)
		{
			other.ClassName = ClassName;
			this.variables.CopyTo (other.variables);
			other.ClassType = ClassType;
		}
	}
}
