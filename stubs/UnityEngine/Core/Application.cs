// Stand-in for Unity (UnityEngine): Application, where the game's files are and how it quits.
using System;
using System.IO;

namespace UnityEngine {
	public static class Application {
		static string persistentPath = Path.Combine(Path.GetTempPath(), "PartyAnimals");

		// The data files shipped with the game, copied next to the program.
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

		// Where saves go; settable (not in Unity) so the start program and tests can choose. Created on demand.
		public static string persistentDataPath {
			get {
				Directory.CreateDirectory(persistentPath);
				return persistentPath;
			}
			set { persistentPath = value; }
		}

		// The game does not stop at once: HostLoop.QuitRequested tells the start program to end its loop.
		public static void Quit() { HostLoop.QuitRequested = true; }
	}
}
