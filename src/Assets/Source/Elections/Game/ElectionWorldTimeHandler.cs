/*
 * Speeds up the world and mutes sound effects for the election count, then restores normal speed
 * and the volume saved at speed-up. The two handlers are meant to come in pairs, since the
 * restored volume is whatever the last SpeedUpElectionTime read.
 */
using UnityEngine;
using Common;
using Common.Query;
using Common.Signal;

namespace Game
{
	class ElectionWorldTimeHandler : MonoBehaviour 
	{
		/// <summary>
		/// Stays 1 until the first speed-up, so normalizing before any speed-up restores full
		/// volume.
		/// </summary>
		float originalVolume = 1;

		private void Awake()
		{
			GameSignals.SPEED_UP_ELECTION_TIME.AddListener(this.SpeedUpElectionTime);
			GameSignals.NORMALIZE_ELECTION_TIME.AddListener(this.NormalizeElectionTime);
		}
		
		private void OnDestroy()
		{
			GameSignals.SPEED_UP_ELECTION_TIME.RemoveListener(this.SpeedUpElectionTime);	
			GameSignals.NORMALIZE_ELECTION_TIME.RemoveListener(this.NormalizeElectionTime);	
		}

		private void SpeedUpElectionTime(ISignalParameters parameters)
		{
			GameSignals.SPEED_UP_WORLD.Dispatch();

			// Read before muting, because reading it afterwards would save 0.
			this.originalVolume = QuerySystem.Query<float>("GetSoundEffectsVolume");

			var signal = GameSignals.SET_SOUNDS_VOLUME;
			signal.ClearParameters();
			signal.AddParameter("Value", 0f);
			signal.Dispatch();
		}

		private void NormalizeElectionTime(ISignalParameters parameters)
		{
			GameSignals.RESUME_WORLD.Dispatch();

			var signal = GameSignals.SET_SOUNDS_VOLUME;
			signal.ClearParameters();
			signal.AddParameter("Value", this.originalVolume);
			signal.Dispatch();
		}
	}
}
