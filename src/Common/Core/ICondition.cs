/*
 * A test of whether a given instance of T meets a condition.
 */
namespace Common {
	public interface ICondition<T> {
		bool IsMet(T instance);
	}
}
