/*
 * Runs event actions described by action records. PrepareActions scans every choice of every event
 * in the data center and creates one instance per action class name. Each instance gets the
 * container and any controllers whose property type appears in the injection map. Execution,
 * checks, labels, icons and validation all reuse that single instance. Before each use they inject
 * the event's and the action's named variables, so values from the previous call do not linger.
 * PrepareActions has to run first: the other methods index eventActionMap directly and fail on a
 * class name that was never prepared.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Common;
using UnityEngine;

namespace Game
{
	internal class EventActionCenter
	{
		private IGameContainer container;
		private EventDataCenter dataCenter;
		/// <summary>
		/// Maps a property type to the object assigned to action properties of exactly that type.
		/// </summary>
		private readonly Dictionary<Type, object> injectionMap;

		/// <summary>
		/// Keyed by action class name. It holds one shared instance per class, however many choices
		/// use that class.
		/// </summary>
		private Dictionary<string, EventActionInstance> eventActionMap;

		/// <summary>
		/// A single report reused across choices and cleared before each choice is validated.
		/// </summary>
		private ValidationReport validationReport = new ValidationReport ();

		public EventActionCenter (EventDataCenter dataCenter, IGameContainer container, Dictionary<Type, object> injectionMap)
		{
			this.dataCenter = dataCenter;
			this.container = container;
			this.injectionMap = injectionMap;
			eventActionMap = new Dictionary<string, EventActionInstance> ();
		}

		private void PrepareActions (EventData data)
		{
			for (int j = 0; j < data.ChoiceCount; ++j)
			{
				var choice = data.GetChoiceAt (j);
				PrepareActions (choice);
			}
		}

		public void PrepareActions ()
		{
			var entries = dataCenter.Entries;
			var length = entries.Count;
			for (int i = 0; i < length; ++i)
			{
				var data = entries [i];
				PrepareActions (data);
			}
		}

		private void PrepareActions (EventChoiceData choice)
		{
			for (int j = 0; j < choice.ActionCount; ++j)
			{
				var actionData = choice.GetActionAt (j);
				// A class already prepared for an earlier choice is skipped, so later choices
				// reuse that instance.
				if (eventActionMap.ContainsKey (actionData.ClassName))
				{
					continue;
				}
				
				Type type = TypeUtils.GetType (actionData.ClassName);
				Assertion.AssertNotNull (type);

				var defaultConstructor = TypeUtils.ResolveEmptyConstructor (type);
				// The class must have a parameterless constructor and must derive from
				// EventAction, or this cast fails.
				var instance = (EventAction)defaultConstructor.Invoke (TypeUtils.EMPTY_PARAMETERS);
				instance.Container = container;

				InjectControllers (type, instance);

				var instanceData = new EventActionInstance (type, instance);
				eventActionMap [actionData.ClassName] = instanceData;
			}
		}

		private void InjectControllers (Type type, EventAction instance)
		{
			// Only public instance properties are considered, and the match is on the exact
			// property type. A property typed as a base class of a map key is left unset.
			var properties = type.GetProperties (BindingFlags.Instance | BindingFlags.Public);
			foreach (var pi in properties)
			{
				object controller = null;
				if (injectionMap.TryGetValue (pi.PropertyType, out controller))
				{
					pi.SetValue (instance, controller, null);
				}
			}
		}

		public void ExecuteAction (EventData parentEvent, EventActionData actionData, CandidateViewModel currentCandidate)
		{
			// Resolve the class instance.
			var actionInstance = eventActionMap [actionData.ClassName];

			// Inject the parent candidate.
			actionInstance.Instance.CurrentCandidate = currentCandidate;

			// 2 way injection.
			NamedValueUtils.InjectNamedProperties (parentEvent.Variables,
												   actionData.Variables,
												   actionInstance.Type,
												   actionInstance.Instance);

			// Execute.
			actionInstance.Instance.Execute ();
		}

		public bool CanExecuteAction (EventData parentEvent, EventActionData actionData, CandidateViewModel currentCandidate, out string reason)
		{
			// Resolve the class instance.
			var actionInstance = eventActionMap [actionData.ClassName];

			// Inject the parent candidate.
			actionInstance.Instance.CurrentCandidate = currentCandidate;

			// 2 way injection.
			NamedValueUtils.InjectNamedProperties (parentEvent.Variables,
												   actionData.Variables,
												   actionInstance.Type,
												   actionInstance.Instance);

			// Execute.
			return actionInstance.Instance.CanExecute (out reason);
		}

		/// <summary>
		/// Unlike ExecuteAction and CanExecuteAction, this path sets no candidate. The instance
		/// keeps the CurrentCandidate from whichever call set it last.
		/// </summary>
		public string GenerateEffectLabel (EventData parentEvent, EventActionData actionData)
		{
			// Resolve the class instance.
			var actionInstance = eventActionMap [actionData.ClassName];

			// 2 way injection.
			NamedValueUtils.InjectNamedProperties (parentEvent.Variables,
												   actionData.Variables,
												   actionInstance.Type,
												   actionInstance.Instance);

			// Execute.
			return actionInstance.Instance.GenerateEffectLabel ();
		}

		public Sprite GetIconSprite (EventData parentEvent, EventActionData actionData)
		{
			// Resolve the class instance.
			var actionInstance = eventActionMap [actionData.ClassName];

			// 2 way injection.
			NamedValueUtils.InjectNamedProperties (parentEvent.Variables,
												   actionData.Variables,
												   actionInstance.Type,
												   actionInstance.Instance);

			return actionInstance.Instance.GetIconSprite ();
		}

		public string GetIconHoverText (EventData parentEvent, EventActionData actionData)
		{
			// Resolve the class instance.
			var actionInstance = eventActionMap [actionData.ClassName];

			// 2 way injection.
			NamedValueUtils.InjectNamedProperties (parentEvent.Variables,
												   actionData.Variables,
												   actionInstance.Type,
												   actionInstance.Instance);

			return actionInstance.Instance.GetIconHoverText ();
		}

		public void Validate ()
		{
			// Each choice is validated separately. A choice with problems raises an assertion
			// naming it as eventId.choiceId, followed by the generated report.
			for (int i = 0; i < dataCenter.Entries.Count; ++i)
			{
				var eventData = dataCenter.Entries [i];
				for (int j = 0; j < eventData.ChoiceCount; ++j)
				{
					var choiceData = eventData.GetChoiceAt (j);
					validationReport.Clear ();

					ValidateChoice (eventData, choiceData);

					if (validationReport.ReportCount > 0)
					{
						Assertion.Assert (false,
										  string.Format ("Event validation error found event \"{0}.{1}\": {2}",
														 eventData.EventId,
														 choiceData.ChoiceId,
														 validationReport.GenerateReport ()
										  )
						);
					}
				}
			}
		}

		private void ValidateChoice (EventData eventData, EventChoiceData choiceData)
		{
			for (int i = 0; i < choiceData.ActionCount; ++i)
			{
				var action = choiceData.GetActionAt (i);
				ValidateAction (eventData, action);
			}
		}

		private void ValidateAction (EventData eventData, EventActionData actionData)
		{
			var actionInstance = eventActionMap [actionData.ClassName];

			// Variables are injected first, so the validator attributes inspect the values this
			// action would actually run with.
			NamedValueUtils.InjectNamedProperties (eventData.Variables,
			                                       actionData.Variables,
			                                       actionInstance.Type,
			                                       actionInstance.Instance);

			var properties = actionInstance.Type.GetProperties (BindingFlags.Public | BindingFlags.Instance);
			foreach (var pi in properties)
			{
				// Only variable properties whose type the named value library supports are
				// checked. Injected controllers and other properties are skipped.
				if (!TypeUtils.IsVariableProperty (pi))
				{
					continue;
				}

				if (!NamedValueLibrary.IsSupported (pi.PropertyType))
				{
					continue;
				}
				
				var attributes = Attribute.GetCustomAttributes (pi);
				foreach (var at in attributes)
				{
					if (at is EventValidatorAttribute)
					{
						var eventAttribute = at as EventValidatorAttribute;
						eventAttribute.Validate (validationReport, pi, actionInstance.Instance);
					}
				}
			}
		}
	}
}
