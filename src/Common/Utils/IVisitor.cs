namespace Common.Utils {
	/// <summary>
	/// Receives each item of a traversal.
	/// </summary>
	public interface IVisitor<T> {
		void Visit(T item);
	}
}
