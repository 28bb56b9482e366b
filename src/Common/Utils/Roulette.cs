using System.Collections.Generic;

namespace Common.Utils {
	// Each with a chance proportional to its weight.
	public class Roulette<T> {
		private readonly List<T> items = new List<T>();
		private readonly List<float> weights = new List<float>();
		private float totalWeight;

		public void Add(T item, float weight) {
			this.items.Add(item);
			this.weights.Add(weight);
			this.totalWeight += weight;
		}

		public void Clear() {
			this.items.Clear();
			this.weights.Clear();
			this.totalWeight = 0;
		}

		public T SelectRandom() {
			Assertion.Assert(this.items.Count > 0, "Roulette has no items");

			float spin = UnityEngine.Random.Range(0f, this.totalWeight);
			float sum = 0;
			for(int i = 0; i < this.items.Count; ++i) {
				sum += this.weights[i];
				if(spin < sum) {
					return this.items[i];
				}
			}

			// rounding (or a spin equal to the total) lands on the last item that has a weight
			for(int i = this.items.Count - 1; i > 0; --i) {
				if(this.weights[i] > 0) {
					return this.items[i];
				}
			}
			return this.items[0];
		}
	}
}
