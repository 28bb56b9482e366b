using System;

namespace Common {
	/// <summary>
	/// The range an int variable property may take (read by the AI optimization mutators).
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class IntValueRange : Attribute {
		private readonly int startValue;
		private readonly int endValue;

		public IntValueRange(int startValue, int endValue) {
			this.startValue = startValue;
			this.endValue = endValue;
		}

		public int StartValue {
			get { return this.startValue; }
		}

		public int EndValue {
			get { return this.endValue; }
		}
	}

	/// <summary>
	/// The range a float variable property may take.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class FloatValueRange : Attribute {
		private readonly float startValue;
		private readonly float endValue;

		public FloatValueRange(float startValue, float endValue) {
			this.startValue = startValue;
			this.endValue = endValue;
		}

		public float StartValue {
			get { return this.startValue; }
		}

		public float EndValue {
			get { return this.endValue; }
		}
	}
}
