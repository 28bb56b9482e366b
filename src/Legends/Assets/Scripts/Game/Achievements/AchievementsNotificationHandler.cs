using Common.Signal;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// Queues unlocked achievements and shows them one at a time. Each is slid in, held for 4s,
	/// then slid out before the next is shown.
	/// </summary>
	public class AchievementsNotificationHandler : MonoBehaviour
	{
		[SerializeField]
		private AchievementTab achievementNotification;
		private float elapsedTime;

		// Keep a list of active achievements to be shown
		private List<AchievementViewModel> currentAchievements = new List<AchievementViewModel>();
		/// <summary>
		/// Parallel to currentAchievements: the text at index i belongs to the achievement at index
		/// i. Push and Pop keep both lists the same length.
		/// </summary>
		private List<string> currentAchievementsUnlockTexts = new List<string>();

		private void Awake()
		{
			Assertion.AssertNotNull(achievementNotification);
			GameSignals.SHOW_ACHIEVEMENT_UNLOCKED.AddListener(OnShowAchievementUnlocked);
		}

		private void OnDestroy()
		{
			GameSignals.SHOW_ACHIEVEMENT_UNLOCKED.RemoveListener(OnShowAchievementUnlocked);
		}

		private void OnShowAchievementUnlocked(Common.Signal.ISignalParameters parameters)
		{
			AchievementViewModel achievement = parameters.GetParameter("AchievementViewModel") as AchievementViewModel;
			string unlockText = parameters.GetParameter("AchievementUnlockText").ToString();

			// Achievements not flagged for display are never queued or shown.
			if(achievement.Display.Equals(DisplayAchievement.True))
			{
				Push(achievement, unlockText);

				// Only run the notification once if there are multiple unlocks
				if (currentAchievements.Count <= 1)
				{
					LeanTween.delayedCall(1f, ShowNotification);
				}
			}
		}

		private void Push(AchievementViewModel achievement, string text)
		{
			currentAchievements.Add(achievement);
			currentAchievementsUnlockTexts.Add(text);
		}

		/// <summary>
		/// The index is taken before removal so the matching text can be removed too. IndexOf finds
		/// the first match, which for a duplicate entry is the one at the front.
		/// </summary>
		private void Pop(AchievementViewModel achievement)
		{
			int index = currentAchievements.IndexOf(achievement);
			currentAchievements.Remove(achievement);
			currentAchievementsUnlockTexts.RemoveAt(index);
		}

		private void ShowNotification()
		{
			// An empty unlock text selects the overload without custom text.
			if (currentAchievementsUnlockTexts[0].Equals(string.Empty))
			{
				achievementNotification.UpdateDisplay(currentAchievements[0]);
			}
			else
			{
				achievementNotification.UpdateDisplay(currentAchievements[0], currentAchievementsUnlockTexts[0]);
			}

			RectTransform rectTransform = achievementNotification.gameObject.transform as RectTransform;
			// Slides to y = 0 to show; HideNotification slides back to y = 100.
			LeanTween.moveY(rectTransform, 0, 1.5f);
			// Game spec states show notification for 4s
			LeanTween.delayedCall(4f, HideNotification);
		}

		private void HideNotification()
		{
			RectTransform rectTransform = achievementNotification.gameObject.transform as RectTransform;
			LeanTween.moveY(rectTransform, 100, 1.5f);

			// Remove the currently displayed achievement from the list and popup the next achievement to be shown
			if (currentAchievements.Count > 0)
			{
				Pop(currentAchievements[0]);

				// Once the queue is empty, the chain stops, and the next unlock starts it again.
				if (currentAchievements.Count > 0)
				{
					// Delayed call 1.5 seconds for notification to be hidden and updated
					LeanTween.delayedCall(1.5f, ShowNotification);
				}
			}
		}
	}
}
