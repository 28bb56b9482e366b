using System;

namespace Game
{
	/// <summary>
	/// Configuration values for AI optimization.
	/// </summary>
	public static class AiOptimization
	{
		/// <summary>
		/// The types that can not be changed.
		/// </summary>
		public static readonly Type[] MUTATION_EXCEPTION_TYPES = new Type[]
		{
			typeof(BlockadedDistrictConsideration),
			typeof(TerrorizedConsideration),
			typeof(BonusTuningConsideration),
			typeof(MinimumBudgetConsideration),
			typeof(CanAffordLogisticsConsideration),
			typeof(HasSignificantFundsConsideration),
			typeof(ReputationFullConsideration),
			typeof(RelationshipFullConsideration),
			typeof(ConcernFullConsideration)
		};

		/// <summary>
		/// The variable that holds whether the ai optimization
		/// mode is on. Used for optimizing the ai.
		/// </summary>
		private static readonly BoolGameVariable aiOptimizationMode = new BoolGameVariable("AiOptimizationMode");

		/// <summary>
		/// Checks whether a consideration is in the exceptions list.
		/// </summary>
		public static bool IsInExceptionTypes(string considerationName)
		{
			// Matches by short type name with ordinal comparison, the form in which
			// AddConsiderationMutator stores consideration names. Listed types are never added or
			// removed by the mutators, and crossover skips them when drawing.
			for (int i = 0; i < MUTATION_EXCEPTION_TYPES.Length; ++i)
			{
				if (MUTATION_EXCEPTION_TYPES[i].Name.Equals(considerationName))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Checks if it is optimization mode.
		/// </summary>
		public static bool IsAiOptimizationMode()
		{
			return aiOptimizationMode.Value;
		}
	}
}
