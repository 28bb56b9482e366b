using System.Collections.Generic;

namespace Common.Query {
	// Providers register a resolver under an id; callers Start() a request, add parameters and Complete() it,
	// or Query() when there are no parameters.
	public static class QuerySystem {
		private class Request : IQueryRequest, IMutableQueryResult {
			private readonly string queryId;
			private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
			private object result;

			public Request(string queryId) {
				this.queryId = queryId;
			}

			public string QueryId {
				get { return this.queryId; }
			}

			public void AddParameter(string key, object value) {
				this.parameters[key] = value;
			}

			public object GetParameter(string key) {
				object value;
				Assertion.Assert(this.parameters.TryGetValue(key, out value), "Query " + this.queryId + " has no parameter " + key);
				return value;
			}

			public void Set(object value) {
				this.result = value;
			}

			public object Result {
				get { return this.result; }
			}
		}

		private static readonly Dictionary<string, QueryResultResolver> resolvers = new Dictionary<string, QueryResultResolver>();

		public static void RegisterResolver(string queryId, QueryResultResolver resolver) {
			// a later registration replaces the earlier one
			resolvers[queryId] = resolver;
		}

		public static void RemoveResolver(string queryId) {
			resolvers.Remove(queryId);
		}

		public static bool HasResolver(string queryId) {
			return resolvers.ContainsKey(queryId);
		}

		public static IQueryRequest Start(string queryId) {
			return new Request(queryId);
		}

		public static T Complete<T>(IQueryRequest request) {
			QueryResultResolver resolver;
			Assertion.Assert(resolvers.TryGetValue(request.QueryId, out resolver), "No resolver for query " + request.QueryId);

			Request concrete = (Request)request;
			resolver(request, concrete);

			// a resolver that sets nothing (or null) answers the default value
			if(concrete.Result == null) {
				return default(T);
			}
			return (T)concrete.Result;
		}

		public static T Query<T>(string queryId) {
			return Complete<T>(Start(queryId));
		}
	}
}
