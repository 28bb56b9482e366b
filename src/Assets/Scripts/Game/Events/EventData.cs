/*
 * Holds the serializable data for one event in a branching event graph: its id, header, text and
 * image, named variables, display actions, conditions, preselection actions and an ordered list of
 * choices. A choice links forward to a child event through its ChildEvent id, and the parents list
 * links back as (event id, choice id) pairs, so an event with no parents is a root. Count
 * properties and IsRoot create a null list on first read, so reading counts never fails on a
 * missing list. Clone copies every nested item into a new object through CopyTo.
 */
using System;
using System.Collections.Generic;
using Common;
using UnityEngine;
using Common.Utils;

namespace Game
{
	[Serializable]
	public class EventData
	{
		/// <summary>
		/// Default graph position for every new event, set through the graphPosition initializer;
		/// Clone also leaves the copy here because it does not copy GraphPosition.
		/// </summary>
		private const float STARTING_X = 10;
		private const float STARTING_Y = 70;

		/// <summary>
		/// Starts with an empty id, empty collections and the node expanded; enabled and repeating
		/// default to true through their field initializers, while parents stays null until
		/// AddParent or IsRoot creates it.
		/// </summary>
		public EventData() 
		{
			eventId = string.Empty;
			variables = new NamedValueLibrary();
			displayActions = new List<ClassData>();
			conditions = new List<EventConditionData>();
			choices = new List<EventChoiceData>();
			preselectionActions = new ClassDataContainer();
			expanded = true;
		}

		public string EventId
		{
			get { return eventId; }
			set { eventId = TextUtils.Trim(value); }
		}

		public string Type
		{
			get { return type; }
			set { type = value; }
		}

		public string GroupId
		{
			get { return groupId; }
			set { groupId = value; }
		}

		public string RendererId
		{
			get { return rendererId; }
			set { rendererId = value; }
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public string Image
		{
			get { return image; }
			set { image = value; }
		}

		public NamedValueLibrary Variables
		{
			get { return variables; }
		}
			
		public bool Expanded
		{
			get { return expanded; }
			set { expanded = value; }
		}

		public bool ExpandAddVariable
		{
			get { return expandAddVariable; }
			set { expandAddVariable = value; }
		}

		public bool ExpandVariables
		{
			get { return expandVariables; }
			set { expandVariables = value; }
		}

		public int ChoiceCount
		{
			// Creates the list when it is null, so counting never throws and later indexed reads
			// have a list; DisplayActionsCount, ConditionsCount and IsRoot follow the same lazy
			// pattern.
			get { if (choices == null) { choices = new List<EventChoiceData>(); } return choices.Count; }
		}

		public EventChoiceData GetChoiceAt(int index)
		{
			return choices[index];
		}

		/// <summary>
		/// Linear search using string Equals, which is ordinal and case-sensitive; when no id
		/// matches it fails through Assertion.Assert and, if execution continues, returns null.
		/// </summary>
		public EventChoiceData GetChoice(string choiceId)
		{
			for (int i = 0; i < choices.Count; i++)
			{
				if (choices[i].ChoiceId.Equals(choiceId))
				{
					return choices[i];
				}	
			}

			Assertion.Assert(false, "Choice not found: " + choiceId);
			return null;
		}

		public int DisplayActionsCount
		{
			get { if (displayActions == null) { displayActions = new List<ClassData>(); } return displayActions.Count; }
		}

		public ClassData GetDisplayActionAt(int index)
		{
			return displayActions[index];
		}

		public void AddDisplayAction(ClassData displayAction)
		{
			// Asserts that this action is not already in the list (List.Contains uses the type's
			// Equals), so each action appears at most once.
			Assertion.Assert(!displayActions.Contains(displayAction));
			displayActions.Add(displayAction);
		}

		public void RemoveDisplayAction(ClassData displayAction)
		{
			displayActions.Remove(displayAction);
		}

		public ClassDataContainer PreselectionActions
		{
			get { return preselectionActions; }
		}

		public int ConditionsCount
		{
			get { if (conditions == null) { conditions = new List<EventConditionData>(); } return conditions.Count; }
		}

		public string Header
		{
			get { return header; }
			set 
			{
				header = value; 
			}
		}

		public bool Repeating
		{
			// The stored flag only counts for a root event with no child links. Example: repeating
			// is true but one choice has ChildEvent set, so this returns false; it also returns
			// false once any parent is registered.
			get { return repeating && !HasChildren() && IsRoot; }
			set { repeating = value; }
		}

		#region Parent Checks

		/// <summary>
		/// Records one incoming link from a choice of another event; duplicates are not checked, so
		/// adding the same pair twice takes two DisconnectFromParent calls to remove.
		/// </summary>
		public void AddParent(string eventId, string choiceId)
		{
			EventParentData parentData = new EventParentData();
			parentData.EventId = eventId;
			parentData.ChoiceId = choiceId;
			if (parents == null)
			{
				parents = new List<EventParentData>();
			}
			parents.Add(parentData);
		}
		
		public void DisconnectFromParent(string eventId, string choiceId)
		{
			// The HasParent guard ensures the loop below finds a match, so index is never -1 when
			// RemoveAt runs; it also covers a null or empty parents list.
			if (!HasParent(eventId, choiceId))
			{
				return;
			}

			int index = -1;

			for (int i = 0; i < parents.Count; i++)
			{
				EventParentData parent = parents[i];
				if (parent.EventId.Equals(eventId) && parent.ChoiceId.Equals(choiceId))
				{
					index = i;
					break;
				}
			}

			parents.RemoveAt(index);
		}

		public bool HasParent(string eventId, string choiceId)
		{
			// IsRoot creates the parents list when it is null, so the loop below never sees a null
			// list.
			if (IsRoot)
			{
				return false;
			}
			
			for (int i = 0; i < parents.Count; i++)
			{
				EventParentData parent = parents[i];
				if (parent.EventId.Equals(eventId) && parent.ChoiceId.Equals(choiceId))
				{
					return true;
				}
			}
			
			return false;
		}

		public bool HasChildren()
		{
			// Uses ChoiceCount rather than choices.Count so a null choices list counts as no
			// children; a choice is a child link when its ChildEvent is non-empty.
			for (int i = 0; i < ChoiceCount; i++)
			{
				EventChoiceData choiceData = GetChoiceAt(i);
				if (!String.IsNullOrEmpty(choiceData.ChildEvent))
				{
					return true;
				}
			}
			
			return false;
		}

		public bool IsRoot
		{
			// Unlike ParentCount, this getter allocates the list when it is null; a root is an
			// event that no choice leads into.
			get { if (parents == null) { parents = new List<EventParentData>(); } return parents.Count == 0; }
		}

		#endregion

		public int ParentCount
		{
			get { if (parents == null) { return 0; } return parents.Count; }
		}

		public EventParentData GetParentAt(int index)
		{
			return parents[index];
		}

		public Vector2 GraphPosition
		{
			get { return graphPosition; }
			set { graphPosition = value; }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}
				
		#region Transient Values

		public bool RenameMode
		{
			get { return renameMode; }
			set { renameMode = value; }
		}

		/// <summary>
		/// Neither this nor renameMode carries SerializeField, so both return to their defaults
		/// when the data is reloaded.
		/// </summary>
		public string TemporaryId
		{
			get { return temporaryId; }
			set { temporaryId = value; }
		}

		#endregion

		public bool ForceOpenWhenConditionsApply
		{
			get { return forceOpenWhenConditionsApply; }
			set { forceOpenWhenConditionsApply = value; }
		}

		public EventConditionData GetConditionAt(int index)
		{
			return conditions[index];
		}

		public void AddCondition(EventConditionData condition)
		{
			Assertion.Assert(!conditions.Contains(condition));
			conditions.Add(condition);
		}

		public void RemoveCondition(EventConditionData condition)
		{
			conditions.Remove(condition);
		}

		public void AddChoice(EventChoiceData choice)
		{
			// Choices are unique by ChoiceId, checked through ContainsChoice, while display
			// actions and conditions are checked only by Contains.
			Assertion.Assert(!ContainsChoice(choice.ChoiceId));
			choices.Add(choice);
		}

		public bool ContainsChoice(string choiceId)
		{
			for (int i = 0; i < choices.Count; i++)
			{
				if (GetChoiceAt(i).ChoiceId.Equals(choiceId))
				{
					return true;
				}
			}

			return false;
		}

		public void Remove(EventChoiceData choice)
		{
			choices.Remove(choice);
		}

		public void MoveUp(EventChoiceData choice)
		{
			// ResolveIndex compares by reference, so the exact instance held in the list must be
			// passed; the first choice stays where it is.
			int index = ResolveIndex(choice);
			if (index == 0)
			{
				return;
			}

			SwapChoice(index, index - 1);
		}

		public void MoveDown(EventChoiceData choice)
		{
			int index = ResolveIndex(choice);
			// Example with three choices: index 2 is last (2 >= 3 - 1) and stays put; index 1
			// swaps with index 2.
			if ((index) >= choices.Count - 1)
			{
				return;
			}
			
			SwapChoice(index, index + 1);
		}

		public int ResolveIndex(EventChoiceData choice)
		{
			for (int i = 0; i < choices.Count; i++)
			{
				if (choices[i] == choice)
				{
					return i;
				}
			}

			Assertion.Assert(false, "The specified choice " + choice.ChoiceId + " is not a child of event " + EventId + ".");
			return -1;
		}

		private void SwapChoice(int a, int b)
		{
			EventChoiceData choice = choices[a];
			choices[a] = choices[b];
			choices[b] = choice;
		}

		public void MoveUpDisplayAction(ClassData displayAction)
		{
			// Same reference lookup and neighbour swap as MoveUp, applied to the display action
			// list.
			int index = ResolveClassDataIndex(displayActions, displayAction);
			if (index == 0)
			{
				return;
			}
			
			SwapClassData(displayActions, index, index - 1);
		}
		
		public void MoveDownDisplayAction(ClassData classData)
		{
			int index = ResolveClassDataIndex(displayActions, classData);
			if ((index) >= displayActions.Count - 1)
			{
				return;
			}
			
			SwapClassData(displayActions, index, index + 1);
		}
		
		private int ResolveClassDataIndex(List<ClassData> list, ClassData data)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] == data)
				{
					return i;
				}
			}
			
			Assertion.Assert(false, "The specified display action " + data.ClassName + " is not a child of event " + EventId + ".");
			return -1;
		}
		
		private void SwapClassData(List<ClassData> list, int a, int b)
		{
			ClassData data = list[a];
			list[a] = list[b];
			list[b] = data;
		}

		/// <summary>
		/// The expand flags below are serialized but hidden from the inspector, while temporaryId
		/// and renameMode are transient state.
		/// </summary>
		[SerializeField]
		private string eventId;
		[SerializeField]
		private string header;
		[SerializeField]
		private string type;
		[SerializeField]
		private string groupId;
		[SerializeField]
		private string rendererId;
		[SerializeField]
		private bool forceOpenWhenConditionsApply;
		[SerializeField]
		private List<EventParentData> parents;
		[SerializeField]
		private bool enabled = true;
		[SerializeField]
		private bool repeating = true;
		[SerializeField]
		private Vector2 graphPosition = new Vector2(STARTING_X, STARTING_Y);
		private string temporaryId = String.Empty;
		[SerializeField]
		private string text;
		[SerializeField]
		private string image;
		[SerializeField]
		private NamedValueLibrary variables;
		[SerializeField]
		private List<ClassData> displayActions;
		[SerializeField]
		private List<EventConditionData> conditions;
		[SerializeField]
		private List<EventChoiceData> choices;
		[SerializeField]
		private ClassDataContainer preselectionActions;
		[SerializeField, HideInInspector]
		private bool expanded;
		[SerializeField, HideInInspector]
		private bool expandVariables;
		[SerializeField, HideInInspector]
		private bool expandAddVariable;
		private bool renameMode;
		
		/// <summary>
		/// Builds a new EventData and copies each variable, display action, condition, preselection
		/// action and choice into a fresh object through CopyTo. Parents, graph position and
		/// transient values are not copied, so the clone starts as a root at the default position.
		/// </summary>
		public EventData Clone()
		{
			EventData clone = new EventData();
			clone.EventId = EventId;
			clone.Header = Header;
			clone.Type = Type;
			clone.GroupId = GroupId;
			clone.RendererId = RendererId;
			clone.Image = Image;
			clone.Text = Text;
            clone.Expanded = Expanded;
            clone.enabled = Enabled;
			// Reads the derived Repeating getter, so an original with children or parents writes
			// false into the clone's stored flag.
			clone.Repeating = Repeating;
			clone.ForceOpenWhenConditionsApply = ForceOpenWhenConditionsApply;

			//	Copy over variables.
			variables.CopyTo(clone.Variables);

			//	Copy over display actions.
			for (int i = 0; i < displayActions.Count; i++)
			{
				ClassData displayActionData = new ClassData();
				displayActions[i].CopyTo(displayActionData);
				clone.AddDisplayAction(displayActionData);
			}

			//	Copy over conditions.
			for (int i = 0; i < conditions.Count; i++)
			{
				EventConditionData conditionData = new EventConditionData();
				conditions[i].CopyTo(conditionData);
				clone.AddCondition(conditionData);
			}

			//	Copy over preselection actions.
			for (int i = 0; i < preselectionActions.Count; i++)
			{
				ClassData actionData = new ClassData();
				preselectionActions.GetAt(i).CopyTo(actionData);
				clone.PreselectionActions.Add(actionData);
			}

			//	Copy over choices.
			for (int i = 0; i < choices.Count; i++)
			{
				EventChoiceData choiceData = new EventChoiceData();
				choices[i].CopyTo(choiceData);
				// AddChoice asserts a unique ChoiceId, so the copy keeps the original's rule of
				// one choice per id.
				clone.AddChoice(choiceData);
			}

			return clone;
		}
	}
}
