/*
 * Runs a one-time database check at startup through the MonoDatabase wrapper. It inserts one row
 * with a fresh GUID into the state table inside a transaction, then reads all rows back. Every
 * logged line is shown on screen through OnGUI, oldest first.
 */
using Common.Utils;
using Velnotra.Mono;
using System;
using UnityEngine;

namespace Game
{
    class VelnotraTest : MonoBehaviour
    {
        [SerializeField]
        private string dbPath = "PoliticalAnimals.velnotra";

        private SimpleList<string> logList = new SimpleList<string>();

        private void Awake()
        {
            string path = Application.streamingAssetsPath + "/" + dbPath;
            MonoDatabase database = new MonoDatabase(path);
            // The connection comes from the database object and must be opened before Begin is
            // called.
            var conn = database.RequestConnection();

            conn.Open();

            try
            {
                string sql = string.Format("INSERT INTO state (text_id) VALUES ('{0}')", Guid.NewGuid().ToString());
                conn.Begin();
                conn.ExecuteNonQuery(sql);
                conn.Commit();
                Log(string.Format("Executed SQL: {0}", sql));

                // TestQuery runs inside the try block after Commit, so an exception during the
                // read also reaches the Rollback below.
                TestQuery(conn);
            }
            catch(Exception e)
            {
                conn.Rollback();
                throw e;
            }
            finally
            {
                conn.Close();
            }
        }

        private void TestQuery(Velnotra.Connection conn)
        {
            string sql = "select * from state";
            var reader = conn.ExecuteQuery(sql);
            while (reader.Read())
            {
                // Columns are read by position, so the first two columns of state are shown,
                // whatever their names.
                Log(string.Format("Queried [{0}, {1}]", reader.GetString(0), reader.GetString(1)));
            }
            reader.Dispose();
        }

        private void Log(string text)
        {
            logList.Add(text);
        }

        private void OnGUI()
        {
            GUILayout.BeginVertical();
            // Entries are drawn in insertion order, so the insert line appears above the query
            // lines.
            foreach (var log in logList)
            {
                GUILayout.Label(log);
            }
            GUILayout.EndVertical();
        }
    }
}
