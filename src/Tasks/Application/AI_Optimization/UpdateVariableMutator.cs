/*
 * Mutates an individual by rescaling numeric variables. Five scorers are drawn at random, with
 * repeats allowed. In each one, every consideration outside a local four-type exception list has
 * each of its variables rescaled with probability 0.4. A rescale multiplies the stored value by a
 * random factor between 0.5 and 2 and clamps the result to the property's range attribute when one
 * exists. The property is read through reflection on the Game type named after the consideration.
 */
using System;
using Common;
using MultiFrameGeneticAlgorithm;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// A mutator that updates variables.
	/// </summary>
	internal class UpdateVariableMutator : Mutator
	{
		private const float PROBABILITY = 0.4f;

		private static readonly Type[] EXCEPTION_TYPES = new Type[]
		{
			typeof(BlockadedDistrictConsideration),
			typeof(TerrorizedConsideration),
			typeof(BonusTuningConsideration),
			typeof(MinimumBudgetConsideration)
		};

		/// <summary>
		/// Creates a new mutator.
		/// </summary>
		public UpdateVariableMutator()
		{
		}

		/// <summary>
		/// Mutates the specified individual.
		/// </summary>
		public void Mutate(Individual individual)
		{
			ScorerSetData data = individual.Genome as ScorerSetData;

			const int candidateCount = 5;
			for (int i = 0; i < candidateCount; ++i)
			{
				int scorerIndex = UnityEngine.Random.Range(0, data.ScorerCount);
				ScorerData scorer = data.GetScorerAt(scorerIndex);

				UpdateVariable(scorer);
			}
		}

		/// <summary>
		/// Updates the variables of every consideration of the scorer.
		/// </summary>
		private void UpdateVariable(ScorerData scorer)
		{
			for (int i = 0; i < scorer.ConsiderationCount; ++i)
			{
				ConsiderationData consideration = scorer.GetConsiderationAt(i);
				UpdateVariables(consideration);
			}
		}

		/// <summary>
		/// Updates the variables of the consideration.
		/// </summary>
		private void UpdateVariables(ConsiderationData consideration)
		{
			if (consideration.VariableCount == 0 || IsInExceptions(consideration.Name))
			{
				return;
			}

			// Variable names are looked up as public properties of this type to find their range
			// attributes.
			Type considerationType = Common.TypeUtils.GetType("Game." + consideration.Name);

			for (int i = 0; i < consideration.VariableCount; ++i)
			{
				// Random.value lies in [0, 1], so draws above 0.4 skip a variable, and about 40
				// percent of variables are changed.
				if (UnityEngine.Random.value > PROBABILITY)
				{
					continue;
				}

				ConsiderationVariableData variable = consideration.GetVariableAt(i);
				UpdateVariable(variable, considerationType);
			}
		}

		private void UpdateVariable(ConsiderationVariableData variable, Type considerationType)
		{
			System.Reflection.PropertyInfo property = considerationType.GetProperty(variable.Name);
			Assertion.AssertNotNull(property);
			if (Common.NamedValueType.INT.Label.Equals(variable.Type))
			{
				// The cast truncates: 10 times 1.37 gives 13, and a value of 0 stays 0 unless the
				// range starts above zero.
				int value = (int)(UnityEngine.Random.Range(0.5f, 2f) * variable.ValueAsInt);
				Common.IntValueRange range = Common.TypeUtils.GetCustomAttribute<Common.IntValueRange>(property);
				if (range != null)
				{
					// Example with a range of 1 to 50: 40 times 2 gives 80, which is clamped to
					// 50.
					value = Mathf.Clamp(value, range.StartValue, range.EndValue);
				}
				variable.Value = value.ToString();
			}

			if (Common.NamedValueType.FLOAT.Label.Equals(variable.Type))
			{
				float value = UnityEngine.Random.Range(0.5f, 2f) * variable.ValueAsFloat;
				Common.FloatValueRange range = Common.TypeUtils.GetCustomAttribute<Common.FloatValueRange>(property);
				if (range != null)
				{
					value = Mathf.Clamp(value, range.StartValue, range.EndValue);
				}
				// Written back with invariant culture, so the decimal separator is a dot.
				variable.Value = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		private static bool IsInExceptions(string considerationName)
		{
			for (int i = 0; i < EXCEPTION_TYPES.Length; ++i)
			{
				if (EXCEPTION_TYPES[i].Name.Equals(considerationName))
				{
					return true;
				}
			}

			return false;
		}
	}
}
