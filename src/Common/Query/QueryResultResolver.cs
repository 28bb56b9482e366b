namespace Common.Query {
	/// <summary>
	/// Answers a query: reads the request's parameters and sets the result.
	/// </summary>
	public delegate void QueryResultResolver(IQueryRequest request, IMutableQueryResult result);
}
