/*
 * Opens a MonoDatabase at startup and offers it to the rest of the game through signals and a
 * query resolver. When the DatabaseEnabled game variable is off, the object destroys itself and
 * registers nothing. Otherwise, raw SQL and Transaction objects arriving by signal each run in
 * their own begin and commit block on a fresh connection. One signal queues its transaction on the
 * shared ThreadedCommandQueue instead of running it at once. The RequestConnection query hands out
 * connections directly.
 */
using System;
using UnityEngine;
using Velnotra;
using Velnotra.Mono;
using Common;
using Common.Query;
using Common.Signal;

namespace Game
{
    class DatabaseCenter : MonoBehaviour
    {
        [SerializeField]
        private string dbPath;

        [SerializeField]
        private string streamingAssetsDbPath;

        private static readonly BoolGameVariable DATABASE_ENABLED = new BoolGameVariable("DatabaseEnabled");
        private static readonly BoolGameVariable USE_DATABASE_FROM_STREAMING_ASSETS =
            new BoolGameVariable("UseDatabaseFromStreamingAssets");

        private ThreadedCommandQueue commandQueue;
        private MonoDatabase database;

        private void Awake()
        {
            // OnDestroy still follows this Destroy, so it checks the same flag before removing
            // listeners that were never added.
            if (!DATABASE_ENABLED.Value)
            {
                Destroy(gameObject);

                return;
            }

            string path = dbPath;

            // The streaming-assets path replaces dbPath entirely, built as streamingAssetsPath +
            // "/" + streamingAssetsDbPath.
            if (USE_DATABASE_FROM_STREAMING_ASSETS.Value)
            {
                string streamingAssetsPath = Application.streamingAssetsPath;
                string dbRelativePath = streamingAssetsDbPath;
                string fullStreamingAssetsDbPath = streamingAssetsPath + "/" + dbRelativePath;
                path = fullStreamingAssetsDbPath;
            }

            Debug.Log("Full Path: " + path);
            database = new MonoDatabase(path);
            commandQueue = ThreadedCommandQueue.Instance;

            GameSignals.EXECUTE_NON_QUERY.AddListener(ExecuteNonQuery);
            GameSignals.EXECUTE_TRANSACTION.AddListener(ExecuteTransaction);
            GameSignals.EXECUTE_TRANSACTION_BY_COMMAND_QUEUE.AddListener(ExecuteTransactionByCommandQueue);

            // Each query returns a new connection from the database. Nothing here closes it, so
            // that is left to the caller.
            QuerySystem.RegisterResolver(
                "RequestConnection",
                (request, result) =>
                {
                    result.Set(database.RequestConnection());
                });
        }

        private void OnDestroy()
        {
            if (!DATABASE_ENABLED.Value)
            {
                return;
            }

            GameSignals.EXECUTE_NON_QUERY.RemoveListener(ExecuteNonQuery);
            GameSignals.EXECUTE_TRANSACTION.RemoveListener(ExecuteTransaction);
            GameSignals.EXECUTE_TRANSACTION_BY_COMMAND_QUEUE.RemoveListener(ExecuteTransactionByCommandQueue);

            QuerySystem.RemoveResolver("RequestConnection");
        }

        private void ExecuteNonQuery(ISignalParameters parameters)
        {
            // A missing or non-string Sql parameter becomes null through the as cast.
            string sql = parameters.GetParameter("Sql") as string;
            ExecuteNonQuery(sql);
        }

        private void ExecuteNonQuery(string sql)
        {
            using (Connection connection = database.RequestConnection())
            {
                connection.Open();

                // Any failure is rolled back and rethrown, so the exception leaves this handler.
                // Close still runs in finally.
                try
                {
                    connection.Begin();
                    connection.ExecuteNonQuery(sql);
                    connection.Commit();
                }
                catch (Exception e)
                {
                    connection.Rollback();
                    throw e;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        private void ExecuteTransaction(ISignalParameters parameters)
        {
            Transaction transaction = parameters.GetParameter("Transaction") as Transaction;
            ExecuteTransaction(transaction);
        }

        /// <summary>
        /// The transaction runs later, when the queue executes the command, not during this signal
        /// call. Its errors are only logged by ExecuteTransaction.
        /// </summary>
        private void ExecuteTransactionByCommandQueue(ISignalParameters parameters)
        {
            Transaction transaction = parameters.GetParameter("Transaction") as Transaction;
            Command command = new DelegateCommand(
                () =>
                {
                    ExecuteTransaction(transaction);
                });

            commandQueue.Enqueue(command);
        }

        private void ExecuteTransaction(Transaction transaction)
        {
            // Works on the raw SQLite connection wrapped in MonoSqliteConnection. The using block
            // disposes the raw connection after the wrapper is closed.
            using (Mono.Data.Sqlite.SqliteConnection connection = database.RequestRawConnection())
            {
                Connection velnotraConnection = new MonoSqliteConnection(connection);

                try
                {
                    velnotraConnection.Open();
                    velnotraConnection.Begin();
                    transaction.Execute(velnotraConnection);
                    velnotraConnection.Commit();
                }
                catch (Exception e)
                {
                    velnotraConnection.Rollback();
                    Debug.LogError(e.Message);
                    Debug.LogError(e.StackTrace);
                }
                finally
                {
                    velnotraConnection.Close();
                }
            }
        }
    }
}
