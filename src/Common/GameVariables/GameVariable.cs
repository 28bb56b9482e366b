/*
 * Named, typed settings whose value is fetched by calling a read function with the name each time
 * Value is read. The typed subclasses bind that function to GameVariablesQuery's getters for int,
 * float, bool and string.
 */
using System;

namespace Game {
	// Read when its Value is asked, so instances can be static fields.
	public abstract class GameVariable<T> {
		private readonly string name;
		private readonly Func<string, T> read;

		protected GameVariable(string name, Func<string, T> read) {
			this.name = name;
			this.read = read;
		}

		public T Value {
			// Nothing is cached here: each read goes through the query, which loads the file only
			// once.
			get { return this.read(this.name); }
		}
	}

	public class IntGameVariable : GameVariable<int> {
		public IntGameVariable(string name) : base(name, GameVariablesQuery.GetInt) {
		}
	}

	public class FloatGameVariable : GameVariable<float> {
		public FloatGameVariable(string name) : base(name, GameVariablesQuery.GetFloat) {
		}
	}

	public class BoolGameVariable : GameVariable<bool> {
		public BoolGameVariable(string name) : base(name, GameVariablesQuery.GetBool) {
		}
	}

	public class StringGameVariable : GameVariable<string> {
		public StringGameVariable(string name) : base(name, GameVariablesQuery.Get) {
		}
	}
}
