/*
 * An interface for code that takes items of type T one at a time through Visit.
 */
namespace Common.Utils {
	public interface IVisitor<T> {
		void Visit(T item);
	}
}
