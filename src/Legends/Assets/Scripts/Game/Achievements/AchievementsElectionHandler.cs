/*
 * Awards election achievements by listening for win, loss and count-done signals and turning each
 * outcome into one or more achievement names. Each handler gets the ElectionCountManager from the
 * query system, reads vote shares from it and compares them against thresholds held in game
 * variables. It also checks the current district set to pick island-specific names. Every award
 * goes out through TrackAchievement, which reuses the shared TRACK_ACHIEVEMENTS signal with a
 * single Name parameter. Listeners are added in Awake and removed in OnDestroy, so a destroyed
 * handler stops receiving signals.
 */
using UnityEngine;
using Common.Signal;
using Common.Query;

namespace Game.Achievements
{
	/// <summary>
	/// This will handle all the stuff gotten at the end of an election.
	/// </summary>
	class AchievementsElectionHandler : MonoBehaviour
	{
		/// <summary>
		/// Thresholds are read from named game variables rather than literals. Each is compared
		/// against a percentage returned by the count manager.
		/// </summary>
		FloatGameVariable CLOSE_CALL_PERCENTAGE = new FloatGameVariable("ElectionCloseCallPercentage");
		FloatGameVariable LANDSLIDE_PERCENTAGE = new FloatGameVariable("ElectionLandslidePercentage");
		FloatGameVariable CRUSHED_PERCENTAGE = new FloatGameVariable("ElectionCrushedPercentage");

		void Awake()
		{
			GameSignals.ELECTION_WON.AddListener(OnElectionWon);
			GameSignals.ELECTION_LOSE.AddListener(OnElectionLose);
			GameSignals.ELECTION_COUNT_DONE.AddListener(OnElectionCountDone);
		}

		void OnDestroy()
		{
			GameSignals.ELECTION_WON.RemoveListener(OnElectionWon);
			GameSignals.ELECTION_LOSE.RemoveListener(OnElectionLose);
			GameSignals.ELECTION_COUNT_DONE.RemoveListener(OnElectionCountDone);
		}

		void OnElectionWon(ISignalParameters parameters)
		{
			ElectionCountManager countManager = QuerySystem.Query<ElectionCountManager>("GetElectionCountManager");
			float winningPercentage = countManager.ResolveWinningPercentage();

			// Landslide is tested first, against candidate 1's share, so a win that counts as a
			// landslide never also yields Close Call.
			if (countManager.ResolveCandidate1Percentage() >= LANDSLIDE_PERCENTAGE.Value)
			{
				TrackAchievement("Landslide");
			}
			else if (winningPercentage <= CLOSE_CALL_PERCENTAGE.Value)
			{
				TrackAchievement("Close Call");
			}

			int corruptionPoints = QuerySystem.Query<int>("GetPlayerCorruptionPoints");
			float corruptionPercentage = corruptionPoints / 30f;

			if (corruptionPercentage <= 0.33f)
			{
				TrackAchievement("Utopian");
			}
			else if (corruptionPercentage <= 0.66f)
			{
				TrackAchievement("Pragmatic");
			}
			else
			{
				TrackAchievement("Machiavellian");
			}

			// Only the four seasonal sets award a President achievement here. Any other set awards
			// none.
			string previousDistrictSet = QuerySystem.Query<string>("GetCurrentDistrictSet");

			if (previousDistrictSet == "SummerIsland")
			{
				TrackAchievement("Summer President");
			}
			else if (previousDistrictSet == "SpringIsland")
			{
				TrackAchievement("Spring President");
			}
			else if (previousDistrictSet == "AutumnIsland")
			{
				TrackAchievement("Autumn President");
			}
			else if (previousDistrictSet == "WinterIsland")
			{
				TrackAchievement("Winter President");
			}
		}

		void OnElectionLose(ISignalParameters parameters)
		{
			ElectionCountManager countManager = QuerySystem.Query<ElectionCountManager>("GetElectionCountManager");

			// Crushed uses candidate 1's share, the same measure that Landslide uses on a win.
			if (countManager.ResolveCandidate1Percentage() <= CRUSHED_PERCENTAGE.Value)
			{
				TrackAchievement("Crushed");
			}
		}

		void OnElectionCountDone(ISignalParameters parameters)
		{
			// These three are tracked on every completed count, whatever the outcome.
			TrackAchievement("Mayor");
			TrackAchievement("Governor");
			TrackAchievement("President");

			string previousDistrictSet = QuerySystem.Query<string>("GetCurrentDistrictSet");

			if (previousDistrictSet == "SummerIsland")
			{
				TrackAchievement("Trekker_Summer");
			}
			else if (previousDistrictSet == "SpringIsland")
			{
				TrackAchievement("Trekker_Spring");
			}
			else if (previousDistrictSet == "AutumnIsland")
			{
				TrackAchievement("Trekker_Autumn");
			}
			else if (previousDistrictSet == "WinterIsland")
			{
				TrackAchievement("Trekker_Winter");
			}
			else if (previousDistrictSet == "NorthIsland")
			{
				TrackAchievement("Explorer_North");
			}
			else if (previousDistrictSet == "EastIsland")
			{
				TrackAchievement("Explorer_East");
			}
			else if (previousDistrictSet == "WestIsland")
			{
				TrackAchievement("Explorer_West");
			}
			else if (previousDistrictSet == "SouthIsland")
			{
				TrackAchievement("Explorer_South");
			}

			// Dispatched last, after all the per-count achievement signals above have gone out.
			GameSignals.TRACK_MAP_ACHIEVEMENTS.Dispatch();
		}

		void TrackAchievement(string name)
		{
			// The same signal instance is reused for every award. Its parameters are cleared
			// before the new Name is added, so a name from an earlier call is not left attached.
			Common.Signal.Signal signal = GameSignals.TRACK_ACHIEVEMENTS;
			signal.ClearParameters();
			signal.AddParameter("Name", name);
			signal.Dispatch();
		}
	}
}
