/*
 * Wraps an SQLite connection with open, begin/commit/rollback, query, close and dispose calls, and
 * exposes the raw Mono connection.
 */
using Mono.Data.Sqlite;
using System;

namespace Velnotra {
    public interface Connection : IDisposable {
        void Open();

        void Begin();
        void Commit();
        void Rollback();

        void ExecuteNonQuery(string query);
        QueryReader ExecuteQuery(string query);

        void Close();

        SqliteConnection RawConnection { get; }
    }
}
