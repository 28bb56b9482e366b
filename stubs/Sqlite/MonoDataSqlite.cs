// Stand-in for Mono.Data.Sqlite (Mono's ADO.NET provider for SQLite): a thin layer over NuGet's Microsoft.Data.Sqlite.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.IO;

namespace Mono.Data.Sqlite {
	// Takes Mono's connection strings ("Data Source=file.db;Version=3;" or "URI=file:file.db") and hands on to
	// Microsoft.Data.Sqlite. As with Mono, Close() really closes the file (no pooling) and a command made without a
	// transaction joins the transaction open on its connection.
	public class SqliteConnection : Microsoft.Data.Sqlite.SqliteConnection {
		internal Microsoft.Data.Sqlite.SqliteTransaction openTransaction;

		public SqliteConnection(string connectionString) : base(connectionString) { }

		public override string ConnectionString {
			get { return base.ConnectionString; }
			set { base.ConnectionString = Translate(value); }
		}

		// Mono made an empty database file this way.
		public static void CreateFile(string databaseFileName) {
			using (File.Create(databaseFileName)) { }
		}

		public override Microsoft.Data.Sqlite.SqliteTransaction BeginTransaction(IsolationLevel isolationLevel, bool deferred) {
			openTransaction = base.BeginTransaction(isolationLevel, deferred);
			return openTransaction;
		}

		internal static string Translate(string connectionString) {
			if (string.IsNullOrEmpty(connectionString)) return connectionString;
			DbConnectionStringBuilder mono = new DbConnectionStringBuilder();
			mono.ConnectionString = connectionString;
			Microsoft.Data.Sqlite.SqliteConnectionStringBuilder ms = new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder();
			ms.Pooling = false;
			foreach (string key in mono.Keys) {
				string value = Convert.ToString(mono[key]);
				switch (key.ToLowerInvariant()) {
					case "version":
						break; // SQLite 3 is the only one.
					case "uri":
						ms.DataSource = value.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? value.Substring(5) : value;
						break;
					case "data source":
					case "datasource":
						ms.DataSource = value;
						break;
					default:
						// Microsoft.Data.Sqlite's builder throws an ArgumentException for a key it
						// does not know, so a Mono key such as Journal Mode or Synchronous fails
						// here, while Mono's connection accepted it.
						ms[key] = value;
						break;
				}
			}
			return ms.ConnectionString;
		}
	}

	public class SqliteCommand : Microsoft.Data.Sqlite.SqliteCommand {
		public SqliteCommand(string commandText, SqliteConnection connection) : base(commandText, connection) { }

		public new SqliteDataReader ExecuteReader() { return new SqliteDataReader(ExecuteReader(CommandBehavior.Default)); }

		// Every way of running the command comes through here or the two below.
		public override Microsoft.Data.Sqlite.SqliteDataReader ExecuteReader(CommandBehavior behavior) {
			JoinOpenTransaction();
			return base.ExecuteReader(behavior);
		}

		public override int ExecuteNonQuery() {
			JoinOpenTransaction();
			return base.ExecuteNonQuery();
		}

		public override object ExecuteScalar() {
			JoinOpenTransaction();
			return base.ExecuteScalar();
		}

		void JoinOpenTransaction() {
			SqliteConnection connection = Connection as SqliteConnection;
			if (Transaction != null || connection == null) return;
			Microsoft.Data.Sqlite.SqliteTransaction open = connection.openTransaction;
			// A committed or rolled back transaction lets go of its connection.
			if (open != null && open.Connection != null) Transaction = open;
		}
	}

	public class SqliteParameter : Microsoft.Data.Sqlite.SqliteParameter {
		public SqliteParameter(string parameterName, object value) : base(parameterName, value) { }
	}

	// Mono's reader, handing every call on to Microsoft's.
	public class SqliteDataReader : DbDataReader {
		readonly Microsoft.Data.Sqlite.SqliteDataReader reader;

		internal SqliteDataReader(Microsoft.Data.Sqlite.SqliteDataReader reader) { this.reader = reader; }

		public override bool Read() { return reader.Read(); }
		public override bool NextResult() { return reader.NextResult(); }
		public override void Close() { reader.Close(); }
		protected override void Dispose(bool disposing) {
			if (disposing) reader.Dispose();
			base.Dispose(disposing);
		}

		public override object this[int ordinal] { get { return reader[ordinal]; } }
		public override object this[string name] { get { return reader[name]; } }
		public override int Depth { get { return reader.Depth; } }
		public override int FieldCount { get { return reader.FieldCount; } }
		public override bool HasRows { get { return reader.HasRows; } }
		public override bool IsClosed { get { return reader.IsClosed; } }
		public override int RecordsAffected { get { return reader.RecordsAffected; } }

		public override bool GetBoolean(int ordinal) { return reader.GetBoolean(ordinal); }
		public override byte GetByte(int ordinal) { return reader.GetByte(ordinal); }
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override char GetChar(int ordinal) { return reader.GetChar(ordinal); }
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override string GetDataTypeName(int ordinal) { return reader.GetDataTypeName(ordinal); }
		public override DateTime GetDateTime(int ordinal) { return reader.GetDateTime(ordinal); }
		public override decimal GetDecimal(int ordinal) { return reader.GetDecimal(ordinal); }
		public override double GetDouble(int ordinal) { return reader.GetDouble(ordinal); }
		public override Type GetFieldType(int ordinal) { return reader.GetFieldType(ordinal); }
		public override float GetFloat(int ordinal) { return reader.GetFloat(ordinal); }
		public override Guid GetGuid(int ordinal) { return reader.GetGuid(ordinal); }
		public override short GetInt16(int ordinal) { return reader.GetInt16(ordinal); }
		public override int GetInt32(int ordinal) { return reader.GetInt32(ordinal); }
		public override long GetInt64(int ordinal) { return reader.GetInt64(ordinal); }
		public override string GetName(int ordinal) { return reader.GetName(ordinal); }
		public override int GetOrdinal(string name) { return reader.GetOrdinal(name); }
		public override string GetString(int ordinal) { return reader.GetString(ordinal); }
		/// <summary>
		/// Microsoft's GetValue, which the indexers also use, gives long, double, string or byte[]
		/// according to what SQLite stored, while Mono's reader went by the column's declared type,
		/// so a BOOLEAN or DATETIME column gave a bool or a DateTime there.
		/// </summary>
		public override object GetValue(int ordinal) { return reader.GetValue(ordinal); }
		public override int GetValues(object[] values) { return reader.GetValues(values); }
		public override bool IsDBNull(int ordinal) { return reader.IsDBNull(ordinal); }
		public override IEnumerator GetEnumerator() { return reader.GetEnumerator(); }
	}
}
