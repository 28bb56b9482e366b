/*
 * Plays out election day. After votes are tallied, it reveals one district result at a time on a
 * repeating timer, adding an entry to the results list and updating the running totals for the
 * player and the AI. Each district's votes start from each candidate's reputation value.
 * AddUndecidedVoters awards any remaining population, whole, to one side.
 */
using Game;
using System.Linq;
using Common.Signal;
using UnityEngine;
using UnityEngine.UI;

public class ElectionDayView : ElectionDayViewViewBase {
	[SerializeField] private Text aiTotal;
	[SerializeField] private Text playerTotal;
	[SerializeField] private Transform resultsContainer;
	[SerializeField] private ElectionResultView resultPrefab;
	public float PauseBetweenResults;
	private int districtHumanVotes;
	private int districtAiVotes;
	private int totalAi = 0;
	private int totalPlayer = 0;
	/// <summary>
	/// Next district to reveal; advanced after each result and never reset, like the totals.
	/// </summary>
	private int districtIndex;

	public override void TallyVotesExecuted() {
		base.TallyVotesExecuted();
		UpdateVotes();
		// The first result comes after one second, then one every PauseBetweenResults seconds
		// until GenerateVote cancels the timer.
		InvokeRepeating("GenerateVote", 1, PauseBetweenResults);
	}

	public void GenerateVote() {
		if (districtIndex >= LastDaySettings.Districts.Count) {
			CancelInvoke();
			return;
		}

		ElectionResultView view = Instantiate(resultPrefab);
		RectTransform rt = view.GetComponent<RectTransform>();
		view.transform.SetParent(resultsContainer);
		// SetParent keeps the world transform by default, so the local scale is forced back to 1.
		rt.localScale = new Vector3(1,1,1);

		string humanId = LastDaySettings.Player.Identifier;
		string aiId = LastDaySettings.AI.Identifier;
		DistrictViewModel currentDistrict = LastDaySettings.Districts.ElementAt(districtIndex);
		ReputationViewModel player = currentDistrict.FindReputation(humanId);
		ReputationViewModel ai = currentDistrict.FindReputation(aiId);

		districtHumanVotes = player.Value;
		districtAiVotes = ai.Value;
		// For example, a population of 100 with player 40 and AI 30 leaves 30 undecided; zero or a
		// negative number leaves the reputation counts unchanged.
		int undecided = currentDistrict.Population - (districtHumanVotes + districtAiVotes);
		if (undecided > 0) {
			AddUndecidedVoters(currentDistrict, undecided);
		}

		view.SetMessage(currentDistrict.Name + " results: " + districtHumanVotes + "(You) vs " +
		                districtAiVotes + "(" + aiId + ")");
		view.SetDistrictData(currentDistrict);
		totalPlayer += districtHumanVotes;
		totalAi += districtAiVotes;
		UpdateVotes();
		districtIndex++;
	}

	private void AddUndecidedVoters(DistrictViewModel district, int undecided) {
		string humanId = LastDaySettings.Player.Identifier;
		string aiId = LastDaySettings.AI.Identifier;
		// Half the population, rounded down: with 101 it is 50, so 51 votes is a majority.
		int majority = district.Population >> 1;
		ReputationViewModel player = district.FindReputation(humanId);
		ReputationViewModel ai = district.FindReputation(aiId);

		if (player.Value > majority)
			districtHumanVotes += undecided;
		else if (ai.Value > majority)
			districtAiVotes += undecided;
		else {
			// When neither side has a majority, the higher average patron relationship takes the
			// undecided, and on a tie the candidate who last campaigned there takes them. If no
			// rule picks a winner, the undecided are not counted.
			int playerRel = district.GetAveragePatronRelationship(LastDaySettings.Player.Identifier);
			int aiRel = district.GetAveragePatronRelationship(LastDaySettings.AI.Identifier);
			if (playerRel > aiRel)
				districtHumanVotes += undecided;
			else if (aiRel > playerRel)
				districtAiVotes += undecided;
			else if(humanId.Equals(district.LastCampaignedCandidate))
				districtHumanVotes += undecided;
			else if(aiId.Equals(district.LastCampaignedCandidate))
				districtAiVotes += undecided;
		}
	}

	private void UpdateVotes() {
		aiTotal.text = totalAi.ToString();
		playerTotal.text = totalPlayer.ToString();
	}
}
