/*
 * Disposable forward reader over query rows, giving field count, field names and string values.
 */
using System;
using Mono.Data.Sqlite;

namespace Velnotra {
    public interface QueryReader : IDisposable {
        bool Read();
        int FieldCount { get; }
        string GetFieldName(int fieldIndex);
        string GetString(int fieldIndex);
    }
}
