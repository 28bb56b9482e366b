namespace Common {
	/// <summary>
	/// A test on an instance.
	/// </summary>
	public interface ICondition<T> {
		bool IsMet(T instance);
	}
}
