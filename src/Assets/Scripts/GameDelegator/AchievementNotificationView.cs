/*
 * Fills and shows the achievement notification window whenever
 * SHOW_ACHIEVEMENT_NOTIFICATION_DETAILS is dispatched. The title and body are looked up in the
 * localization table using keys built from the notification's AchievementId. The listener is added
 * in Awake and removed in OnDestroy.
 */
using UnityEngine;
using Common;
using Game;
using UnityEngine.UI;
using Common.Signal;

public class AchievementNotificationView : AchievementNotificationViewViewBase
{
	[SerializeField]
	private NotificationWindowBehaviour behaviour;

	[SerializeField]
	private Text notificationText;
	[SerializeField]
	private Text notificationTitle;
	[SerializeField]
	private Image achievementDisplay;

	private readonly string ACHIEVEMENT_TEXT_PREFIX = "AchievementText/";

	public AchievementNotificationView () : base()
	{
	}

	public override void Awake()
	{
		base.Awake();

		Assertion.AssertNotNull(behaviour);

		Assertion.AssertNotNull(notificationText);
		Assertion.AssertNotNull(notificationTitle);
		Assertion.AssertNotNull(achievementDisplay);

		GameSignals.SHOW_ACHIEVEMENT_NOTIFICATION_DETAILS.AddListener(ShowAchievementDetails);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		GameSignals.SHOW_ACHIEVEMENT_NOTIFICATION_DETAILS.RemoveListener(ShowAchievementDetails);
	}

	private void ShowAchievementDetails (ISignalParameters parameters)
	{
		Debug.Break();
		// If the parameter is missing or has another type, the as cast yields null, and
		// UpdateDisplay then throws when it reads model.AchievementId.
		var notification = parameters.GetParameter("AchievementNotificationViewModel") as AchievementNotificationViewModel;
		UpdateDisplay(notification);

		behaviour.Show();
	}

	private void UpdateDisplay (AchievementNotificationViewModel model)
	{
		// The keys share a prefix; for example, an AchievementId of Explorer looks up
		// AchievementText/Explorer for the title and AchievementText/ExplorerText for the body.
		string title = LocalizationCenter.GetTranslation(ACHIEVEMENT_TEXT_PREFIX + model.AchievementId);
		string desc = LocalizationCenter.GetTranslation(ACHIEVEMENT_TEXT_PREFIX + model.AchievementId + "Text");

		notificationTitle.text = string.Format(title);
		notificationText.text = string.Format(desc);
	}
}
