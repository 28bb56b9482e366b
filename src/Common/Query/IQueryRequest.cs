/*
 * A query id plus named parameters, handed to that id's resolver.
 */
namespace Common.Query {
	public interface IQueryRequest {
		string QueryId { get; }

		void AddParameter(string key, object value);

		object GetParameter(string key);
	}
}
