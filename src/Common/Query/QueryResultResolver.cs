/*
 * Called by QuerySystem.Complete with the request; the resolver answers through result.Set.
 */
namespace Common.Query {
	public delegate void QueryResultResolver(IQueryRequest request, IMutableQueryResult result);
}
