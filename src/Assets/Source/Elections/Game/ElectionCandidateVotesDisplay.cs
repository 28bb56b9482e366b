using Common;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	/// <summary>
	/// One candidate's side of the election count: portrait, name and the bar of votes counted so far.
	/// </summary>
	public class ElectionCandidateVotesDisplay : MonoBehaviour
	{
		[SerializeField]
		Image portrait;

		[SerializeField]
		Text nameLabel;

		[SerializeField]
		SingleBarReputationDisplay votesDisplay;

		void Awake()
		{
			Assertion.AssertNotNull(portrait);
			Assertion.AssertNotNull(nameLabel);
			Assertion.AssertNotNull(votesDisplay);
		}

		public void UpdateCandidateDisplay(CandidateViewModel candidate)
		{
			nameLabel.text = candidate.Name;
			portrait.sprite = SpritePool.ResolveSprite("GetWorldCharacterSprite", candidate.CharacterAvatar);
		}

		/// <summary>
		/// Shows the count immediately.
		/// </summary>
		public void UpdateVoterCountDisplay(int votes, int totalVoters)
		{
			votesDisplay.UpdateDisplay(votes, totalVoters);
		}

		/// <summary>
		/// Counts up to the new number of votes.
		/// </summary>
		public void AnimateVoterCountDisplay(int votes, int totalVoters)
		{
			votesDisplay.UpdateDisplayByRate(votes, totalVoters);
		}

		public bool IsUpdating()
		{
			return votesDisplay.IsUpdating();
		}
	}
}
