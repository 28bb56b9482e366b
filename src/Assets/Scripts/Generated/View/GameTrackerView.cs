/*
 * Collects every added game event as a text block in memory and writes it to a file on a key
 * chord. Each event appends its properties as key: value lines inside braces. Holding LeftShift
 * and releasing M writes the accumulated text to a timestamped .txt file under the persistent data
 * path.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Common;
using Common.Query;
using Common.Signal;
using Game;
using System.Collections.Generic;

public class GameTrackerView : GameTrackerViewViewBase
{
	[SerializeField] private ModelCenterViewModel modelCenter;
	[SerializeField] private List<string> actionsPerTurn;
	[SerializeField] private List<string> actionCosts;

	private const string FILE_NAME = "GameTracker";
	private string data = string.Empty;

	public GameTrackerView()
	{

	}

	public override void GameEventsAdded (GameEventViewModel item)
	{
		data += "{\n";

		for(int i = 0; i < item.Properties.Count; i++)
		{
			data += item.Properties [i].Key + ": " + item.Properties [i].Value + "\n";
		}

		data += "}\n";
	}

	/// <summary>
	/// Removing an event leaves the text already collected unchanged.
	/// </summary>
	public override void GameEventsRemoved (GameEventViewModel item)
	{

	}

	private void WriteToFile(string text)
	{
		string path = System.IO.Path.Combine(Application.persistentDataPath, FILE_NAME);
		// Appends a suffix in the pattern _MMddyyyy_HHmmss, so each dump gets its own file unless
		// two fall within the same second.
		string filePath = path + DateTime.Now.ToString("_MMddyyyy_HHmmss");

		System.IO.TextWriter txtWriter = new System.IO.StreamWriter(filePath + ".txt");
		txtWriter.WriteLine(text);
		txtWriter.Close();
	}

	public override void Update ()
	{
		base.Update ();

		if ((Input.GetKey (KeyCode.LeftShift) && Input.GetKeyUp (KeyCode.M))) {
			WriteToFile (data);
			Debug.Log ("Tracker data writter at " + Application.persistentDataPath + " successfully!");
		}
	}
}
