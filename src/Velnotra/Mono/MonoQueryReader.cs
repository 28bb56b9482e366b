/*
 * Wraps a SqliteDataReader as a QueryReader: Read moves to the next row and returns false once
 * none is left, fields are addressed by 0-based index below FieldCount, and Dispose releases the
 * reader.
 */
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace Velnotra.Mono {
    public class MonoQueryReader : QueryReader {
        private readonly SqliteDataReader reader;

        public MonoQueryReader(SqliteDataReader reader) {
            this.reader = reader;
        }

        public bool Read() {
            return reader.Read();
        }

        public int FieldCount {
            get { return reader.FieldCount; }
        }

        public string GetFieldName(int fieldIndex) {
            return reader.GetName(fieldIndex);
        }

        /// <summary>
        /// The value of the field as text, whatever its type (null for NULL).
        /// </summary>
        public string GetString(int fieldIndex) {
            if (reader.IsDBNull(fieldIndex)) {
                return null;
            }
            // Invariant culture keeps numbers culture-neutral, e.g. 1.5 stays "1.5" rather than
            // "1,5" under a comma-decimal locale.
            return Convert.ToString(reader.GetValue(fieldIndex), CultureInfo.InvariantCulture);
        }

        public void Dispose() {
            reader.Dispose();
        }
    }
}
