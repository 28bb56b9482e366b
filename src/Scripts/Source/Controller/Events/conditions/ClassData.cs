/*
 * Serializable record of a class by name, holding a library of named variables, an editor hint
 * flag and a Type field. CopyTo writes all four into another record, copying the variables into
 * that record's existing library.
 */
using System;
using Common;
using UnityEngine;

namespace Game {

	[Serializable]
	public class ClassData {

		[SerializeField]
		private string className;
		
		[SerializeField]
		private NamedValueLibrary variables;

		[SerializeField]
		[HideInInspector]
		private bool showHints;

		/// <summary>
		/// This field is private and not marked SerializeField, so Unity does not store it with the
		/// other fields.
		/// </summary>
		private Type classType;
		
		public ClassData () {
			this.variables = new NamedValueLibrary ();
		}
		
		public string ClassName {
			get {
				return this.className;
			}
			set {
				this.className = value;
			}
		}
		
		public NamedValueLibrary Variables {
			get {
				return this.variables;
			}
		}
		
		public Type ClassType {
			get {
				return this.classType;
			}
			set {
				this.classType = value;
			}
		}

		public bool ShowHints {
			get {
				return this.showHints;
			}
			set {
				this.showHints = value;
			}
		}

		public void CopyTo (ClassData other) {
			other.ClassName = this.ClassName;
			variables.CopyTo (other.variables);
			other.ShowHints = this.ShowHints;
			other.ClassType = this.ClassType;
		}
		
	}

}
