/*
 * Loads achievement rows from a SQLite database file into the achievement center's view models and
 * writes value changes back. Every query opens its own connection to the file at the given path
 * and closes it in a finally block. Reads run immediately. Value writes update the in-memory view
 * model first and then enqueue the UPDATE on the ThreadedCommandQueue singleton to run later.
 * Helper queries report row counts, column names and column types, and whether a table exists.
 */
using Common;
using Mono.Data.Sqlite;
using System.Collections.Generic;

public class AchievementCenterController : AchievementCenterControllerBase
{
    public const int ACHIEVEMENTS_COUNT = 28;

    private const string COLUMN_ID = "id";
    private const string COLUMN_NAME = "name";
    private const string COLUMN_DESCRIPTION = "description";
    private const string COLUMN_TIMESTAMP = "timestamp";
    private const string COLUMN_CURRENT_VALUE = "value";
    private const string COLUMN_MAX_VALUE = "maxValue";
    private const string COLUMN_API_NAME = "api_name";
    private const string COLUMN_DISPLAY = "display";

    public override void InitializeAchievementCenter(AchievementCenterViewModel achievementCenter)
    {
    }

    public override void PrepareAchievements(AchievementCenterViewModel achievementCenter, string path)
    {
        base.PrepareAchievements(achievementCenter, path);

        ThreadedCommandQueue commandQueue = ThreadedCommandQueue.Instance;

        // Loads ids 1 through the row count, with one query and one connection per id. This
        // assumes ids run without gaps from 1; an id with no row yields a view model with no
        // fields filled in. For example, 28 rows load ids 1 to 28 in 28 queries.
        int achievementsCount = GetRowCount(path, "achievements");
        for (int i = 1; i <= achievementsCount; i++)
        {
            achievementCenter.Achievements.Add(GetAchievement(path, i));
        }
    }

    private AchievementViewModel QueryAchievement(string path, string sql, string name = null)
    {
        AchievementViewModel achievementViewModel = AchievementController.CreateAchievement();

        SqliteConnection connection = new SqliteConnection(string.Format("Data Source={0};Version=3;", path));
        connection.Open();
        try
        {
            SqliteCommand command = new SqliteCommand(sql, connection);
            using (command)
            {
                if (name != null)
                {
                    command.Parameters.Add(new SqliteParameter("@name", name));
                }

                SqliteDataReader reader = command.ExecuteReader();
                using (reader)
                {
                    if (reader.Read())
                    {
                        achievementViewModel.Name = reader[COLUMN_NAME].ToString();
                        achievementViewModel.Description = reader[COLUMN_DESCRIPTION].ToString();
                        achievementViewModel.ApiName = reader[COLUMN_API_NAME].ToString();
                        object valueStr = reader[COLUMN_CURRENT_VALUE];
                        // An empty value cell leaves Value as the new model holds it; any other
                        // content goes through int.Parse, which throws on non-numeric text.
                        if (valueStr.ToString() != string.Empty)
                        {
                            achievementViewModel.Value = int.Parse(reader[COLUMN_CURRENT_VALUE].ToString());
                        }

                        // MaxValue and Display have no empty check, so an empty or non-numeric
                        // cell makes int.Parse throw; the finally block still closes the
                        // connection.
                        achievementViewModel.MaxValue = int.Parse(reader[COLUMN_MAX_VALUE].ToString());
                        achievementViewModel.Display = int.Parse(reader[COLUMN_DISPLAY].ToString());
                    }
                }
            }
        }
        finally
        {
            connection.Close();
        }

        return achievementViewModel;
    }

    private AchievementViewModel GetAchievement(string path, int id)
    {
        // The id is an int, so only digits are formatted into the quoted literal.
        string sql = string.Format("SELECT * FROM achievements WHERE id='{0}'", id);
        return QueryAchievement(path, sql);
    }

    private AchievementViewModel GetAchievement(string path, string name)
    {
        // The name is bound as a parameter instead of being formatted into the SQL text.
        string sql = "SELECT * FROM achievements WHERE name=@name";
        return QueryAchievement(path, sql, name);
    }

    /// <summary>
    /// Searches the already loaded models, not the database, with a case-sensitive ordinal match on
    /// Name. It returns null when nothing matches, and the SetValue and SetValueToMax overloads
    /// that call it dereference that result without a check.
    /// </summary>
    public static AchievementViewModel GetAchievement(AchievementCenterViewModel achievementCenter, 
        string name)
    {
        foreach (AchievementViewModel achievementViewModel in achievementCenter.Achievements)
        {
            if (achievementViewModel.Name.Equals(name))
            {
                return achievementViewModel;
            }
        }

        Assertion.Assert(true, "Cannot find achievement with name: " + name);

        return null;
    }

    private static void ExecuteSetValue(ThreadedCommandQueue commandQueue, string path, string sql, string name = null)
    {
        Command get = new DelegateCommand(() =>
        {
            SqliteConnection connection = new SqliteConnection(string.Format("Data Source={0};Version=3;", path));
            connection.Open();
            try
            {
                SqliteCommand command = new SqliteCommand(sql, connection);
                using (command)
                {
                    if (name != null)
                    {
                        command.Parameters.Add(new SqliteParameter("@name", name));
                    }

                    command.ExecuteNonQuery();
                }
            }
            finally
            {
                connection.Close();
            }
        });
        commandQueue.Enqueue(get);
    }

    private void SetAchievementValue(string path, int id, int value)
    {
        // Placeholder {1} takes the value and {0} the id; for example, id 3 and value 7 give
        // "UPDATE achievements SET value=7 WHERE id=3".
        string sql = string.Format("UPDATE achievements SET value={1} WHERE id={0}", id, value);

        ThreadedCommandQueue commandQueue = ThreadedCommandQueue.Instance;

        ExecuteSetValue(commandQueue, path, sql);
    }

    private static void SetAchievementValue(ThreadedCommandQueue commandQueue, string path, string name, int value)
    {
        string sql = string.Format("UPDATE achievements SET value={0} WHERE name=@name", value);
        ExecuteSetValue(commandQueue, path, sql, name);
    }

    private void SetValue(int id, int value)
    {
        ThreadedCommandQueue commandQueue = ThreadedCommandQueue.Instance;

        AchievementViewModel achievementViewModel = GetAchievement(string.Empty, id);
        achievementViewModel.SetValue(value);

        SetAchievementValue(string.Empty, id, value);
    }

    /// <summary>
    /// Updates the in-memory model before the database write is queued, so the view shows the new
    /// value while the row stays unchanged until the queue runs the command.
    /// </summary>
    public static void SetValue(AchievementCenterViewModel achievementCenter, string path, string name, int value)
    {
        ThreadedCommandQueue commandQueue = ThreadedCommandQueue.Instance;

        AchievementViewModel achievementViewModel = GetAchievement(achievementCenter, name);
        achievementViewModel.SetValue(value);

        SetAchievementValue(commandQueue, path, name, value);
    }

    public static void SetValueToMax(AchievementCenterViewModel achievementCenter, string path, string name)
    {
        ThreadedCommandQueue commandQueue = ThreadedCommandQueue.Instance;

        AchievementViewModel achievementViewModel = GetAchievement(achievementCenter, name);
        achievementViewModel.SetValueToMax();

        // Stores the model's MaxValue as the row's value, once SetValueToMax has run on the model.
        SetAchievementValue(commandQueue, path, name, achievementViewModel.MaxValue);
    }

    public static int GetRowCount(string path, string tableName)
    {
        // COUNT(*) always yields one row, so 0 comes back only for an empty table.
        int rowCount = 0;

        SqliteConnection connection = new SqliteConnection(string.Format("Data Source={0};Version=3;", path));
        connection.Open();
        try
        {
            // The table name is quoted as a SQLite identifier with any embedded double quote
            // doubled; for example, my"table becomes "my""table".
            string sql = string.Format("SELECT COUNT(*) FROM \"{0}\";", tableName.Replace("\"", "\"\""));
            SqliteCommand command = new SqliteCommand(sql, connection);
            using (command)
            {
                SqliteDataReader reader = command.ExecuteReader();
                using (reader)
                {
                    if (reader.Read())
                    {
                        rowCount = reader.GetInt32(0);
                    }
                }
            }
        }
        finally
        {
            connection.Close();
        }

        return rowCount;
    }


    public static int GetDisplayableRowCount(string path, string tableName)
    {
        int rowCount = 0;

        SqliteConnection connection = new SqliteConnection(string.Format("Data Source={0};Version=3;", path));
        connection.Open();
        try
        {
            // Same quoting as GetRowCount, restricted to rows whose display column equals '1'.
            string sql = string.Format("SELECT COUNT(*) FROM \"{0}\" where display='1';", tableName.Replace("\"", "\"\""));
            SqliteCommand command = new SqliteCommand(sql, connection);
            using (command)
            {
                SqliteDataReader reader = command.ExecuteReader();
                using (reader)
                {
                    if (reader.Read())
                    {
                        rowCount = reader.GetInt32(0);
                    }
                }
            }
        }
        finally
        {
            connection.Close();
        }

        return rowCount;
    }


    /// <summary>
    /// Takes the column count of the achievements table from the reader's FieldCount for a SELECT
    /// *, which is available without reading a row.
    /// </summary>
    public static int GetColumnCount(string path)
    {
        int columnCount = 0;

        SqliteConnection connection = new SqliteConnection(string.Format("Data Source={0};Version=3;", path));
        connection.Open();
        try
        {
            string sql = string.Format("SELECT * FROM achievements");
            SqliteCommand command = new SqliteCommand(sql, connection);
            SqliteDataReader reader = command.ExecuteReader();
            using (reader)
            {
                columnCount = reader.FieldCount;
            }
        }
        finally
        {
            connection.Close();
        }

        return columnCount;
    }

    /// <summary>
    /// Looks the name up in sqlite_master among entries of type table, so a view or index with that
    /// name gives false; the result is true only when a row was read.
    /// </summary>
    public static bool Exists(string path, string tableName)
    {
        bool tableExists = false;
        SqliteConnection connection = new SqliteConnection(string.Format("Data Source={0};Version=3;", path));
        connection.Open();
        try
        {
            string sql = "SELECT name FROM sqlite_master " +
                         "WHERE type='table' AND name=@name;";
            SqliteCommand command = new SqliteCommand(sql, connection);
            command.Parameters.Add(new SqliteParameter("@name", tableName));
            SqliteDataReader reader = command.ExecuteReader();
            using (reader)
            {
                if (reader.Read())
                {
                    tableExists = reader.HasRows;
                }
            }
        }
        finally
        {
            connection.Close();
        }

        return tableExists;
    }

    public static List<string> GetColumns(string path)
    {
        List<string> columns = new List<string>();
        SqliteConnection connection = new SqliteConnection(string.Format("Data Source={0};Version=3;", path));
        connection.Open();
        try
        {
            string sql = string.Format("pragma table_info({0});", "achievements");
            SqliteCommand command = new SqliteCommand(sql, connection);
            SqliteDataReader reader = command.ExecuteReader();
            using (reader)
            {
                // The bound comes from GetColumnCount, which opens a separate connection each time
                // the loop condition is checked.
                for (int i = 0; i < GetColumnCount(path); i++)
                {
                    reader.Read();
                    columns.Add(reader[COLUMN_NAME].ToString());
                }
            }
        }
        finally
        {
            connection.Close();
        }
        return columns;
    }

    public static List<string> GetColumnsDataType(string path)
    {
        List<string> columns = new List<string>();
        SqliteConnection connection = new SqliteConnection(string.Format("Data Source={0};Version=3;", path));
        connection.Open();
        try
        {
            string sql = string.Format("pragma table_info({0});", "achievements");
            SqliteCommand command = new SqliteCommand(sql, connection);
            SqliteDataReader reader = command.ExecuteReader();
            using (reader)
            {
                for (int i = 0; i < GetColumnCount(path); i++)
                {
                    reader.Read();
                    columns.Add(reader["type"].ToString());
                }
            }
        }
        finally
        {
            connection.Close();
        }
        return columns;
    }
}
