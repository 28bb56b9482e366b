/*
 * Shows eleven kinds of notification, each through its own NotificationOpenerHandler, and all of
 * them share one container. The base class overrides receive added and removed view models and
 * forward them to the matching handler's AddView or RemoveView. REMOVE_*_NOTIFICATION signals
 * carry a view model under a named parameter, and each is turned into the matching ExecuteRemove*
 * command, the same command a handler runs through its callback. When a candidate's turn starts,
 * stored notifications are flushed depending on which side is AI controlled. Setup, day end and
 * the second candidate's turn clear the opened views.
 */
using UnityEngine;

using Common.Signal;
using Game;

public class NotificationCenterView : NotificationCenterViewViewBase 
{
	[SerializeField] Transform notificationsContainer;

	NotificationOpenerHandler<ScandalNotificationOpenerView> scandalOpenerHandler ;
	NotificationOpenerHandler<DistrictAcquisitionNotificationOpenerView> districtAcquisitionOpenerHandler;
	NotificationOpenerHandler<FundsDepletedNotificationOpenerView> fundsDepletedOpenerHandler;
	NotificationOpenerHandler<LeadingNotificationOpenerView> leadingOpenerHandler;
	NotificationOpenerHandler<PopularNotificationOpenerView> popularOpenerHandler;
	NotificationOpenerHandler<InfluentialNotificationOpenerView> influentialOpenerHandler;
	NotificationOpenerHandler<CapturedNotificationOpenerView> capturedOpenerHandler;
	NotificationOpenerHandler<LostSupportNotificationOpenerView> lostSupportOpenerHandler;
	NotificationOpenerHandler<AchievementNotificationOpenerView> achievementOpenerHandler;
	NotificationOpenerHandler<EnemyActionNotificationOpenerView> enemyActionOpenerHandler;
	NotificationOpenerHandler<OpponentEventNotificationOpenerView> opponentEventOpenerHandler;

	/// <summary>
	/// Each handler gets this view, the shared container, a name string, and a callback. The
	/// callback casts the ViewModel to that handler's type and runs the matching ExecuteRemove*
	/// command, so a model of another type would throw InvalidCastException. All signal
	/// subscriptions are made here.
	/// </summary>
	public override void Awake()
	{
		base.Awake();
		
		Assertion.AssertNotNull(notificationsContainer);

		scandalOpenerHandler = new NotificationOpenerHandler<ScandalNotificationOpenerView>(this, notificationsContainer, "ScandalNotificationOpener", (ViewModel model) => {ExecuteRemoveScandal((ScandalNotificationViewModel)model);});
		districtAcquisitionOpenerHandler = new NotificationOpenerHandler<DistrictAcquisitionNotificationOpenerView>(this, notificationsContainer, "DistrictAcquisitionNotificationOpener", (ViewModel model) => {ExecuteRemoveDistrictAcquisition((DistrictAcquisitionNotificationViewModel)model);});
		fundsDepletedOpenerHandler = new NotificationOpenerHandler<FundsDepletedNotificationOpenerView>(this, notificationsContainer, "FundsDepletedNotificationOpener", (ViewModel model) => {ExecuteRemoveFundDepletedNotification((FundsDepletedNotificationViewModel)model);});
		leadingOpenerHandler = new NotificationOpenerHandler<LeadingNotificationOpenerView>(this, notificationsContainer, "LeadingNotificationOpener", (ViewModel model) => {ExecuteRemoveLeadingNotification((LeadingNotificationViewModel)model);});
		popularOpenerHandler = new NotificationOpenerHandler<PopularNotificationOpenerView>(this, notificationsContainer, "PopularNotificationOpener", (ViewModel model) => {ExecuteRemovePopularNotification((PopularNotificationViewModel)model);});
		influentialOpenerHandler = new NotificationOpenerHandler<InfluentialNotificationOpenerView>(this, notificationsContainer, "InfluentialNotificationOpener", (ViewModel model) => {ExecuteRemoveInfluentialNotification((InfluentialNotificationViewModel)model);});
		capturedOpenerHandler = new NotificationOpenerHandler<CapturedNotificationOpenerView>(this, notificationsContainer, "CapturedNotificationOpener", (ViewModel model) => {ExecuteRemoveCapturedNotification((CapturedNotificationViewModel)model);});
		lostSupportOpenerHandler = new NotificationOpenerHandler<LostSupportNotificationOpenerView>(this, notificationsContainer, "LostSupportNotificationOpener", (ViewModel model) => {ExecuteRemoveLostSupportNotification((LostSupportNotificationViewModel)model);});
		achievementOpenerHandler = new NotificationOpenerHandler<AchievementNotificationOpenerView>(this, notificationsContainer, "AchievementNotificationOpener", (ViewModel model) => {ExecuteRemoveAchievementNotification((AchievementNotificationViewModel)model);});
		enemyActionOpenerHandler = new NotificationOpenerHandler<EnemyActionNotificationOpenerView>(this, notificationsContainer, "EnemyActionNotificationOpener", (ViewModel model) => {ExecuteRemoveEnemyActionNotification((EnemyActionNotificationViewModel)model);});
		opponentEventOpenerHandler = new NotificationOpenerHandler<OpponentEventNotificationOpenerView>(this, notificationsContainer, "OpponentEventNotificationOpener", (ViewModel model) => {ExecuteRemoveOpponentEventNotification((OpponentEventNotificationViewModel)model);});

		// Each AddListener here has a matching RemoveListener in OnDestroy. A new subscription
		// needs both.
		GameSignals.BEGIN_SETUP.AddListener(Clear);
		GameSignals.CANDIDATE_TURN_CONTROL_STARTED.AddListener(ProcessStoredNotifications);
		GameSignals.CANDIDATE_2_TURN.AddListener(ClearOpponentActions);
		GameSignals.REMOVE_SCANDAL_NOTIFICATION.AddListener(RemoveScandalNotif);
		GameSignals.REMOVE_DISTRICT_ACQUISITION_NOTIFICATION.AddListener(RemoveDistrictAcquisitionNotif);
		GameSignals.REMOVE_FUNDS_DEPLETED_NOTIFICATION.AddListener(RemoveFundsDepletedNotif);
		GameSignals.REMOVE_LEADING_NOTIFICATION.AddListener(RemoveLeadingNotif);
		GameSignals.REMOVE_POPULAR_NOTIFICATION.AddListener(RemovePopularNotif);
		GameSignals.REMOVE_INFLUENTIAL_NOTIFICATION.AddListener(RemoveInfluentialNotif);
		GameSignals.REMOVE_CAPTURED_NOTIFICATION.AddListener(RemoveCapturedNotif);
		GameSignals.REMOVE_LOST_SUPPORT_NOTIFICATION.AddListener(RemoveLostSupportNotif);
		GameSignals.REMOVE_ACHIEVEMENT_NOTIFICATION.AddListener(RemoveAchievementNotif);
		GameSignals.REMOVE_ENEMY_ACTION_NOTIFICATION.AddListener(RemoveEnemyActionNotif);
		GameSignals.REMOVE_OPPONENT_EVENT_NOTIFICATION.AddListener(RemoveOpponentEventNotif);
		GameSignals.DAY_ENDED.AddListener(ClearNotifications);
	}

	/// <summary>
	/// Unsubscribes exactly the listeners added in Awake, in the same order.
	/// </summary>
	public override void OnDestroy()
	{
		base.OnDestroy();

		GameSignals.BEGIN_SETUP.RemoveListener(Clear);
		GameSignals.CANDIDATE_TURN_CONTROL_STARTED.RemoveListener(ProcessStoredNotifications);
		GameSignals.CANDIDATE_2_TURN.RemoveListener(ClearOpponentActions);
		GameSignals.REMOVE_SCANDAL_NOTIFICATION.RemoveListener(RemoveScandalNotif);
		GameSignals.REMOVE_DISTRICT_ACQUISITION_NOTIFICATION.RemoveListener(RemoveDistrictAcquisitionNotif);
		GameSignals.REMOVE_FUNDS_DEPLETED_NOTIFICATION.RemoveListener(RemoveFundsDepletedNotif);
		GameSignals.REMOVE_LEADING_NOTIFICATION.RemoveListener(RemoveLeadingNotif);
		GameSignals.REMOVE_POPULAR_NOTIFICATION.RemoveListener(RemovePopularNotif);
		GameSignals.REMOVE_INFLUENTIAL_NOTIFICATION.RemoveListener(RemoveInfluentialNotif);
		GameSignals.REMOVE_CAPTURED_NOTIFICATION.RemoveListener(RemoveCapturedNotif);
		GameSignals.REMOVE_LOST_SUPPORT_NOTIFICATION.RemoveListener(RemoveLostSupportNotif);
		GameSignals.REMOVE_ACHIEVEMENT_NOTIFICATION.RemoveListener(RemoveAchievementNotif);
		GameSignals.REMOVE_ENEMY_ACTION_NOTIFICATION.RemoveListener(RemoveEnemyActionNotif);
		GameSignals.REMOVE_OPPONENT_EVENT_NOTIFICATION.RemoveListener(RemoveOpponentEventNotif);
		GameSignals.DAY_ENDED.RemoveListener(ClearNotifications);
	}

	/// <summary>
	/// Runs the ExecuteClear command first, then empties every handler's opened views.
	/// </summary>
	void Clear(ISignalParameters parameters)
	{
		ExecuteClear();
		ClearNotifications(parameters);
	}

	/// <summary>
	/// The signal must carry a CandidateViewModel under CurrentCandidate. Otherwise the as cast
	/// gives null and the first IsAiControlled call throws. When the current candidate is human,
	/// ten kinds are flushed, all except enemy actions. Enemy actions depend instead on the
	/// opponent being AI controlled, and then ExecuteProcessEnemyActionNotifications also runs.
	/// Both branches can run in the same call.
	/// </summary>
	void ProcessStoredNotifications(ISignalParameters parameters)
	{
		CandidateViewModel viewModel = parameters.GetParameter("CurrentCandidate") as CandidateViewModel;

		if ( !viewModel.IsAiControlled() )
		{
			scandalOpenerHandler.AddAllStoredNotifications();
			districtAcquisitionOpenerHandler.AddAllStoredNotifications();
			fundsDepletedOpenerHandler.AddAllStoredNotifications();
			leadingOpenerHandler.AddAllStoredNotifications();
			popularOpenerHandler.AddAllStoredNotifications();
			influentialOpenerHandler.AddAllStoredNotifications();
			capturedOpenerHandler.AddAllStoredNotifications();
			achievementOpenerHandler.AddAllStoredNotifications();
			lostSupportOpenerHandler.AddAllStoredNotifications();
			opponentEventOpenerHandler.AddAllStoredNotifications();
		}

		if ( viewModel.Opponent.IsAiControlled() )
		{
			enemyActionOpenerHandler.AddAllStoredNotifications();
			ExecuteProcessEnemyActionNotifications();
		}
	}

	/// <summary>
	/// Each Added and Removed override pair keeps one handler in step with its model collection: an
	/// added item goes to that handler's AddView and a removed item to its RemoveView.
	/// </summary>
	public override void ScandalsAdded (ScandalNotificationViewModel scandalNotif)
	{
		scandalOpenerHandler.AddView(scandalNotif);
	}
	
	public override void ScandalsRemoved (ScandalNotificationViewModel scandalNotif)
	{
		scandalOpenerHandler.RemoveView(scandalNotif);
	}

	/// <summary>
	/// Each Remove*Notif listener reads its view model under a fixed parameter key and issues the
	/// matching command. A missing key or a value of another type leaves the model null through the
	/// as cast, and that null is passed on.
	/// </summary>
	void RemoveScandalNotif(ISignalParameters parameters)
	{
		ScandalNotificationViewModel scandalNotifViewModel = parameters.GetParameter("ScandalNotificationViewModel") as ScandalNotificationViewModel;
		ExecuteRemoveScandal(scandalNotifViewModel);
	}
	
		
	/// <summary>
	/// Funds-depleted items use the handler whose callback runs
	/// ExecuteRemoveFundDepletedNotification, the same command RemoveFundsDepletedNotif issues.
	/// </summary>
	public override void FundDepletedNotifsAdded(FundsDepletedNotificationViewModel item)
	{
		fundsDepletedOpenerHandler.AddView(item);
	}
	
	public override void FundDepletedNotifsRemoved(FundsDepletedNotificationViewModel item)
	{
		fundsDepletedOpenerHandler.RemoveView(item);
	}
	
	public override void DistrictAcquisitionsAdded(DistrictAcquisitionNotificationViewModel acquisitionNotif)
	{
		districtAcquisitionOpenerHandler.AddView(acquisitionNotif);
	}
	
	public override void DistrictAcquisitionsRemoved(DistrictAcquisitionNotificationViewModel acquisitionNotif)
	{
		districtAcquisitionOpenerHandler.RemoveView(acquisitionNotif);
	}
	
	public override void LeadingNotifsAdded(LeadingNotificationViewModel item)
	{
		leadingOpenerHandler.AddView(item);
	}
	
	public override void LeadingNotifsRemoved(LeadingNotificationViewModel item)
	{
		leadingOpenerHandler.RemoveView(item);
	}
	
	public override void PopularNotifsAdded(PopularNotificationViewModel item)
	{
		popularOpenerHandler.AddView(item);
	}
	
	public override void PopularNotifsRemoved(PopularNotificationViewModel item)
	{
		popularOpenerHandler.RemoveView(item);
	}

	public override void InfluentialNotifsAdded(InfluentialNotificationViewModel item)
	{
		influentialOpenerHandler.AddView(item);
	}

	public override void InfluentialNotifsRemoved(InfluentialNotificationViewModel item)
	{
		influentialOpenerHandler.RemoveView(item);
	}

	public override void CapturedNotifsAdded(CapturedNotificationViewModel item)
	{
		capturedOpenerHandler.AddView(item);
	}

	public override void CapturedNotifsRemoved(CapturedNotificationViewModel item)
	{
		capturedOpenerHandler.RemoveView(item);
	}

	public override void LostSupportNotifsAdded(LostSupportNotificationViewModel item)
	{
		lostSupportOpenerHandler.AddView(item);
	}

	public override void LostSupportNotifsRemoved(LostSupportNotificationViewModel item)
	{
		lostSupportOpenerHandler.RemoveView(item);
	}

	public override void AchievementNotifsAdded(AchievementNotificationViewModel item)
	{
		achievementOpenerHandler.AddView(item);
	}

	public override void AchievementNotifsRemoved(AchievementNotificationViewModel item)
	{
		achievementOpenerHandler.RemoveView(item);
	}

	/// <summary>
	/// These go to the one handler that ProcessStoredNotifications flushes based on the opponent's
	/// AI control rather than the current candidate's.
	/// </summary>
	public override void EnemyActionNotifsAdded(EnemyActionNotificationViewModel item)
	{
		enemyActionOpenerHandler.AddView(item);
	}

	public override void EnemyActionNotifsRemoved(EnemyActionNotificationViewModel item)
	{
		enemyActionOpenerHandler.RemoveView(item);
	}

	public override void OpponentEventNotifsAdded(OpponentEventNotificationViewModel item)
	{
		opponentEventOpenerHandler.AddView(item);
	}

	public override void OpponentEventNotifsRemoved(OpponentEventNotificationViewModel item)
	{
		opponentEventOpenerHandler.RemoveView(item);
	}

	void RemoveDistrictAcquisitionNotif(ISignalParameters parameters)
	{
		DistrictAcquisitionNotificationViewModel districtNotifViewModel = parameters.GetParameter("DistrictAcquisitionNotificationViewModel") as DistrictAcquisitionNotificationViewModel;
		ExecuteRemoveDistrictAcquisition(districtNotifViewModel);
	}

	void RemoveFundsDepletedNotif(ISignalParameters parameters)
	{
		// The key is read exactly as spelled here, so the dispatching code must use the identical
		// string or the model arrives as null.
		FundsDepletedNotificationViewModel fundsDepletedViewModel = parameters.GetParameter("FundsDepeletedNotificationViewModel") as FundsDepletedNotificationViewModel;
		ExecuteRemoveFundDepletedNotification(fundsDepletedViewModel);
	}

	void RemoveLeadingNotif(ISignalParameters parameters)
	{
		LeadingNotificationViewModel leadingNotifiationViewModel = parameters.GetParameter("LeadingNotificationViewModel") as LeadingNotificationViewModel;
		ExecuteRemoveLeadingNotification(leadingNotifiationViewModel);
	}

	void RemovePopularNotif(ISignalParameters parameters)
	{
		PopularNotificationViewModel popularNotifiationViewModel = parameters.GetParameter("PopularNotificationViewModel") as PopularNotificationViewModel;
		ExecuteRemovePopularNotification(popularNotifiationViewModel);
	}

	void RemoveInfluentialNotif(ISignalParameters parameters)
	{
		InfluentialNotificationViewModel influentialNotificationViewModel = parameters.GetParameter("InfluentialNotificationViewModel") as InfluentialNotificationViewModel;
		ExecuteRemoveInfluentialNotification(influentialNotificationViewModel);
	}

	void RemoveCapturedNotif(ISignalParameters parameters)
	{
		CapturedNotificationViewModel capturedNotificationViewModel = parameters.GetParameter("CapturedNotificationViewModel") as CapturedNotificationViewModel;
		ExecuteRemoveCapturedNotification(capturedNotificationViewModel);
	}

	void RemoveLostSupportNotif(ISignalParameters parameters)
	{
		LostSupportNotificationViewModel lostSupportNotificationViewModel = parameters.GetParameter("LostSupportNotificationViewModel") as LostSupportNotificationViewModel;
		ExecuteRemoveLostSupportNotification(lostSupportNotificationViewModel);
	}

	void RemoveAchievementNotif(ISignalParameters parameters)
	{
		AchievementNotificationViewModel achievementNotificationViewModel = parameters.GetParameter("AchievementNotificationViewModel") as AchievementNotificationViewModel;
		ExecuteRemoveAchievementNotification(achievementNotificationViewModel);
	}

	void RemoveEnemyActionNotif(ISignalParameters parameters)
	{
		EnemyActionNotificationViewModel enemyActionNotificationViewModel = parameters.GetParameter("EnemyActionNotificationViewModel") as EnemyActionNotificationViewModel;
		ExecuteRemoveEnemyActionNotification(enemyActionNotificationViewModel);
	}

	void RemoveOpponentEventNotif(ISignalParameters parameters)
	{
		OpponentEventNotificationViewModel opponentEventNotificationViewModel = parameters.GetParameter("OpponentEventNotificationViewModel") as OpponentEventNotificationViewModel;
		ExecuteRemoveOpponentEventNotification(opponentEventNotificationViewModel);
	}

	/// <summary>
	/// Issues no command and only calls ClearOpenedViews on all eleven handlers. It runs on
	/// DAY_ENDED, from Clear, and from ClearOpponentActions in two-player setup.
	/// </summary>
	void ClearNotifications(ISignalParameters parameters)
	{
		scandalOpenerHandler.ClearOpenedViews();
		districtAcquisitionOpenerHandler.ClearOpenedViews();
		fundsDepletedOpenerHandler.ClearOpenedViews();
		leadingOpenerHandler.ClearOpenedViews();
		popularOpenerHandler.ClearOpenedViews();
		influentialOpenerHandler.ClearOpenedViews();
		capturedOpenerHandler.ClearOpenedViews();
		lostSupportOpenerHandler.ClearOpenedViews();
		achievementOpenerHandler.ClearOpenedViews();
		enemyActionOpenerHandler.ClearOpenedViews();
		opponentEventOpenerHandler.ClearOpenedViews();
	}

	/// <summary>
	/// ExecuteClearOpponentActions always runs on CANDIDATE_2_TURN. The opened views are emptied as
	/// well only when the setup mode is TwoPlayer.
	/// </summary>
	void ClearOpponentActions(ISignalParameters parameters)
	{
		ExecuteClearOpponentActions();

		if ( NotificationCenter.ModelCenter.SetupMode == SetupMode.TwoPlayer )
		{
			ClearNotifications(parameters);
		}
	}
}
