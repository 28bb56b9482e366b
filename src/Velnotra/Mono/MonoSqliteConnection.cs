/*
 * Wraps a SqliteConnection as a Connection and tracks one transaction in a field. Open must come
 * before Begin or any query; Commit or Rollback ends the transaction, and Close or Dispose ends
 * the connection.
 */
using Mono.Data.Sqlite;

namespace Velnotra.Mono {
    public class MonoSqliteConnection : Connection {
        private readonly SqliteConnection connection;
        private System.Data.Common.DbTransaction transaction;

        public MonoSqliteConnection(SqliteConnection connection) {
            this.connection = connection;
        }

        public void Open() {
            connection.Open();
        }

        public void Begin() {
            transaction = connection.BeginTransaction();
        }

        /// <summary>
        /// Needs a prior Begin: with no transaction the field is null and this throws.
        /// </summary>
        public void Commit() {
            transaction.Commit();
            transaction.Dispose();
            transaction = null;
        }

        /// <summary>
        /// Unlike Commit, returns quietly when no transaction is open, e.g. on an error path before
        /// Begin.
        /// </summary>
        public void Rollback() {
            if (transaction == null) {
                return;
            }
            transaction.Rollback();
            transaction.Dispose();
            transaction = null;
        }

        public void ExecuteNonQuery(string query) {
            using (SqliteCommand command = new SqliteCommand(query, connection)) {
                command.ExecuteNonQuery();
            }
        }

        public QueryReader ExecuteQuery(string query) {
            // The reader owns the command's statement until it is disposed.
            SqliteCommand command = new SqliteCommand(query, connection);
            return new MonoQueryReader(command.ExecuteReader());
        }

        /// <summary>
        /// A pending transaction is disposed without a commit before the connection closes.
        /// </summary>
        public void Close() {
            if (transaction != null) {
                transaction.Dispose();
                transaction = null;
            }
            connection.Close();
        }

        /// <summary>
        /// Close runs first, so any transaction is released before the connection is disposed.
        /// </summary>
        public void Dispose() {
            Close();
            connection.Dispose();
        }

        public SqliteConnection RawConnection {
            get { return connection; }
        }
    }
}
