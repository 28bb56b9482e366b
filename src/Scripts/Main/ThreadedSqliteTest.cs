/*
 * Inserts rows into the streaming-assets database through a threaded command queue. Awake enqueues
 * this same component ten times, and each Execute call opens its own connection, inserts one GUID
 * row inside a transaction and records the SQL text. OnGUI draws the recorded lines every frame
 * with the newest line on top.
 */
using Common;
using Common.Utils;
using Velnotra;
using Velnotra.Mono;
using System;
using UnityEngine;

namespace Game
{
    class ThreadedSqliteTest : MonoBehaviour, Command
    {
        [SerializeField]
        private string dbPath = "PoliticalAnimals.velnotra";

        private MonoDatabase database;
        private ThreadedCommandQueue commandQueue;

        private SimpleList<string> logList = new SimpleList<string>();

        private void Awake()
        {
            string path = Application.streamingAssetsPath + "/" + dbPath;
            this.database = new MonoDatabase(path);
            this.commandQueue = ThreadedCommandQueue.Instance;
            // The same instance is enqueued ten times, so Execute runs ten times and inserts ten
            // rows, each with its own GUID.
            commandQueue.Enqueue(this);
            commandQueue.Enqueue(this);
            commandQueue.Enqueue(this);
            commandQueue.Enqueue(this);
            commandQueue.Enqueue(this);
            commandQueue.Enqueue(this);
            commandQueue.Enqueue(this);
            commandQueue.Enqueue(this);
            commandQueue.Enqueue(this);
            commandQueue.Enqueue(this);
        }

        /// <summary>
        /// Each call requests and opens a fresh connection, so no connection is shared between
        /// runs. On failure the transaction is rolled back and the exception is rethrown, and the
        /// connection is closed in every case.
        /// </summary>
        public void Execute()
        {
            var conn = this.database.RequestConnection();

            conn.Open();

            try
            {
                string sql = string.Format("INSERT INTO state (text_id) VALUES ('{0}')", Guid.NewGuid().ToString());
                conn.Begin();
                conn.ExecuteNonQuery(sql);
                conn.Commit();
                Log(string.Format("Executed SQL: {0}", sql));
            }
            catch (Exception e)
            {
                conn.Rollback();
                throw e;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Only appends to the list. OnGUI reads the list on each repaint, so new lines appear
        /// without any other refresh.
        /// </summary>
        private void Log(string text)
        {
            logList.Add(text);
        }

        private void OnGUI()
        {
            GUILayout.BeginVertical();
            // The loop runs backwards, so the most recent entry is drawn first.
            for (int i = logList.Count - 1; i >= 0; i--)
            {
                GUILayout.Label(logList[i]);
            }
            GUILayout.EndVertical();
        }
    }
}
