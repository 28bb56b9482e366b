namespace Game {
	/// <summary>
	/// A game variable (see GameVariablesQuery) read when its Value is asked, so instances can be static fields.
	/// </summary>
	public class IntGameVariable {
		private readonly string name;

		public IntGameVariable(string name) {
			this.name = name;
		}

		public int Value {
			get { return GameVariablesQuery.GetInt(this.name); }
		}
	}

	public class FloatGameVariable {
		private readonly string name;

		public FloatGameVariable(string name) {
			this.name = name;
		}

		public float Value {
			get { return GameVariablesQuery.GetFloat(this.name); }
		}
	}

	public class BoolGameVariable {
		private readonly string name;

		public BoolGameVariable(string name) {
			this.name = name;
		}

		public bool Value {
			get { return GameVariablesQuery.GetBool(this.name); }
		}
	}

	public class StringGameVariable {
		private readonly string name;

		public StringGameVariable(string name) {
			this.name = name;
		}

		public string Value {
			get { return GameVariablesQuery.Get(this.name); }
		}
	}
}
