/*
 * Fills the turn intermission card with a character poster, a day label and a center caption. Both
 * public overloads set the poster and the day through the private one. The flag overload captions
 * the player's or the opponent's turn, and the name overload formats the candidate's name into a
 * translated template.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;


namespace Game
{
	class TurnIntermissionDisplay : MonoBehaviour
	{
		[SerializeField]
		Image characterPoster;
		[SerializeField]
		Text dayLabel;
		[SerializeField]
		Text centerLabel;

		const string PLAYER_TURN = "PlayerTurn";
		const string OPPONENT_TURN = "OpponentTurn";
		const string PLAYER_NUMBER = "PlayerNumber";

		private void Awake()
		{
			Assertion.AssertNotNull(characterPoster);
			Assertion.AssertNotNull(dayLabel);
			Assertion.AssertNotNull(centerLabel);
		}

		private void UpdateDisplay(string characterPosterId, int dayNumber)
		{
			characterPoster.sprite = SpritePool.ResolveSprite("GetCharacterPosterSprite", characterPosterId);

			var dayText = LocalizationCenter.GetTranslation("Day");
			// Example: day 3 shows the translated "Day" followed by a space and 3.
			dayLabel.text = dayText + " " + dayNumber;
		}

		public void UpdateDisplay(string characterPosterId, int dayNumber, bool isFirstCandidate)
		{
			this.UpdateDisplay(characterPosterId, dayNumber);

			centerLabel.text = isFirstCandidate 
				? LocalizationCenter.GetTranslation(PLAYER_TURN) 
				: LocalizationCenter.GetTranslation(OPPONENT_TURN);
		}

		public void UpdateDisplay(string characterPosterId, int dayNumber, string candidateName)
		{
			this.UpdateDisplay(characterPosterId, dayNumber);
		
			// The translated PlayerNumber text is used as a format string, with the name as
			// argument {0}.
			centerLabel.text = string.Format(
				LocalizationCenter.GetTranslation(PLAYER_NUMBER),
				candidateName);
		}
	}
}
