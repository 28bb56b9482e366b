/*
 * Decides whether to open a random event for a candidate: on days where the day number modulo 5 is
 * 0, 1 or 3 it dispatches OPEN_RANDOM_EVENT carrying the candidate, otherwise EVENT_DONE.
 */
using Common;
using Common.Signal;

namespace Game
{
	internal class EventOpener
	{
		public void Execute(CandidateViewModel candidate)
		{
			if (ShouldOpenEvent(candidate))
			{
				Signal signal = GameSignals.OPEN_RANDOM_EVENT;
				signal.ClearParameters();
				signal.AddParameter("CandidateViewModel", candidate);
				signal.Dispatch();
			}
			else
			{
				GameSignals.EVENT_DONE.Dispatch();
			}
		}

		private bool ShouldOpenEvent(CandidateViewModel candidate)
		{
			CampaignManagerViewModel campaignManager = candidate.ParentCandidatesManager.CampaignManager;
			int day = campaignManager.DayNumber;
			
			// Example: days 5, 6 and 8 give 0, 1 and 3 and open an event; days 7 and 9 give 2 and
			// 4 and do not.
			int modder = day % 5;
			
			return modder == 0 || modder == 1 || modder == 3;
		}
	}
}
