/*
 * Applies one Q-learning update for a state, action and reward model to an SQLite store and
 * records the transition that produced it. State texts are mapped to numeric ids in qstate,
 * inserting rows for unseen states, and Q values live in qstate_action keyed by state id, action
 * and reward model name. Execute reads the current value, takes the best value of the next state
 * under the same reward model, blends them with the learning rate, and writes the result and the
 * transition only when the value actually changes. Every write stamps a binary timestamp and a
 * readable text copy of the same time.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using System.Data.Common;
using System;
using Velnotra;

namespace Game
{
    class UpdateQTableTransaction : Transaction
    {
        /// <summary>
        /// The state texts are the same strings reward models search for goal markers, and each
        /// distinct text gets its own qstate row.
        /// </summary>
        readonly string currentState;
        readonly string nextState;
        readonly string action;
        readonly string rewardModelName;
        readonly float reward;
        readonly float learningRate;

        public UpdateQTableTransaction(string currentState, string nextState, string action,
        string rewardModelName, float reward, float learningRate)
        {
            this.currentState = currentState;
            this.nextState = nextState;
            this.action = action;
            this.rewardModelName = rewardModelName;
            this.reward = reward;
            this.learningRate = learningRate;
        }

        public void Execute(Connection conn)
        {
            // Both lookups insert a qstate row for a text not yet stored, so an id is always
            // available afterwards.
            int currentStateId = GetStateId(conn, currentState);
            int nextStateId = GetStateId(conn, nextState);

            // A missing pair is inserted with value 0 here, so the row exists even when the update
            // below is skipped.
            float currentQValue = GetQValue(conn, currentStateId, action, rewardModelName);
            // Only values stored under the same reward model are compared, so separate models
            // learn independent tables over the shared states.
            float maxQValue = GetMaxQValue(conn, nextStateId, rewardModelName);

            // The next state's best value is added without a discount factor; with current 0.5,
            // rate 0.1, reward 1 and best next 2 the result is 0.5 + 0.1 × 2.5 = 0.75.
            float newQValue = currentQValue + learningRate * (reward + maxQValue - currentQValue);

            // With reward 0 and both values 0 the new value is 0 and nothing further is written,
            // so no transition row is added for that step.
            if (Comparison.TolerantEquals(currentQValue, newQValue))
            {
                // grid world is critically sensitive to false transitions
                return;
            }
            // The value is saved before the transition, and both are written only for steps that
            // changed a Q value.
            SaveQValue(conn, currentStateId, action, newQValue, rewardModelName);
            InsertTransition(conn, currentStateId, nextStateId, action);

            Debug.LogFormat("Updated QValue ({0}, {1}, {2}, {3}, {4}, {5}, {6})", 
                            currentState, action, currentQValue, reward, maxQValue, newQValue, rewardModelName);
        }

        /// <summary>
        /// Try to locate state in database. If state does not exist, then
        /// a new state will be inserted.
        /// </summary>
        /// <returns>The state identifier.</returns>
        /// <param name="conn">Conn.</param>
        /// <param name="stateText">State text.</param>
        static int GetStateId(Connection conn, string stateText)
        {
            // Text ids are matched exactly, so two state strings that differ in any character
            // become separate states.
            string query = "SELECT id FROM qstate WHERE text_id=@textId";
            SqliteConnection raw = (SqliteConnection)conn.RawConnection;
            SqliteCommand cmd = new SqliteCommand(query, raw);
            using (cmd)
            {
                // A null text is stored and looked up as an empty string, so the select and the
                // insert below agree on the key.
                cmd.Parameters.AddWithValue("@textId", stateText ?? string.Empty);
                SqliteDataReader reader = cmd.ExecuteReader();
                using (reader)
                {
                    if (reader.Read())
                    {
                        // Values are parsed from their string form rather than read as typed
                        // columns.
                        return int.Parse(reader[0].ToString());
                    }
                }
            }
            // must make new state
            DateTime now = DateTime.Now;
            // The same moment is stored twice: as DateTime.ToBinary for sorting or restoring, and
            // as readable text.
            string timestampText = GetTimestampString(now);
            string sql = "INSERT INTO qstate (text_id, timestamp, timestamp_text) " +
                "VALUES (@textId, @timestamp, @timestampText)";
            raw = (SqliteConnection)conn.RawConnection;
            cmd = new SqliteCommand(sql, raw);
            using (cmd)
            {
                cmd.Parameters.AddWithValue("@textId", stateText ?? string.Empty);
                cmd.Parameters.AddWithValue("@timestamp", now.ToBinary());
                cmd.Parameters.AddWithValue("@timestampText", timestampText);
                cmd.ExecuteNonQuery();
            }
            // Recursion finds the row just inserted and returns its id; it goes one level deeper
            // only once per new state.
            return GetStateId(conn, stateText);
        }

        static float GetQValue(Connection conn, int stateId, string action, string rewardModel)
        {
            string query = "SELECT value FROM qstate_action WHERE state_id=@stateId AND action=@action AND reward_model=@rewardModel";
            SqliteConnection raw = (SqliteConnection)conn.RawConnection;
            SqliteCommand cmd = new SqliteCommand(query, raw);
            using (cmd)
            {
                cmd.Parameters.AddWithValue("@stateId", stateId);
                cmd.Parameters.AddWithValue("@action", action ?? string.Empty);
                cmd.Parameters.AddWithValue("@rewardModel", rewardModel ?? string.Empty);
                SqliteDataReader reader = cmd.ExecuteReader();
                using (reader)
                {
                    if (reader.Read())
                    {
                        return float.Parse(reader[0].ToString());
                    }
                }
            }
            // initialize q value for state and action to zero
            DateTime now = DateTime.Now;
            // Inserting the zero row here means SaveQValue later finds the pair present and
            // updates it in place.
            string timestampText = GetTimestampString(now);
            string sql = "INSERT INTO qstate_action (state_id, action, reward_model, value, timestamp, timestamp_text) " +
                                        "VALUES (@stateId, @action, @rewardModel, 0, @timestamp, @timestampText)";
            raw = (SqliteConnection)conn.RawConnection;
            cmd = new SqliteCommand(sql, raw);
            using (cmd)
            {
                cmd.Parameters.AddWithValue("@stateId", stateId);
                cmd.Parameters.AddWithValue("@action", action ?? string.Empty);
                cmd.Parameters.AddWithValue("@rewardModel", rewardModel ?? string.Empty);
                cmd.Parameters.AddWithValue("@timestamp", now.ToBinary());
                cmd.Parameters.AddWithValue("@timestampText", timestampText);
                cmd.ExecuteNonQuery();
            }
            return 0;
        }

        static float GetMaxQValue(Connection conn, int stateId, string rewardModel)
        {
            // Sorting descending and reading only the first row yields the maximum value stored
            // for the state under this model.
            string query = "SELECT value FROM qstate_action WHERE state_id=@stateId AND reward_model=@rewardModel ORDER BY value desc";
            SqliteConnection raw = (SqliteConnection)conn.RawConnection;
            SqliteCommand cmd = new SqliteCommand(query, raw);
            using (cmd)
            {
                cmd.Parameters.AddWithValue("@stateId", stateId);
                cmd.Parameters.AddWithValue("@rewardModel", rewardModel ?? string.Empty);
                SqliteDataReader reader = cmd.ExecuteReader();
                using (reader)
                {
                    if (reader.Read())
                    {
                        // A state with no stored actions for this model falls through to the 0
                        // below, so unexplored next states add nothing to the target.
                        return float.Parse(reader[0].ToString());
                    }
                }
            }

            // there is no q value for state_id yet
            return 0f;
        }

        /// <summary>
        /// Saves the q value. If q value exists then update the state_action mapping.
        /// </summary>
        /// <param name="conn">Conn.</param>
        /// <param name="stateId">State identifier.</param>
        /// <param name="action">Action.</param>
        /// <param name="newValue">New value.</param>
        static void SaveQValue(Connection conn, int stateId, string action, float newValue, string rewardModel)
        {
            // Choosing update or insert by an existence check keeps one row per state, action and
            // reward model.
            if (StateActionExists(conn, stateId, action, rewardModel))
            {
                UpdateQValue(conn, stateId, action, newValue, rewardModel);
            }
            else
            {
                InsertQValue(conn, stateId, action, newValue, rewardModel);
            }
        }

        static void UpdateQValue(Connection conn, int stateId, string action, float newValue, string rewardModel)
        {
            DateTime now = DateTime.Now;
            string timestampText = GetTimestampString(now);
            string sql = "UPDATE qstate_action SET value=@value, timestamp=@timestamp, timestamp_text=@timestampText " +
                                        "WHERE state_id=@stateId AND action=@action AND reward_model=@rewardModel";
            SqliteConnection raw = (SqliteConnection)conn.RawConnection;
            SqliteCommand cmd = new SqliteCommand(sql, raw);
            using (cmd)
            {
                cmd.Parameters.AddWithValue("@value", newValue);
                cmd.Parameters.AddWithValue("@timestamp", now.ToBinary());
                cmd.Parameters.AddWithValue("@timestampText", timestampText);
                cmd.Parameters.AddWithValue("@stateId", stateId);
                cmd.Parameters.AddWithValue("@action", action ?? string.Empty);
                cmd.Parameters.AddWithValue("@rewardModel", rewardModel ?? string.Empty);
                cmd.ExecuteNonQuery();
            }
        }

        static void InsertQValue(Connection conn, int stateId, string action, float qValue, string rewardModel)
        {
            DateTime now = DateTime.Now;
            string timestampText = GetTimestampString(now);
            string sql = "INSERT INTO qstate_action (state_id, action, value, timestamp, timestamp_text, reward_model) " +
                                        "VALUES (@stateId, @action, @value, @timestamp, @timestampText, @rewardModel)";
            SqliteConnection raw = (SqliteConnection)conn.RawConnection;
            SqliteCommand cmd = new SqliteCommand(sql, raw);
            using (cmd)
            {
                cmd.Parameters.AddWithValue("@stateId", stateId);
                cmd.Parameters.AddWithValue("@action", action ?? string.Empty);
                cmd.Parameters.AddWithValue("@value", qValue);
                cmd.Parameters.AddWithValue("@timestamp", now.ToBinary());
                cmd.Parameters.AddWithValue("@timestampText", timestampText);
                cmd.Parameters.AddWithValue("@rewardModel", rewardModel ?? string.Empty);
                cmd.ExecuteNonQuery();
            }
        }

        static void InsertTransition(Connection conn, int fromState, int toState, string action)
        {
            // The existence check keeps one transition row per from-state, to-state and action,
            // however often that step is learned.
            string query = "SELECT 1 FROM qstate_transition WHERE from_state=@fromState and to_state=@toState and action=@action";
            SqliteConnection raw = (SqliteConnection)conn.RawConnection;
            SqliteCommand cmd = new SqliteCommand(query, raw);
            using (cmd)
            {
                cmd.Parameters.AddWithValue("@fromState", fromState);
                cmd.Parameters.AddWithValue("@toState", toState);
                cmd.Parameters.AddWithValue("@action", action ?? string.Empty);
                SqliteDataReader reader = cmd.ExecuteReader();
                using (reader)
                {
                    if (reader.Read())
                    {
                        // An already recorded transition is left unchanged, including its original
                        // timestamp.
                        return;
                    }
                }
            }
            // insert transition to database
            DateTime now = DateTime.Now;
            string timestampText = GetTimestampString(now);
            string sql = "INSERT INTO qstate_transition (from_state, to_state, action, timestamp, timestamp_text) " +
                                        "VALUES (@fromState, @toState, @action, @timestamp, @timestampText)";
            raw = (SqliteConnection)conn.RawConnection;
            cmd = new SqliteCommand(sql, raw);
            using (cmd)
            {
                cmd.Parameters.AddWithValue("@fromState", fromState);
                cmd.Parameters.AddWithValue("@toState", toState);
                cmd.Parameters.AddWithValue("@action", action ?? string.Empty);
                cmd.Parameters.AddWithValue("@timestamp", now.ToBinary());
                cmd.Parameters.AddWithValue("@timestampText", timestampText);
                cmd.ExecuteNonQuery();
            }
        }

        static bool StateActionExists(Connection conn, int stateId, string action, string rewardModel)
        {
            string query = "SELECT 1 FROM qstate_action WHERE state_id=@stateId AND action=@action AND reward_model=@rewardModel";
            SqliteConnection raw = (SqliteConnection)conn.RawConnection;
            SqliteCommand cmd = new SqliteCommand(query, raw);
            using (cmd)
            {
                cmd.Parameters.AddWithValue("@stateId", stateId);
                cmd.Parameters.AddWithValue("@action", action ?? string.Empty);
                cmd.Parameters.AddWithValue("@rewardModel", rewardModel ?? string.Empty);
                SqliteDataReader reader = cmd.ExecuteReader();
                using (reader)
                {
                    // True when any matching row exists; the reader is disposed when the using
                    // block exits.
                    return reader.Read();
                }
            }
        }

        static string GetTimestampString(DateTime dateTime)
        {
            // Formats the full month name, two-digit day and four-digit year, then 24-hour time in
            // parentheses, using the current culture.
            return string.Format("{0:MMMM dd, yyyy (HH:mm:ss)}", dateTime);
        }
    }
}
