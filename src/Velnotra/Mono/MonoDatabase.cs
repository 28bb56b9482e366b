using Mono.Data.Sqlite;

namespace Velnotra.Mono {
    /// <summary>
    /// A SQLite database file reached through Mono.Data.Sqlite.
    /// </summary>
    public class MonoDatabase : Database {
        private readonly string path;

        public MonoDatabase(string path) {
            this.path = path;
        }

        public Connection RequestConnection() {
            return new MonoSqliteConnection(RequestRawConnection());
        }

        /// <summary>
        /// A new, closed connection to the file.
        /// </summary>
        public SqliteConnection RequestRawConnection() {
            return new SqliteConnection(string.Format("Data Source={0};Version=3;", path));
        }
    }
}
