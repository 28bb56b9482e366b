/*
 * Write side of a query: the resolver stores its answer through Set.
 */
namespace Common.Query {
	public interface IMutableQueryResult {
		void Set(object value);
	}
}
