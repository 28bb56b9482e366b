/*
 * Shows one candidate's standing on a named issue. It refreshes the avatar and the world character
 * sprite when those references are set, then writes the candidate's value for that issue into the
 * label. The overload with an on/off flag also passes that flag to the avatar, and it tints the
 * value background green when on and grey when off.
 */
namespace Game {
	using Common;
	using Common.Query;
	using UnityEngine;
	using UnityEngine.UI;

	internal class CandidateConcernMatchDisplay : MonoBehaviour {
		private static Color32 GREEN = new Color32(0, 173, 0, 255);
		private static Color32 GREY = new Color32(105, 105, 105, 255);

		[SerializeField]
		private CandidateAvatarDisplay candidateAvatar;

		[SerializeField]
		private Image worldCharacterImage;

		[SerializeField]
		private Text issueValueLabel;

		[SerializeField]
		private Image issueValueBackground;

		private void Awake () {
			// Assertions:
			Assertion.AssertNotNull(issueValueLabel);
		}

		public void UpdateDisplay (CandidateViewModel candidate, bool hasIssue, string issueName) {
			if (candidateAvatar != null) {
				candidateAvatar.UpdateDisplay(candidate);
			}

			if (worldCharacterImage != null) {
				worldCharacterImage.sprite = SpritePool.ResolveSprite("GetWorldCharacterSprite", candidate.CharacterAvatar);
			}

			// The empty look is applied after the avatar was drawn, so for a candidate without the
			// issue it replaces the drawn avatar and is not overwritten by it.
			if (!hasIssue) {
				candidateAvatar.ShowAsEmpty();
			}

			issueValueLabel.text = candidate.GetIssueValue(issueName).ToString();
		}

		public void UpdateDisplay (CandidateViewModel candidate, bool hasIssue, string issueName, bool isOn) {
			if (candidateAvatar != null) {
				candidateAvatar.UpdateDisplay(candidate, candidate.CharacterAvatar, isOn);
			}

			if (worldCharacterImage != null) {
				worldCharacterImage.sprite = SpritePool.ResolveSprite("GetWorldCharacterSprite", candidate.CharacterAvatar);
			}

			if (!hasIssue) {
				candidateAvatar.ShowAsEmpty();
			}

			issueValueLabel.text = candidate.GetIssueValue(issueName).ToString();
			issueValueBackground.color = isOn ? GREEN : GREY;
		}
	}
}
