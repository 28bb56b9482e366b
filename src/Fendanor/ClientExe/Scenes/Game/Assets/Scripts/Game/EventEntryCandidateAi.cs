/*
 * Picks which event choice an AI candidate takes. A single-choice event returns that choice at
 * once. Otherwise each selectable choice becomes a utility-brain option carrying the candidate,
 * the choice view model and the event data. The considerations registered in the constructor score
 * these options, and the first considered option wins. If none is considered, a random selectable
 * choice is drawn.
 */
using UnityEngine;
using UnityEngine.UI;
using Common.Signal;
using Common;
using Common.Query;
using UtilityBrain;
using System;

namespace Game {
	internal class EventChoiceAiSelection {
		private const string EVENT_CHOICE = "EventChoice";
		/// <summary>
		/// Passed to all three scandal considerations; scandal totals above this value get a
		/// negative rank.
		/// </summary>
		private const int SCANDAL_THRESHOLD = 3;

		private UtilityBrain.UtilityBrain brain = new UtilityBrain.UtilityBrain();
		private IRandomNumberGenerator randomGenerator;

		
		/// <summary>
		/// Builds one consideration set that scores every option added under EVENT_CHOICE.
		/// </summary>
		public EventChoiceAiSelection(IRandomNumberGenerator randomGenerator) {
			this.randomGenerator = randomGenerator;
			Assertion.AssertNotNull(this.randomGenerator);

			ConsiderationSet set = brain.AddConsiderationSet(EVENT_CHOICE);
			set.Add(new BonusTuningConsideration(1));
			set.Add(new AddFundsConsideration());
			set.Add(new AddReputationConsideration());
			set.Add(new CommitScandalConsideration(SCANDAL_THRESHOLD));
			set.Add(new CommitXScandalsConsideration(SCANDAL_THRESHOLD));
			set.Add(new CommitXScandalsByCandidateConsideration(SCANDAL_THRESHOLD));
			set.Add(new DeductFundsConsideration());
			set.Add(new DeductOpponentReputationConsideration());
			set.Add(new DisableRandomStaffConsideration());
			set.Add(new DisableStaffByIdConsideration());
			set.Add(new LoseReputationConsideration());
			set.Add(new UpdateCommandPointsConsideration());
			set.Add(new UpdateConcernConsideration());
			set.Add(new UpdateRelationshipByTypeConsideration());
		}

		public string SelectChoice(CandidateViewModel candidate, EventEntryViewModel entry, EventData eventData) {
			// A lone choice is returned without checking whether it is selectable.
			if (eventData.ChoiceCount == 1) {
				return eventData.GetChoiceAt(0).ChoiceId;
			}

			// Options from the previous event are cleared before the new ones are added.
			brain.ClearOptions();
			for (int i = 0; i < eventData.ChoiceCount; i++) {
				// Relies on entry.Choices being indexed in step with the event data's choices.
				EventChoiceViewModel eventChoiceViewModel = entry.Choices[i];
				if (!eventChoiceViewModel.Selectable) {
					continue;
				}
				Option option = brain.AddOption(eventChoiceViewModel.ChoiceId, EVENT_CHOICE);
				option.AddParameter("Candidate", candidate);
				option.AddParameter("EventChoiceViewModel", eventChoiceViewModel);
				option.AddParameter("EventData", eventData);
			}
			brain.ProcessOptions();
			if (brain.ConsideredOptionsCount > 0) {
				// The option at the head of the considered list is taken as the pick.
				return brain.GetConsideredOptionAt(0).Id;
			}
			return SelectRandomChoice(entry, eventData);
		}

		private string SelectRandomChoice(EventEntryViewModel entry, EventData eventData) {
			// Keeps drawing indices across the choice count until one is selectable, so at least
			// one choice must be selectable for this to return.
			while (true) {
				int index = randomGenerator.Range(0, eventData.ChoiceCount);
				EventChoiceViewModel choiceViewModel = entry.Choices[index];
				if (!choiceViewModel.Selectable) {
					continue;
				}
				return choiceViewModel.ChoiceId;
			}
		}
	}
}
