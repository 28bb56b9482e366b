/// <summary>
/// Creates notification-center view models and forwards Initialize to the abstract
/// InitializeNotificationCenter. It declares Add and Remove commands for each kind of notification
/// view model, plus Clear, ProcessEnemyActionNotifications and commands that record or clear
/// opponent actions. Every command is an empty virtual, so the center keeps no list of its own; a
/// subclass decides where notifications go. One controller is injected for each notification kind,
/// together with model-center, action-entry and staff controllers.
/// </summary>
public abstract class NotificationCenterControllerBase : Controller 
{
	public abstract void InitializeNotificationCenter(NotificationCenterViewModel notificationCenter);

	public override ViewModel CreateEmpty() 
	{
		return new NotificationCenterViewModel(this, true);
	}
	
	public virtual NotificationCenterViewModel CreateNotificationCenter() 
	{
		return (NotificationCenterViewModel) this.Create();
	}
	
	public override void Initialize(ViewModel viewModel) 
	{
		this.InitializeNotificationCenter((NotificationCenterViewModel) viewModel);
	}

	/// <summary>
	/// Action notifications have an Add here but no matching Remove, unlike the scandal,
	/// acquisition and other kinds below.
	/// </summary>
	public virtual void AddActionNotification(NotificationCenterViewModel notificationCenter, ActionNotificationViewModel arg) {}
	public virtual void AddScandal(NotificationCenterViewModel notificationCenter, ScandalNotificationViewModel arg) {}
	public virtual void RemoveScandal(NotificationCenterViewModel notificationCenter, ScandalNotificationViewModel arg) {}
	public virtual void AddDistrictAcquisition(NotificationCenterViewModel notificationCenter, DistrictAcquisitionNotificationViewModel arg) {}
	public virtual void RemoveDistrictAcquisition(NotificationCenterViewModel notificationCenter, DistrictAcquisitionNotificationViewModel arg) {}
	/// <summary>
	/// Clear takes no argument, and it is separate from ClearOpponentActions further down, so
	/// clearing one does not call the other in this base class.
	/// </summary>
	public virtual void Clear(NotificationCenterViewModel notificationCenter) {}
	/// <summary>
	/// The method names say FundDepleted while the argument type is
	/// FundsDepletedNotificationViewModel; overrides must keep the method names exactly as written
	/// here.
	/// </summary>
	public virtual void AddFundDepletedNotification(NotificationCenterViewModel notificationCenter, FundsDepletedNotificationViewModel arg) {}
	public virtual void RemoveFundDepletedNotification(NotificationCenterViewModel notificationCenter, FundsDepletedNotificationViewModel arg) {}
	public virtual void AddLeadingNotification(NotificationCenterViewModel notificationCenter, LeadingNotificationViewModel arg) {}
	public virtual void RemoveLeadingNotification(NotificationCenterViewModel notificationCenter, LeadingNotificationViewModel arg) {}
	public virtual void AddPopularNotification(NotificationCenterViewModel notificationCenter, PopularNotificationViewModel arg) {}
	public virtual void RemovePopularNotification(NotificationCenterViewModel notificationCenter, PopularNotificationViewModel arg) {}
	public virtual void AddInfluentialNotification(NotificationCenterViewModel notificationCenter, InfluentialNotificationViewModel arg) {}
	public virtual void RemoveInfluentialNotification(NotificationCenterViewModel notificationCenter, InfluentialNotificationViewModel arg) {}
	public virtual void AddCapturedNotification(NotificationCenterViewModel notificationCenter, CapturedNotificationViewModel arg) {}
	public virtual void RemoveCapturedNotification(NotificationCenterViewModel notificationCenter, CapturedNotificationViewModel arg) {}
	public virtual void AddLostSupportNotification(NotificationCenterViewModel notificationCenter, LostSupportNotificationViewModel arg) {}
	public virtual void RemoveLostSupportNotification(NotificationCenterViewModel notificationCenter, LostSupportNotificationViewModel arg) {}
	public virtual void AddAchievementNotification(NotificationCenterViewModel notificationCenter, AchievementNotificationViewModel arg) {}
	public virtual void RemoveAchievementNotification(NotificationCenterViewModel notificationCenter, AchievementNotificationViewModel arg) {}
	/// <summary>
	/// Enemy-action notifications have Add and Remove plus ProcessEnemyActionNotifications, which
	/// takes no notification and works only on the center passed in.
	/// </summary>
	public virtual void AddEnemyActionNotification(NotificationCenterViewModel notificationCenter, EnemyActionNotificationViewModel arg) {}
	public virtual void RemoveEnemyActionNotification(NotificationCenterViewModel notificationCenter, EnemyActionNotificationViewModel arg) {}
	public virtual void ProcessEnemyActionNotifications(NotificationCenterViewModel notificationCenter) {}
	/// <summary>
	/// Opponent actions are recorded as ActionEntryViewModel entries or as a staff member with
	/// nothing to do; they have no Remove, only ClearOpponentActions.
	/// </summary>
	public virtual void AddOpponentAction(NotificationCenterViewModel notificationCenter, ActionEntryViewModel arg) {}
	public virtual void AddOpponentNothingAction(NotificationCenterViewModel notificationCenter, StaffViewModel arg) {}
	public virtual void ClearOpponentActions(NotificationCenterViewModel notificationCenter) {}
	public virtual void AddOpponentEventNotification(NotificationCenterViewModel notificationCenter, OpponentEventNotificationViewModel arg) {}
	public virtual void RemoveOpponentEventNotification(NotificationCenterViewModel notificationCenter, OpponentEventNotificationViewModel arg) {}

	/// <summary>
	/// ModelCenterControllerBase injects NotificationCenterController, and
	/// ActionNotificationControllerBase does the same, so both refer back to this controller.
	/// </summary>
	[Inject] public ModelCenterController ModelCenterController { get; set; }
	/// <summary>
	/// Each notification kind has its own controller here, matching the Add and Remove pairs above,
	/// so an override can create or initialize that kind's view model.
	/// </summary>
	[Inject] public ActionNotificationController ActionNotificationController { get; set; }
	[Inject] public ScandalNotificationController ScandalNotificationController { get; set; }
	[Inject] public DistrictAcquisitionNotificationController DistrictAcquisitionNotificationController { get; set; }
	[Inject] public FundsDepletedNotificationController FundsDepletedNotificationController { get; set; }
	[Inject] public LeadingNotificationController LeadingNotificationController { get; set; }
	[Inject] public PopularNotificationController PopularNotificationController { get; set; }
	[Inject] public InfluentialNotificationController InfluentialNotificationController { get; set; }
	[Inject] public CapturedNotificationController CapturedNotificationController { get; set; }
	[Inject] public LostSupportNotificationController LostSupportNotificationController { get; set; }
	[Inject] public AchievementNotificationController AchievementNotificationController { get; set; }
	[Inject] public EnemyActionNotificationController EnemyActionNotificationController { get; set; }
	[Inject] public ActionEntryController ActionEntryController { get; set; }
	[Inject] public OpponentEventNotificationController OpponentEventNotificationController { get; set; }
	[Inject] public StaffController StaffController { get; set; } 
}
