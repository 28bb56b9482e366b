/*
 * Opens a SQLite database file in the streaming assets folder at startup and creates an empty file
 * first when none exists. It inserts one row with a fresh GUID into the state table and then logs
 * every row of that table. The connection is opened before the try block and closed in finally
 * after TestQuery returns, so TestQuery always runs on an open connection.
 */
using Mono.Data.Sqlite;
using System;
using System.Data.Common;
using System.IO;
using UnityEngine;

namespace Game
{
    class SqliteTest : MonoBehaviour
    {
        [SerializeField]
        private string dbPath = "PoliticalAnimals.velnotra";

        private void Awake()
        {
            string path = Application.streamingAssetsPath + "/" + dbPath;

            // The file is created only on the first run, and later runs reuse the existing
            // database.
            if (!File.Exists(path))
            {
                SqliteConnection.CreateFile(path);
                Debug.Log("Created DB file: " + path);
            }

            var conn = new SqliteConnection(string.Format("Data Source={0};Version=3;", path));
            conn.Open();
            Debug.LogFormat("Opened database at {0}", path);

            try
            {
                // A new GUID is generated on each run, so every startup adds one distinct row.
                string sql = string.Format("INSERT INTO state (text_id) VALUES ('{0}')", Guid.NewGuid().ToString());
                SqliteCommand command = new SqliteCommand(sql, conn);
                command.ExecuteNonQuery();
                Debug.LogFormat("Executed SQL: {0}", sql);

                TestQuery(conn);
            }
            finally
            {
                conn.Close();
            }
        }

        private void TestQuery(SqliteConnection conn)
        {
            string sql = "select * from state";
            SqliteCommand command = new SqliteCommand(sql, conn);
            // The reader is used while the connection is still open, because Close runs only after
            // this method returns.
            SqliteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                // Columns are read by name, so the table must have columns named id and text_id.
                Debug.LogFormat("Queried [{0}, {1}]", reader["id"], reader["text_id"]);
            }
        }
    }
}
