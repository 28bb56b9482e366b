/*
 * Keeps a writable achievements SQLite database and mirrors it into the AchievementCenter view
 * model. On first run the bundled copy in streaming assets is copied into the persistent data
 * folder; on later runs the persistent copy is brought up to date from the bundled one: missing
 * columns are added, missing rows are inserted, and the name, description, display, maxValue and
 * api_name columns are overwritten where they differ. Writes are queued on ThreadedCommandQueue
 * and each opens its own connection, while reads open a connection and return their result within
 * the call. For this reason, coroutines wait until QueueCount reaches zero before reading anything
 * the queue writes. After the refresh, PrepareAchievements runs ExecutePrepareAchievements,
 * recounts Explorer and, if Steam is enabled, raises Steam-unlocked achievements to their maximum;
 * at runtime the two tracking signals, gated by the TrackAchievements variable, increment values.
 */
using UnityEngine;
using System.Collections;
using System;
using Common;
using Game;
using Velnotra.Mono;
using Mono.Data.Sqlite;
using System.IO;
using Common.Query;
using Steamworks;
using System.Collections.Generic;
using Common.Signal;

/// <summary>
/// Achievement center view.
/// This is responsible for listening to achievement tracking signals, managing SQL, and querying Steam for achievements.
/// </summary>
public class AchievementCenterView : AchievementCenterViewViewBase
{
	/// <summary>
	/// 'TrackAchievements' must be set true to allow achievement tracking events.
	/// </summary>
	private static BoolGameVariable allowAchievementTracking = new BoolGameVariable("TrackAchievements");

	// Database related fields.
	private string fullDatabasePath;
	/// <summary>
	/// Set in Awake to the ThreadedCommandQueue singleton; PrepareAchievements polls its QueueCount
	/// so that it reads only after queued refresh writes have run.
	/// </summary>
	private ThreadedCommandQueue commandQueue;
	private MonoDatabase database;
	/// <summary>
	/// When false, QuerySteamAchievements ends at once and Steam is never queried.
	/// </summary>
	private static readonly BoolGameVariable STEAM_ENABLED = new BoolGameVariable("SteamEnabled");

	/// <summary>
	/// A file name, not a full path: Awake joins it to both the streaming assets folder and the
	/// persistent data folder.
	/// </summary>
	[SerializeField]
	private string dbPath = "PoliticalAnimalsAchievements.velnotra";

	// Table names
	/// <summary>
	/// The achievements table.
	/// </summary>
	private const string ACHIEVEMENTS_TABLE_NAME = "achievements";
	private const string ACHIEVEMENTS_PROPERTIES_TABLE_NAME = "achievements_properties";

	/// <summary>
	/// Total number of achievement items.
	/// </summary>
	public const int ACHIEVEMENTS_COUNT = 28;

	// Column names
	private const string COLUMN_ID = "id";
	private const string COLUMN_NAME = "name";
	private const string COLUMN_DESCRIPTION = "description";
	private const string COLUMN_TIMESTAMP = "timestamp";
	private const string COLUMN_CURRENT_VALUE = "currentValue";
	private const string COLUMN_MAX_VALUE = "maxValue";

	private const int MAX_EXPLORER_VALUE = 8;

	public AchievementCenterView () : base()
	{
	}

	public override void Awake()
	{
		base.Awake();

		// The bundled file must exist under streaming assets on first run; File.Copy throws if it
		// is missing, and it also throws if the target exists, which the File.Exists check rules
		// out.
		string dbName = dbPath;
		string streamingPath = Application.streamingAssetsPath + "/" + dbName;
		string persistentPath = Application.persistentDataPath + "/" + dbName;

		if(!File.Exists(persistentPath))
		{
			File.Copy(streamingPath, persistentPath);
		}
		else
		{
			RefreshDatabase(persistentPath, streamingPath);
		}
		string path = persistentPath;

		// Every later read and write, including the signal handlers, targets this persistent copy
		// and never the bundled one.
		fullDatabasePath = path;

		commandQueue = ThreadedCommandQueue.Instance;
		// Started after RefreshDatabase, so any refresh coroutine begins first and gets the chance
		// to queue its inserts and updates before PrepareAchievements checks the queue.
		StartCoroutine(PrepareAchievements());


		GameSignals.TRACK_ACHIEVEMENTS.AddListener(OnTrackAchievement);
		GameSignals.TRACK_MAP_ACHIEVEMENTS.AddListener(TrackMapRelatedAchievements);

		// The resolver hands out the live Achievements collection, so callers see later value
		// changes without having to query again.
		QuerySystem.RegisterResolver("GetAchievementViewModel", (IQueryRequest request, IMutableQueryResult result) =>
                                     {
			result.Set(AchievementCenter.Achievements);
		});
	}

	/// <summary>
	/// Prepares the achievements, then queries Steam for unlocked achievements.
	/// </summary>
	private IEnumerator PrepareAchievements()
	{
		// This first yield gives the refresh coroutine started earlier in Awake a frame to queue
		// its writes before QueueCount is checked.
		yield return null;
		// The database refresh (RefreshDatabase) writes on the command queue: read once it is done.
		while (commandQueue.QueueCount > 0) yield return null;

		// Runs only after the queue drains, so the read sees the added columns, inserted rows and
		// updated attributes.
		ExecutePrepareAchievements(fullDatabasePath);
		// Initialize Explorer
		UpdateExplorerAchievement();

		yield return null;
		// Steam results are applied last, so a Steam unlock raises a value that the database has
		// already supplied.
		StartCoroutine(QuerySteamAchievements());
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		GameSignals.TRACK_ACHIEVEMENTS.RemoveListener(OnTrackAchievement);
		GameSignals.TRACK_MAP_ACHIEVEMENTS.RemoveListener(TrackMapRelatedAchievements);
		// Removal is guarded so that destroying the view when no resolver is registered does
		// nothing.
		if(QuerySystem.HasResolver("GetAchievementViewModel"))
		{
			QuerySystem.RemoveResolver("GetAchievementViewModel");
		}
	}

	/// <summary>
	/// Executes an SQL command using a new connection and directly opens it in the threaded queue.
	/// </summary>
	/// <param name="sql">SQL Command</param>
	private void ExecuteNonQuery (string path, string sql, params SqliteParameter[] parameters)
	{
		// This local shadows the field but refers to the same singleton.
		var commandQueue = ThreadedCommandQueue.Instance;
		// The closure captures path, sql and parameters. The statement runs when the queue reaches
		// it, not during this call, so a read made right after calling this may not see the
		// change.
		var command = new DelegateCommand(delegate
		{
			using (var newDb = new SqliteConnection(string.Format("Data Source={0};Version=3;", path)))
			{
				newDb.Open();
				try
				{
					using (var comm = new SqliteCommand(sql, newDb))
					{
						// With params, a call without parameters passes an empty array; null
						// arrives only if a caller passes null explicitly.
						if (parameters != null)
						{
							foreach (var parameter in parameters)
							{
								comm.Parameters.Add(parameter);
							}
						}
						comm.ExecuteNonQuery();
					}
				}
				finally
				{
					newDb.Close();
				}
			}
		});

		commandQueue.Enqueue(command);
	}

	/// <summary>
	/// Queries database for a string.
	/// </summary>
	/// <returns>The query.</returns>
	/// <param name="sql">SQL Command.</param>
	private string StringQuery (string path, string sql, string attribute)
	{
		string result = string.Empty;

		using (var newDb = new SqliteConnection(string.Format("Data Source={0};Version=3;", path)))
		{
			newDb.Open();
			try
			{
				using (var comm = new SqliteCommand(sql, newDb))
				{
					using (var reader = comm.ExecuteReader())
					{
						// Only the first row is read. With no row the result stays empty, and a
						// NULL column also yields an empty string, because DBNull.ToString()
						// returns "".
						if (reader.Read())
							result = reader[attribute].ToString();
					}
				}
			}
			finally
			{
				newDb.Close();
			}
		}

		return result;
	}

	/// <summary>
	/// Queries database for a string.
	/// </summary>
	/// <returns>The query.</returns>
	private string StringQuery (string path, string attribute, int id)
	{
		string result = string.Empty;
		// Builds a select on the achievements table alone; for example, the attribute "name" with
		// id 3 gives SELECT name FROM achievements WHERE id='3'.
		string sql = string.Format("SELECT {0} FROM {1} WHERE id='{2}'", attribute, ACHIEVEMENTS_TABLE_NAME, id);

		using (var newDb = new SqliteConnection(string.Format("Data Source={0};Version=3;", path)))
		{
			newDb.Open();
			try
			{
				using (var comm = new SqliteCommand(sql, newDb))
				{
					using (var reader = comm.ExecuteReader())
					{
						if (reader.Read())
							result = reader[attribute].ToString();
					}
				}
			}
			finally
			{
				newDb.Close();
			}
		}

		return result;
	}

	/// <summary>
	/// Queries database for an integer.
	/// </summary>
	/// <returns>The query.</returns>
	/// <param name="sql">SQL Command.</param>
	private int IntQuery (string path, string sql, string attribute)
	{
		int result = 0;
		using (var newDb = new SqliteConnection(string.Format("Data Source={0};Version=3;", path)))
		{
			newDb.Open();
			try
			{
				using (var comm = new SqliteCommand(sql, newDb))
				{
					using (var reader = comm.ExecuteReader())
					{
						if (reader.Read())
							result = int.Parse(reader[attribute].ToString());
					}
				}
			}
			finally
			{
				newDb.Close();
			}
		}
		return result;
	}

	/// <summary>
	/// Queries database for an integer.
	/// </summary>
	/// <returns>The query.</returns>
	private int IntQuery (string path, string attribute, int id)
	{
		int result = 0;
		string sql = string.Format("SELECT {0} FROM {1} WHERE id='{2}'", attribute, ACHIEVEMENTS_TABLE_NAME, id);

		using (var newDb = new SqliteConnection(string.Format("Data Source={0};Version=3;", path)))
		{
			newDb.Open();
			try
			{
				using (var comm = new SqliteCommand(sql, newDb))
				{
					using (var reader = comm.ExecuteReader())
					{
						if (reader.Read())
							result = int.Parse(reader[attribute].ToString());
					}
				}
			}
			finally
			{
				newDb.Close();
			}
		}
		return result;
	}

	private void RefreshDatabase(string persistentPath, string streamingPath)
	{
		// The structure change comes first, because UpdateDatabase waits for the ALTER statements
		// queued here before it reads rows that may use the new columns.
		UpdateStructure(persistentPath, streamingPath);
		StartCoroutine(UpdateDatabase(persistentPath, streamingPath));
	}

	/// <summary>
	/// Update the database by retrieving from Streaming Assets, and updating any new data into Persistent's database.
	/// </summary>
	/// <returns>The database.</returns>
	/// <param name="persistentPath">Persistent path.</param>
	/// <param name="streamingPath">Streaming path.</param>
	private IEnumerator UpdateDatabase(string persistentPath, string streamingPath)
	{
		// New columns (UpdateStructure) are added on the command queue.
		while (ThreadedCommandQueue.Instance.QueueCount > 0) yield return null;
		// Row counts are compared only for growth; if the persistent table has more rows than the
		// bundled one, no row is removed.
		int persistentRowCount = AchievementCenterController.GetRowCount(persistentPath, ACHIEVEMENTS_TABLE_NAME);
		int streamingRowCount = AchievementCenterController.GetRowCount(streamingPath, ACHIEVEMENTS_TABLE_NAME);
		if (persistentRowCount < streamingRowCount)
		{
			InsertToDatabase(persistentPath, streamingPath, persistentRowCount, streamingRowCount);
		}

		// This three-argument overload walks every bundled row id from 1 to streamingRowCount,
		// including rows that were just queued for insert.
		UpdateDatabase(persistentPath, streamingPath, streamingRowCount);

		yield return null;
	}

	private void UpdateStructure(string persistentPath, string streamingPath)
	{
		int persistentColumnCount = AchievementCenterController.GetColumnCount(persistentPath);
		int streamingColumnCount = AchievementCenterController.GetColumnCount(streamingPath);

		// Columns are matched by name only; a column whose type differs between the copies is left
		// untouched.
		List<string> additionalColumns = new List<string>();

		List<string> streamingColumns = AchievementCenterController.GetColumns(streamingPath);
		List<string> persistentColumns = AchievementCenterController.GetColumns(persistentPath);
		// Read as a list parallel to streamingColumns, so index i must describe the same column in
		// both lists.
		List<string> streamingColumnsDataType = AchievementCenterController.GetColumnsDataType(streamingPath);

		for (int i = 0; i < streamingColumns.Count; i++)
		{
			if (!persistentColumns.Contains(streamingColumns[i]))
			{
				additionalColumns.Add(streamingColumns[i]);
				if (streamingColumnsDataType[i].Equals("TEXT"))
				{
					// The default comes from the bundled row whose id equals the column position
					// i; for example, the sixth column (i = 5) takes its value from the row with
					// id 5.
					string defaultValue = StringQuery(streamingPath, streamingColumns[i], i);
					AlterDatabase(persistentPath, streamingColumns[i], streamingColumnsDataType[i], defaultValue);
				}
				else if (streamingColumnsDataType[i].Equals("INTEGER"))
				{
					int defaultValue = IntQuery(streamingPath, streamingColumns[i], i);
					AlterDatabase(persistentPath, streamingColumns[i], streamingColumnsDataType[i], defaultValue);
				}
			}
		}
	}

	private void InsertToDatabase(string persistentPath, string streamingPath, int persistentRowCount, int streamingRowCount)
	{
		int rowsDifference = streamingRowCount - persistentRowCount;
		// +1 because ID starts from 1.
		string sql;
		for (int i = 0; i < rowsDifference; i++)
		{
			// For 26 persistent rows and 28 bundled rows, rowsDifference is 2, so rowIndex takes
			// the values 26 and 27 and bundled ids 27 and 28 are copied.
			int rowIndex = i + persistentRowCount;
			
			string achievementName = StringQuery (streamingPath, "SELECT name FROM achievements WHERE id = '" + (rowIndex + 1) + "'", COLUMN_NAME);
			string achievementDesc = StringQuery (streamingPath, "SELECT description FROM achievements WHERE id = '" + (rowIndex + 1) + "'", COLUMN_DESCRIPTION);
			int maxValue = IntQuery (streamingPath, "SELECT maxValue FROM achievements WHERE id = '" + (rowIndex + 1) + "'", COLUMN_MAX_VALUE);
			int display = IntQuery (streamingPath, "SELECT display FROM achievements WHERE id = '" + (rowIndex + 1) + "'", "display");
			string apiName = StringQuery (streamingPath, "SELECT api_name FROM achievements WHERE id = '" + (rowIndex + 1) + "'", "api_name");
			
			// id is left out, so SQLite assigns it. value is also left out, so it starts at its
			// column default, and UpdateDatabase later fills it from the bundled copy if it is
			// still empty.
			sql = "INSERT into achievements (name, description, maxValue, display, api_name) VALUES (@name, @description, @maxValue, @display, @apiName);";
			
			ExecuteNonQuery(persistentPath, sql,
				new SqliteParameter("@name", achievementName),
				new SqliteParameter("@description", achievementDesc),
				new SqliteParameter("@maxValue", maxValue),
				new SqliteParameter("@display", display),
				new SqliteParameter("@apiName", apiName));
		}
	}

	/// <summary>
	/// Add any new columns from Streaming Assets to Persistent data folder.
	/// </summary>
	/// <param name="columnName">Column name.</param>
	/// <param name="dataType">Data type.</param>
	/// <param name="defaultValue">Default value.</param>
	private void AlterDatabase(string persistentPath, string columnName, string dataType, string defaultValue)
	{
		// Doubling single quotes keeps the text inside the quoted DEFAULT literal; for example,
		// it's becomes it''s.
		string escapedDefault = defaultValue == null ? null : defaultValue.Replace("'", "''");
		string sql = string.Format("ALTER TABLE {0} ADD COLUMN '{1}' {2} DEFAULT('{3}');", ACHIEVEMENTS_TABLE_NAME, columnName, dataType, escapedDefault);

		ExecuteNonQuery(persistentPath, sql);
	}

	private void AlterDatabase(string persistentPath, string columnName, string dataType, int defaultValue)
	{
		// An integer default is written without quotes, for example DEFAULT(0).
		string sql = string.Format("ALTER TABLE {0} ADD COLUMN '{1}' {2} DEFAULT({3});", ACHIEVEMENTS_TABLE_NAME, columnName, dataType, defaultValue);

		ExecuteNonQuery(persistentPath, sql);
	}

	/// <summary>
	/// Updates Persistent data folder's existing column attribute according to Streaming Asset's column
	/// </summary>
	/// <param name="rowCount">Row count.</param>
	private void UpdateDatabase(string persistentPath, string streamingPath, int rowCount)
	{
		// Each row costs ten reads and up to five queued updates; the five reads from the
		// persistent copy occur before any of this row's updates have run.
		for (int i = 0; i < rowCount; i++)
		{
			int index = i + 1;
			
			// Streaming achievement values
			string streamingName = StringQuery (streamingPath, "SELECT name FROM achievements WHERE id = '" + (i + 1) + "'", COLUMN_NAME);
			string streamingDesc = StringQuery (streamingPath, "SELECT description FROM achievements WHERE id = '" + (i + 1) + "'", COLUMN_DESCRIPTION);
			int streamingDisplay = IntQuery (streamingPath, "SELECT display FROM achievements WHERE id = '" + (i + 1) + "'", "display");
			int streamingMaxValue = IntQuery (streamingPath, "SELECT maxValue FROM achievements WHERE id = '" + (i + 1) + "'", COLUMN_MAX_VALUE);
			string streamingApiName = StringQuery (streamingPath, "SELECT api_name FROM achievements WHERE id = '" + (i + 1) + "'", "api_name");

			// Persistent achievement values
			string persistentName = StringQuery (persistentPath, "SELECT name FROM achievements WHERE id = '" + (i + 1) + "'", COLUMN_NAME);
			string persistentDesc = StringQuery (persistentPath, "SELECT description FROM achievements WHERE id = '" + (i + 1) + "'", COLUMN_DESCRIPTION);
			int persistentDisplay = IntQuery (persistentPath, "SELECT display FROM achievements WHERE id = '" + (i + 1) + "'", "display");
			int persistentMaxValue = IntQuery (persistentPath, "SELECT maxValue FROM achievements WHERE id = '" + (i + 1) + "'", COLUMN_MAX_VALUE);
			string persistentApiName = StringQuery (persistentPath, "SELECT api_name FROM achievements WHERE id = '" + (i + 1) + "'", "api_name");
			
			UpdateAttribute(persistentPath, index, streamingName, persistentName, COLUMN_NAME);
			UpdateAttribute(persistentPath, index, streamingDesc, persistentDesc, COLUMN_DESCRIPTION);
			UpdateAttribute(persistentPath, index, streamingDisplay, persistentDisplay, "display");
			UpdateAttribute(persistentPath, index, streamingMaxValue, persistentMaxValue, COLUMN_MAX_VALUE);
			UpdateAttribute(persistentPath, index, streamingApiName, persistentApiName, "api_name");

			// An empty result means the persistent value is NULL or the row is not readable yet.
			// Only then is the bundled value copied, so player progress already stored in value is
			// kept.
			if (StringQuery (persistentPath, "value", index).Equals(string.Empty))
			{
				int streamingValue = IntQuery (streamingPath, "SELECT value FROM achievements WHERE id = '" + (i + 1) + "'", "value");
				// -1 stands for the persistent value so that any bundled value other than -1 is
				// written; for example, a bundled 0 gives SET value='0', while a bundled -1 writes
				// nothing.
				UpdateAttribute(persistentPath, index, streamingValue, -1, "value");
			}
		}
	}
	
	/// <summary>
	/// Updates the column attribute by comparing Persistent data folder's attribute to Streaming Asset's column attribute.
	/// </summary>
	/// <param name="attribute">Attribute.</param>
	private void UpdateAttribute(string path, int index, string streamingValue, string persistentValue, string attribute)
	{
		// streamingValue must not be null; StringQuery returns an empty string rather than null,
		// so this holds for the callers in this class.
		if (!streamingValue.Equals(persistentValue))
		{
			// The new text goes in as a parameter, while the id and column name are formatted into
			// the SQL.
			string sql = string.Format("UPDATE {0} SET {1}=@value WHERE id='{2}'", ACHIEVEMENTS_TABLE_NAME, attribute, index);

			ExecuteNonQuery(path, sql, new SqliteParameter("@value", streamingValue));
			Debug.Log("Updated " + attribute);
		}
	}

	private void UpdateAttribute(string path, int index, int streamingValue, int persistentValue, string attribute)
	{
		if (!streamingValue.Equals(persistentValue))
		{
			// The integer is written as a quoted literal, for example SET maxValue='5' WHERE
			// id='3'.
			string sql = string.Format("UPDATE {0} SET {1}='{2}' WHERE id='{3}'", ACHIEVEMENTS_TABLE_NAME, attribute, streamingValue, index);
			
			ExecuteNonQuery(path, sql);
			Debug.Log("Updated " + attribute);
		}
	}

	/// <summary>
	/// Form a listener to query achievement tracking for threaded insert queries.
	/// </summary>
	private void OnTrackAchievement (ISignalParameters parameters)
	{
		if (!allowAchievementTracking.Value)
		{
			return;
		}
		string name = parameters.GetParameter("Name").ToString();

		AchievementViewModel achievement = AchievementCenterController.GetAchievement(AchievementCenter, name);
		if (achievement == null)
		{
			return;
		}

		// A MaxValue of -1 or below means there is no cap. For example, Value 3 and MaxValue 5
		// gives 4, Value 5 and MaxValue 5 changes nothing, and MaxValue -1 always increments.
		if ((achievement.MaxValue <= -1) || (achievement.Value < achievement.MaxValue))
		{
			int newValue = achievement.Value + 1;
			// The increment is always one per signal, whatever else the signal carries.
			AchievementCenterController.SetValue(AchievementCenter, fullDatabasePath, name, newValue);
		}
	}

	private void TrackMapRelatedAchievements (ISignalParameters parameters)
	{
		if (!allowAchievementTracking.Value)
		{
			return;
		}
		// Here the tracking gate is checked before recounting; the call from PrepareAchievements
		// has no such check, but the signals it dispatches still pass through OnTrackAchievement's
		// gate.
		UpdateExplorerAchievement();
	}

	private void AddValue (bool flag, int count)
	{
		if (flag)
		{
			count++;
		}
	}

	private void UpdateExplorerAchievement ()
	{
		AchievementViewModel exploreNorth = AchievementCenter.GetAchievementByName("Explorer_North");
		AchievementViewModel exploreEast = AchievementCenter.GetAchievementByName("Explorer_East");
		AchievementViewModel exploreWest = AchievementCenter.GetAchievementByName("Explorer_West");
		AchievementViewModel exploreSouth = AchievementCenter.GetAchievementByName("Explorer_South");
		AchievementViewModel trekkerAutumn = AchievementCenter.GetAchievementByName("Trekker_Autumn");
		AchievementViewModel trekkerSpring = AchievementCenter.GetAchievementByName("Trekker_Spring");
		AchievementViewModel trekkerSummer = AchievementCenter.GetAchievementByName("Trekker_Summer");
		AchievementViewModel trekkerWinter = AchievementCenter.GetAchievementByName("Trekker_Winter");

		// Each of the eight named achievements adds 1 when unlocked, so accomplished ranges from 0
		// to 8.
		int accomplished = 0;
		accomplished += exploreNorth.IsUnlocked ? 1 : 0;
		accomplished += exploreEast.IsUnlocked ? 1 : 0;
		accomplished += exploreWest.IsUnlocked ? 1 : 0;
		accomplished += exploreSouth.IsUnlocked ? 1 : 0;
		accomplished += trekkerAutumn.IsUnlocked ? 1 : 0;
		accomplished += trekkerSpring.IsUnlocked ? 1 : 0;
		accomplished += trekkerSummer.IsUnlocked ? 1 : 0;
		accomplished += trekkerWinter.IsUnlocked ? 1 : 0;

		// This expands to UPDATE achievements SET value='<count>' WHERE name='Explorer' and is
		// queued, so it runs after this method returns.
		string sql = string.Format("UPDATE achievements SET {2}='{1}' WHERE name='{0}'", "Explorer", accomplished, "value");
		ExecuteNonQuery(fullDatabasePath, sql);

		AchievementViewModel explorer = AchievementCenterController.GetAchievement(AchievementCenter, "Explorer");
		// The start is read once from the view model; for example, Value 2 and accomplished 5
		// gives three dispatches, each raising Explorer by one through OnTrackAchievement. If
		// count and Value are equal, or the Explorer achievement is not found and accomplished is
		// 0, nothing is dispatched.
		for (int i = explorer != null ? explorer.Value : 0; i < accomplished; i++)
		{
			var signal = GameSignals.TRACK_ACHIEVEMENTS;
			signal.ClearParameters();
			signal.AddParameter("Name", "Explorer");
			signal.Dispatch();
		}
	}

	private IEnumerator QuerySteamAchievements()
	{
		if (!STEAM_ENABLED.Value) yield break;
		// Polls once per frame and never gives up, so the coroutine lives until Steam reports that
		// it is initialized.
		while (!SteamManager.Initialized)
		{
			yield return null;
		}
		for (int i = 0; i < AchievementCenter.Achievements.Count; i++)
		{
			var achievement = AchievementCenter.Achievements[i];
			bool complete = false;
			// The success return value is ignored; complete stays false if the call fails, and in
			// that case nothing changes.
			SteamUserStats.GetAchievement(achievement.ApiName, out complete);
			if (complete)
			{
				// This only raises values, so an achievement Steam reports as locked is never
				// lowered here.
				AchievementCenterController.SetValueToMax(AchievementCenter, fullDatabasePath, achievement.Name);
			}
		}
	}
}
