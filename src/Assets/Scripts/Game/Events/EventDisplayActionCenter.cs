/*
 * Runs and validates event display actions, which are named by class and built through reflection.
 * Each class name maps to one cached instance made with its parameterless constructor and reused
 * on every later call, so Execute and Validate share instances and inject properties before each
 * use. Execute injects the parent event's variables together with the action's own variables, then
 * runs the action against the events system. Validate walks every entry's display actions and
 * reports the failures that validator attributes find on the action's properties.
 */
using System;
using System.Collections.Generic;
using Common;

namespace Game
{
	public class EventDisplayActionCenter
	{
		public EventDisplayActionCenter(EventDataCenter dataCenter)
		{
			this.dataCenter = dataCenter;
			cachedMap = new Dictionary<string, CachedInstance<EventDisplayAction>>();
		}

		public void Execute(NamedValueLibrary parentVariables,
		                      ClassData displayActionData,
		                      EventsSystemViewModel eventsSystem)
		{
			CachedInstance<EventDisplayAction> cachedInstance = ResolveCachedInstance(displayActionData.ClassName);
			NamedValueUtils.InjectNamedProperties(parentVariables, 
			                                      displayActionData.Variables, 
			                                      cachedInstance.Type, 
			                                      cachedInstance.Instance);
			cachedInstance.Instance.Execute(eventsSystem);
		}

		private CachedInstance<EventDisplayAction> ResolveCachedInstance(string className)
		{
			CachedInstance<EventDisplayAction> cachedInstance = null;
			// On a miss the type is resolved by name, asserted non-null and built once; the cast
			// requires the class to derive from EventDisplayAction.
			if (!cachedMap.TryGetValue(className, out cachedInstance))
			{
				Type type = TypeUtils.GetType(className);
				Assertion.AssertNotNull(type);
				System.Reflection.ConstructorInfo constructor = TypeUtils.ResolveEmptyConstructor(type);
				EventDisplayAction instance = (EventDisplayAction)constructor.Invoke(TypeUtils.EMPTY_PARAMETERS);
				cachedInstance = new CachedInstance<EventDisplayAction>(type, instance);
				cachedMap[className] = cachedInstance;
			}
			
			return cachedInstance;
		}

		public void Validate()
		{
			for (int i = 0; i < dataCenter.Entries.Count; i++)
			{
				EventData eventData = dataCenter.Entries[i];
				for (int j = 0; j < eventData.DisplayActionsCount; j++)
				{
					ClassData displayActionData = eventData.GetDisplayActionAt(j);
					ValidateDisplayAction(eventData, displayActionData);
				}
			}
		}

		private void ValidateDisplayAction(EventData eventData, ClassData displayActionData)
		{
			CachedInstance<EventDisplayAction> cachedInstance = ResolveCachedInstance(displayActionData.ClassName);
			// Validation injects no parent variables, so only the action's own configured values
			// are checked.
			NamedValueUtils.InjectNamedProperties(null, 
			                                      displayActionData.Variables, 
			                                      cachedInstance.Type, 
			                                      cachedInstance.Instance);
			// The shared report is cleared for each action, so each assertion lists only this
			// action's problems.
			validationReport.Clear();
			
			var properties = cachedInstance.Type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
			for (int k = 0; k < properties.Length; k++)
			{
				System.Reflection.PropertyInfo property = properties[k];
				// Only properties that TypeUtils treats as variable properties, and whose type
				// NamedValueLibrary supports, are validated; each EventValidatorAttribute on such
				// a property adds its findings to the report.
				if (!TypeUtils.IsVariableProperty(property))
				{
					continue;
				}
				
				if (!NamedValueLibrary.IsSupported(property.PropertyType))
				{
					continue;
				}
				
				Attribute[] attributes = Attribute.GetCustomAttributes(property);
				for (int f = 0; f < attributes.Length; f++)
				{
					if (attributes[f] is EventValidatorAttribute)
					{
						((EventValidatorAttribute)attributes[f]).Validate(validationReport, property, cachedInstance.Instance);
					}
				}
			}
			
			if (validationReport.ReportCount > 0)
			{
				Assertion.Assert(false, "Event validation error found event \"" + eventData.EventId + "." + displayActionData.ClassName + "\": " + validationReport.GenerateReport());
			}
		}

		private EventDataCenter dataCenter;
		private Dictionary<string, CachedInstance<EventDisplayAction>> cachedMap;
		private ValidationReport validationReport = new ValidationReport();
	}
}
