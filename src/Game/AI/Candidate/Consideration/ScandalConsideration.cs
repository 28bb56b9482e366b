/*
 * Shared scandal penalty: more scandals shrink the multiplier, and totals above the threshold get
 * a negative rank.
 */
using UnityEngine;
using UtilityBrain;

namespace Game {
	internal abstract class ScandalConsideration : EventChoiceConsideration {
		private readonly int scandalThreshold;

		public ScandalConsideration(int scandalThreshold) {
			this.scandalThreshold = scandalThreshold;

		}

		protected void ComputeUtilities(int currentScandals, int scandalsToAdd) {
			// Example: 1 current plus 1 added gives 1/3; with threshold 3, a total of 5 gives rank
			// -2.
			Multiplier = 1.0f / (currentScandals + scandalsToAdd + 1);
			if (currentScandals + scandalsToAdd > scandalThreshold) {
				Rank = ((currentScandals + scandalsToAdd) - scandalThreshold) * -1;
			}
		}
	}
}
