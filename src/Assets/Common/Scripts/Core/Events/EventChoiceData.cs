/*
 * Serializable data for one choice within an event. It holds the choice id, the platform
 * requirement and its minimum points, the choice and result texts, an optional child event id, and
 * an ordered list of action records. Editor-only state sits beside this data: the serialized
 * expanded flag, plus rename mode and a temporary id that are not serialized. Actions are
 * reordered by swapping neighbours and are found by reference or by class name. CopyTo builds
 * fresh action records, so a copied choice never shares them with its source.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace Game
{
	[Serializable]
	public class EventChoiceData
	{
		[SerializeField] private string choiceId = null;

		[SerializeField] private string requiredPlatform = null;

		[SerializeField] private int minPlatformPoints = 0;

		[SerializeField] private string text = string.Empty;

		[SerializeField] private string resultText = string.Empty;

		[SerializeField] private string childEvent = null;

		[SerializeField] private List<EventActionData> actions = null;

		[SerializeField] private List<string> conditions = null;

		[SerializeField] [HideInInspector] private bool expanded = false;

		/// <summary>
		/// Rename mode and the temporary id have no SerializeField, so they last only while the
		/// object is in memory.
		/// </summary>
		private bool renameMode = false;

		private string temporaryId = string.Empty;

		public EventChoiceData ()
		{
			requiredPlatform = string.Empty;
			text = string.Empty;
			resultText = string.Empty;
			actions = new List<EventActionData> ();
			expanded = true;
		}

		public string ChoiceId
		{
			get
			{
				return choiceId;
			}
			set
			{
				// Ids are trimmed on assignment, so "  intro " is stored as "intro". CopyTo passes
				// through this setter too.
				choiceId = TextUtils.Trim (value);
			}
		}

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		public int ActionCount
		{
			get
			{
				// Creates the list if it is null, so callers going through ActionCount never see a
				// null list.
				if (this.actions == null)
				{
					this.actions = new List<EventActionData> ();
				}
				
				return this.actions.Count;
			}
		}

		public bool Expanded
		{
			get
			{
				return 	this.expanded;
			}
			set
			{
				this.expanded = value;
			}
		}

		public string ResultText
		{
			get
			{
				return resultText;
			}
			set
			{
				resultText = value;
			}
		}

		public string RequiredPlatform
		{
			get
			{
				return requiredPlatform;
			}
			set
			{
				requiredPlatform = TextUtils.Trim (value);
			}
		}

		public int MinPlatformPoints
		{
			get
			{
				return minPlatformPoints;
			}
			set
			{
				minPlatformPoints = value;
			}
		}

		public string ChildEvent
		{
			get
			{
				return childEvent;
			}
			set
			{
				childEvent = value;
			}
		}

		public string TemporaryId
		{
			get
			{
				return temporaryId;
			}
			set
			{
				temporaryId = value;
			}
		}

		public bool RenameMode
		{
			get
			{
				return renameMode;
			}
			set
			{
				renameMode = value;
			}
		}

		public EventActionData GetActionAt (int index)
		{
			return this.actions [index];
		}

		/// <summary>
		/// Returns the first action whose class name matches, or null if none does.
		/// </summary>
		public EventActionData GetAction (string className)
		{
			for (int i = 0; i < actions.Count; ++i)
			{
				EventActionData actionData = actions [i];
				if (actionData.ClassName.Equals (className))
				{
					return actionData;
				}
			}

			return null;
		}

		public void AddAction (EventActionData action)
		{
			actions.Add (action);
		}

		public void RemoveAction (EventActionData action)
		{
			actions.Remove (action);
		}

		public void CopyTo (EventChoiceData other)
		{
			other.ChoiceId = ChoiceId;
			other.RequiredPlatform = RequiredPlatform;
			other.MinPlatformPoints = MinPlatformPoints;
			other.Text = Text;
			other.ResultText = ResultText;
			other.ChildEvent = ChildEvent;

			// The target's old actions are discarded. Each source action is then copied into a new
			// record, so edits to the copy do not reach this choice. Conditions, rename mode and
			// the temporary id are not copied.
			other.actions.Clear ();
			for (int i = 0; i < actions.Count; ++i)
			{
				var act = new EventActionData ();
				actions [i].CopyTo (act);
				other.AddAction (act);
			}

			other.expanded = expanded;
		}

		public void MoveUp (EventActionData action)
		{
			int index = ResolveIndex (action);

			// With actions [A, B, C], moving B up swaps indexes 1 and 0, giving [B, A, C].
			if (index == 0)
			{
				// Already at the top. Can't move up further.
				return;
			}

			Swap (index, index - 1);
		}

		public void MoveDown (EventActionData action)
		{
			int index = ResolveIndex (action);
			// With three actions the last index is 2. Moving C down stops here, while moving B
			// swaps indexes 1 and 2.
			if (index >= actions.Count - 1)
			{
				// Already at the bottom. Can't move down further.
				return;
			}

			Swap (index, index + 1);
		}

		private int ResolveIndex (EventActionData action)
		{
			for (int i = 0; i < actions.Count; ++i)
			{
				// Matches by reference, so an equal but separate copy of an action is not found.
				if (actions [i] == action)
				{
					return i;
				}
			}

			Assertion.Assert (false, "The specified action is not a child of this choice.");
			return -1;
		}

		private void Swap (int a, int b)
		{
			var old = actions [a];
			actions [a] = actions [b];
			actions [b] = old;
		}
		
		public bool HasChild ()
		{
			return !string.IsNullOrEmpty (childEvent);
		}

		public bool HasAction (string actionName)
		{
			// Uses ActionCount rather than actions.Count, so a null list is created before the
			// loop.
			for (int i = 0; i < ActionCount; ++i)
			{
				if (actions [i].ClassName.Equals (actionName))
				{
					return true;
				}
			}

			return false;
		}
	}
}
