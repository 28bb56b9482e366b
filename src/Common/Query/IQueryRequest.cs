namespace Common.Query {
	/// <summary>
	/// A query in progress: its id and the named parameters its resolver reads.
	/// </summary>
	public interface IQueryRequest {
		string QueryId { get; }

		void AddParameter(string key, object value);

		object GetParameter(string key);
	}
}
