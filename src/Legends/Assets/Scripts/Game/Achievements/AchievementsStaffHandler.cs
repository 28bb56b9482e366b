/*
 * Awards the Team Spirit achievement once staff of all eight types have been recorded. A signal
 * carries either a candidate, whose staff slots 1 to 3 are recorded, or a single staff type. Each
 * type maps to a fixed index in a bool array. After setting a flag, the handler scans the whole
 * array and dispatches only when no flag is false. Flags are never cleared after Awake, so
 * coverage builds up over the handler's lifetime.
 */
using Common.Signal;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// This will handle staff acheivements.
	/// </summary>
	class AchievementsStaffHandler : MonoBehaviour
	{
		#region Private Instance Member Variables
		/// <summary>
		/// One flag per staff type, indexed by the constants at the bottom. The length of 8 must
		/// match the number of those constants.
		/// </summary>
		bool[] staffTypeTrigger;
		#endregion

		#region Unity Methods
		void Awake()
		{
			staffTypeTrigger = new bool[8];

			for (int i = 0; i < staffTypeTrigger.Length; ++i)
			{
				staffTypeTrigger[i] = false;
			}

			GameSignals.TRACK_STAFF_ACHIEVEMENTS.AddListener(OnTrackStaffAchievements);
		}

		void OnDestroy()
		{
			GameSignals.TRACK_STAFF_ACHIEVEMENTS.RemoveListener(OnTrackStaffAchievements);
		}
		#endregion

		#region Private Methods
		void OnTrackStaffAchievements(ISignalParameters parameters)
		{
			if (parameters.HasParameter("CandidateViewModel"))
			{
				CandidateViewModel candidateViewModel = (CandidateViewModel)parameters.GetParameter("CandidateViewModel");

				// Slot 0 of the staff list is not recorded. The list needs at least four entries
				// for these indexes.
				TrackNewStaff(candidateViewModel.StaffList[1].Type);
				TrackNewStaff(candidateViewModel.StaffList[2].Type);
				TrackNewStaff(candidateViewModel.StaffList[3].Type);
			}
			else if (parameters.HasParameter("StaffType"))
			{
				StaffType staffType = (StaffType)parameters.GetParameter("StaffType");
				TrackNewStaff(staffType);
			}
		}

		/// <summary>
		/// A type with no case sets no flag, but the completion check below still runs. Once all
		/// flags are true, every later call dispatches Team Spirit again, since nothing resets
		/// them.
		/// </summary>
		void TrackNewStaff(StaffType type)
		{
			switch (type)
			{
				case StaffType.Activist:	TrackNewStaff(ACTIVIST_INDEX);	break;
				case StaffType.Agent:		TrackNewStaff(AGENT_INDEX);		break;
				case StaffType.Courier:		TrackNewStaff(COURIER_INDEX);	break;
				case StaffType.Lawyer:		TrackNewStaff(LAWYER_INDEX);	break;
				case StaffType.Preacher:	TrackNewStaff(PREACHER_INDEX);	break;
				case StaffType.Reporter:	TrackNewStaff(REPORTER_INDEX);	break;
				case StaffType.Security:	TrackNewStaff(SECURITY_INDEX);	break;
				case StaffType.Thug:		TrackNewStaff(THUG_INDEX);		break;
				default: break;
			}

			for (int index = 0; index < staffTypeTrigger.Length; ++index)
			{
				if (!staffTypeTrigger[index])
				{
					return;
				}
			}

			Common.Signal.Signal signal = GameSignals.TRACK_ACHIEVEMENTS;
			signal.ClearParameters();
			signal.AddParameter("Name", "Team Spirit");
			signal.Dispatch();
		}

		void TrackNewStaff(int index)
		{
			staffTypeTrigger[index] = true;
		}
		#endregion

		#region Constants
		/// <summary>
		/// These indexes 0 to 7 must stay unique and below the flag array's length.
		/// </summary>
		const int ACTIVIST_INDEX = 0;
		const int AGENT_INDEX = 1;
		const int COURIER_INDEX = 2;
		const int LAWYER_INDEX = 3;
		const int PREACHER_INDEX = 4;
		const int REPORTER_INDEX = 5;
		const int SECURITY_INDEX = 6;
		const int THUG_INDEX = 7;
		#endregion
	}
}
