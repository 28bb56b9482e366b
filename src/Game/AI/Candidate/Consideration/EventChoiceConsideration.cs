/*
 * Base for the event-choice considerations. Its helpers read a named int, float or string from an
 * action's variables, following it to an event-level variable when the action's entry points
 * elsewhere. Each lookup asserts the variable exists.
 */
using UnityEngine;
using Common;
using UtilityBrain;

namespace Game {
	internal abstract class EventChoiceConsideration : ConsiderationAdapter {
		protected EventChoiceConsideration() {
		}

		/// <summary>
		/// Example: an action's "amount" with UseOtherHolder set and holder name "x" returns the
		/// event's integer "x"; otherwise the action's own value.
		/// </summary>
		protected static int ResolveInt(EventData eventData, EventActionData actionData, string varName) {
			NamedInt namedInt = actionData.Variables.Integers.Get(varName);
			Assertion.AssertNotNull(namedInt, varName);
			if (namedInt.UseOtherHolder) {
				NamedInt namedInt2 = eventData.Variables.Integers.Get(namedInt.OtherHolderName);
				Assertion.AssertNotNull(namedInt2, namedInt.OtherHolderName);
				return namedInt2.Value;
			}
			return namedInt.Value;
		}

		/// <summary>
		/// Same resolution as ResolveInt, over float variables.
		/// </summary>
		protected static float ResolveFloat(EventData eventData, EventActionData actionData, string varName) {
			NamedFloat namedFloat = actionData.Variables.Floats.Get(varName);
			Assertion.AssertNotNull(namedFloat, varName);
			if (namedFloat.UseOtherHolder) {
				NamedFloat namedFloat2 = eventData.Variables.Floats.Get(namedFloat.OtherHolderName);
				Assertion.AssertNotNull(namedFloat2, namedFloat.OtherHolderName);
				return namedFloat2.Value;
			}
			return namedFloat.Value;
		}

		/// <summary>
		/// Same resolution as ResolveInt, over string variables.
		/// </summary>
		protected static string ResolveString(EventData eventData, EventActionData actionData, string varName) {
			NamedString namedString = actionData.Variables.Strings.Get(varName);
			Assertion.AssertNotNull(namedString, varName);
			if (namedString.UseOtherHolder) {
				NamedString namedString2 = eventData.Variables.Strings.Get(namedString.OtherHolderName);
				Assertion.AssertNotNull(namedString2, namedString.OtherHolderName);
				return namedString2.Value;
			}
			return namedString.Value;
		}
	}
}
