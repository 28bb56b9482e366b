using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common.Query;
using MultiFrameGeneticAlgorithm;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// It adds new considerations to a strategy.
	/// </summary>
	internal class AddConsiderationMutator : Mutator
	{
		/// <summary>
		/// Chance, per scorer, of gaining one new consideration in a single Mutate call.
		/// </summary>
		private const         float         PROBABILITY        = 0.4f;
		/// <summary>
		/// Only properties of exactly this type become child considerations; a property typed as a
		/// derived type does not.
		/// </summary>
		private static readonly Type        CONSIDERATION_TYPE = typeof(ITaskConsideration);

		private readonly List<Type> considerationTypes = new List<Type>();

		/// <summary>
		/// Creates a new mutator.
		/// </summary>
		public AddConsiderationMutator()
		{
			// Collects every concrete subclass of TaskConsiderationAdapter in its assembly,
			// leaving out the exception types so they are never added. The adapter itself is not
			// collected, since IsSubclassOf is false for the same type.
			Type scorerAdapterType = typeof(TaskConsiderationAdapter);
			Type[] allTypes        = Assembly.GetAssembly(scorerAdapterType).GetTypes();
			foreach (Type currentType in allTypes)
			{
				if (currentType.IsSubclassOf(scorerAdapterType) && !currentType.IsAbstract && !AiOptimization.MUTATION_EXCEPTION_TYPES.Contains(currentType))
				{
					considerationTypes.Add(currentType);
				}
			}
		}

		/// <summary>
		/// Mutates the specified individual by adding considerations.
		/// </summary>
		public void Mutate(Individual individual)
		{
			// The genome must be a ScorerSetData. Each scorer is tested on its own, so with ten
			// scorers about four gain a consideration.
			ScorerSetData data = individual.Genome as ScorerSetData;

			for (int i = 0; i < data.ScorerCount; ++i)
			{
				ScorerData scorer = data.GetScorerAt(i);

				if (Comparison.TolerantLesserThanOrEquals(UnityEngine.Random.value, PROBABILITY))
				{
					AddRandomConsideration(scorer);
				}
			}
		}

		/// <summary>
		/// Adds a new consideration to a scorer.
		/// </summary>
		private void AddRandomConsideration(ScorerData scorer)
		{
			scorer.Add(CreateRandomConsideration());
		}

		/// <summary>
		/// Creates a random consideration.
		/// </summary>
		private ConsiderationData CreateRandomConsideration()
		{
			Type type = ResolveRandomConsideration();
			// The name is the short type name, which UpdateVariableMutator later resolves as
			// "Game." plus this name.
			ConsiderationData ret = new ConsiderationData(type.Name);

			PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
			foreach (PropertyInfo currentProperty in properties)
			{
				if (!Common.TypeUtils.IsVariableProperty(currentProperty))
				{
					continue;
				}

				// A property may become a variable, a child, or neither; the two checks filter
				// independently.
				CheckAddVariable(ret, currentProperty);
				CheckAddChild(ret, currentProperty);
			}

			return ret;
		}

		/// <summary>
		/// Checks if the property has to be converted to a variable.
		/// </summary>
		private void CheckAddVariable(ConsiderationData data, PropertyInfo property)
		{
			if (!Common.NamedValueLibrary.IsSupported(property.PropertyType))
			{
				return;
			}

			ConsiderationVariableData variable = new ConsiderationVariableData(property.PropertyType.Name, property.Name);
			AssignValue(variable, property);

			data.AddVariable(variable);
		}

		/// <summary>
		/// Checks if the property has to be converted to a child consideration.
		/// </summary>
		private void CheckAddChild(ConsiderationData data, PropertyInfo property)
		{
			if (property.PropertyType != CONSIDERATION_TYPE)
			{
				return;
			}

			// Recursive: each ITaskConsideration property gets a freshly drawn child, and
			// recursion stops only when the drawn types have no such property.
			ConsiderationData child = CreateRandomConsideration();
			child.Property = property.Name;

			data.AddChild(child);
		}

		/// <summary>
		/// Resolves a random consideration not in exception.
		/// </summary>
		private Type ResolveRandomConsideration()
		{
			// With an empty list, Random.Range(0, 0) would still yield index 0.
			Assertion.Assert(considerationTypes.Count > 0);
			Type ret = null;
			do
			{
				int index = UnityEngine.Random.Range(0, considerationTypes.Count);
				ret = considerationTypes[index];

				// Redraws until a type outside the exception list comes up.
				if (AiOptimization.MUTATION_EXCEPTION_TYPES.Contains(ret))
				{
					ret = null;
				}
			}
			while (ret == null);

			return ret;
		}

		/// <summary>
		/// Assigns a value to the variable.
		/// </summary>
		private void AssignValue(ConsiderationVariableData variable, PropertyInfo property)
		{
			// Integer Random.Range excludes the upper bound, so the default gives 0 to 99999 and a
			// range attribute gives StartValue to EndValue - 1.
			if (Common.NamedValueType.INT.Label.Equals(variable.Type))
			{
				IntValueRange range = Common.TypeUtils.GetCustomAttribute<IntValueRange>(property);
				int value = 0;
				if (range == null)
				{
					value = UnityEngine.Random.Range(0, 100000);
				}
				else
				{
					value = UnityEngine.Random.Range(range.StartValue, range.EndValue);
				}

				variable.Value = value.ToString();
			}

			// Float Random.Range includes both bounds. Invariant culture keeps '.' as the decimal
			// separator whatever the machine locale.
			if (Common.NamedValueType.FLOAT.Label.Equals(variable.Type))
			{
				FloatValueRange range = Common.TypeUtils.GetCustomAttribute<FloatValueRange>(property);
				float value = 0;
				if (range == null)
				{
					value = UnityEngine.Random.Range(0, 100000);
				}
				else
				{
					value = UnityEngine.Random.Range(range.StartValue, range.EndValue);
				}

				variable.Value = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
		}
	}
}
