namespace Common.Query {
	/// <summary>
	/// Where a resolver puts the answer of a query.
	/// </summary>
	public interface IMutableQueryResult {
		void Set(object value);
	}
}
