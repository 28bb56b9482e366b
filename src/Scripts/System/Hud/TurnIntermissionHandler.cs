/*
 * Plays the turn intermission for whichever candidate's turn it is. The displays and intermissions
 * arrays are parallel and indexed by the candidate's ManagerIndex. The display is filled first,
 * then the intermission plays with the callback taken from the signal's Action parameter.
 */
using System;
using UnityEngine;
using Common.Query;
using Common.Signal;

namespace Game
{
	class TurnIntermissionHandler : MonoBehaviour
	{
		[SerializeField]
		GraphicIntermission[] intermissions;
		[SerializeField]
		TurnIntermissionDisplay[] displays;
		[SerializeField]
		CandidatesManagerViewBase candidatesManagerView;

		public TurnIntermissionHandler()
		{
		}

		void Awake()
		{
			Assertion.Assert(intermissions.Length > 0);
			Assertion.Assert(displays.Length > 0);
			// Equal lengths give one display per intermission, since both arrays are indexed by
			// the same value.
			Assertion.Assert(intermissions.Length == displays.Length);
			Assertion.AssertNotNull(candidatesManagerView);

			GameSignals.PLAY_TURN_INTERMISSION.AddListener(this.PlayIntermission);
		}

		private void OnDestroy()
		{
			GameSignals.PLAY_TURN_INTERMISSION.RemoveListener(this.PlayIntermission);
		}

		private void PlayIntermission(ISignalParameters parameters)
		{
			CandidateViewModel candidate = candidatesManagerView.CandidatesManager.CurrentCandidate;
			Assertion.AssertNotNull(candidate);
			int index = candidate.ManagerIndex;

			int day = QuerySystem.Query<int>("GetDayNumber");
			SetupMode setupMode = candidatesManagerView.CandidatesManager.ParentModelCenter.SetupMode;
			// With a shared character the caption says player turn or opponent turn; otherwise it
			// names the candidate.
			if (setupMode == SetupMode.SHARED_CHARACTER)
			{
				displays[index].UpdateDisplay(candidate.CharacterAvatar, day, candidate.IsFirstCandidate());
			} 
			else
			{
				displays[index].UpdateDisplay(candidate.CharacterAvatar, day, candidate.Name);
			}
			
			// The as cast yields null when the value is not an Action.
			var action = parameters.GetParameter("Action") as Action;
			intermissions[index].Play(action);
		}
	}
}
