using Common;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	/// <summary>
	/// One achievement as a tab: its title, description and progress, and whether it is unlocked.
	/// Used for the rows of the achievements panel and for the "achievement unlocked" popup.
	/// </summary>
	public class AchievementTab : MonoBehaviour
	{
		[SerializeField]
		private Text titleLabel;

		[SerializeField]
		private Text descriptionLabel;

		[SerializeField]
		private Text progressLabel;

		[SerializeField]
		private GameObject unlockedMarker;

		private const string ACHIEVEMENT_TEXT_PREFIX = "AchievementText/";

		private void Awake()
		{
			Assertion.AssertNotNull(titleLabel);
			Assertion.AssertNotNull(descriptionLabel);
			Assertion.AssertNotNull(progressLabel);
			Assertion.AssertNotNull(unlockedMarker);
		}

		public void UpdateDisplay(AchievementViewModel achievement)
		{
			titleLabel.text = LocalizationCenter.GetTranslation(ACHIEVEMENT_TEXT_PREFIX + achievement.Name);
			descriptionLabel.text = LocalizationCenter.GetTranslation(ACHIEVEMENT_TEXT_PREFIX + achievement.Name + "Text");

			progressLabel.text = string.Format("{0}/{1}", Mathf.Min(achievement.Value, achievement.MaxValue), achievement.MaxValue);
			unlockedMarker.SetActive(achievement.IsUnlocked);
		}

		/// <summary>
		/// Also shows what the achievement unlocked (a character or a district set).
		/// </summary>
		public void UpdateDisplay(AchievementViewModel achievement, string unlockText)
		{
			UpdateDisplay(achievement);
			descriptionLabel.text = descriptionLabel.text + "\n" + unlockText;
		}
	}
}
