/*
 * Holds the bindable state of the notification center: a reference to the model center and
 * thirteen collections, one per kind of notification plus a list of opponent action entries. Bind
 * creates each collection and subscribes it to its own empty virtual change method, so a subclass
 * can react per kind. Twenty-eight command fields follow, mostly in Add and Remove pairs per
 * notification type, each typed with NotificationCenterViewModel as the sender.
 */
using UnityEngine;
using System.Collections.Specialized;


[DiagramInfoAttribute ("PartyAnimals")]
public class NotificationCenterViewModelBase : ViewModel {
    #region Properties

    

    /// <summary>
    /// _ModelCenterProperty is the one single-value property; everything else in this class is a
    /// collection.
    /// </summary>
    public P<ModelCenterViewModel> _ModelCenterProperty;
    /// <summary>
    /// Each notification collection holds its own view model type, so adding an item of the wrong
    /// kind is a compile error rather than a runtime mix-up.
    /// </summary>
    public ModelCollection<ActionNotificationViewModel> _ActionsProperty;
    public ModelCollection<ScandalNotificationViewModel> _ScandalsProperty;
    public ModelCollection<DistrictAcquisitionNotificationViewModel> _DistrictAcquisitionsProperty;
    /// <summary>
    /// Named FundDepletedNotifs, with singular Fund, though the element type is
    /// FundsDepletedNotificationViewModel; the name string in Bind uses the FundDepletedNotifs
    /// form.
    /// </summary>
    public ModelCollection<FundsDepletedNotificationViewModel> _FundDepletedNotifsProperty;
    public ModelCollection<LeadingNotificationViewModel> _LeadingNotifsProperty;
    public ModelCollection<PopularNotificationViewModel> _PopularNotifsProperty;
    public ModelCollection<InfluentialNotificationViewModel> _InfluentialNotifsProperty;
    public ModelCollection<CapturedNotificationViewModel> _CapturedNotifsProperty;
    public ModelCollection<LostSupportNotificationViewModel> _LostSupportNotifsProperty;
    public ModelCollection<AchievementNotificationViewModel> _AchievementNotifsProperty;
    public ModelCollection<EnemyActionNotificationViewModel> _EnemyActionNotifsProperty;
    /// <summary>
    /// Unlike its neighbours, OpponentActions holds ActionEntryViewModel items, not a notification
    /// type.
    /// </summary>
    public ModelCollection<ActionEntryViewModel> _OpponentActionsProperty;
    public ModelCollection<OpponentEventNotificationViewModel> _OpponentEventNotifsProperty;

    #endregion

    #region Constructors

    public NotificationCenterViewModelBase (
        NotificationCenterControllerBase controller,
        bool initialize = true) : base (controller, initialize) {
    }

    public NotificationCenterViewModelBase () {
    }

    public override void Bind () {
        base.Bind ();

        // Order in Bind: base.Bind first, then each collection is created and immediately
        // subscribed, so its handler sees every change made after Bind.
        _ModelCenterProperty = new P<ModelCenterViewModel> (this, "ModelCenter");
        // Each name string passed here matches the field name minus the leading underscore and
        // Property suffix, for example _ActionsProperty is registered as Actions.
        _ActionsProperty = new ModelCollection<ActionNotificationViewModel> (this, "Actions");
        _ActionsProperty.CollectionChanged += ActionsCollectionChanged;
        _ScandalsProperty = new ModelCollection<ScandalNotificationViewModel> (this, "Scandals");
        _ScandalsProperty.CollectionChanged += ScandalsCollectionChanged;
        _DistrictAcquisitionsProperty = new ModelCollection<DistrictAcquisitionNotificationViewModel> (this, "DistrictAcquisitions");
        _DistrictAcquisitionsProperty.CollectionChanged += DistrictAcquisitionsCollectionChanged;
        _FundDepletedNotifsProperty = new ModelCollection<FundsDepletedNotificationViewModel> (this, "FundDepletedNotifs");
        _FundDepletedNotifsProperty.CollectionChanged += FundDepletedNotifsCollectionChanged;
        _LeadingNotifsProperty = new ModelCollection<LeadingNotificationViewModel> (this, "LeadingNotifs");
        _LeadingNotifsProperty.CollectionChanged += LeadingNotifsCollectionChanged;
        _PopularNotifsProperty = new ModelCollection<PopularNotificationViewModel> (this, "PopularNotifs");
        _PopularNotifsProperty.CollectionChanged += PopularNotifsCollectionChanged;
        _InfluentialNotifsProperty = new ModelCollection<InfluentialNotificationViewModel> (this, "InfluentialNotifs");
        _InfluentialNotifsProperty.CollectionChanged += InfluentialNotifsCollectionChanged;
        _CapturedNotifsProperty = new ModelCollection<CapturedNotificationViewModel> (this, "CapturedNotifs");
        _CapturedNotifsProperty.CollectionChanged += CapturedNotifsCollectionChanged;
        _LostSupportNotifsProperty = new ModelCollection<LostSupportNotificationViewModel> (this, "LostSupportNotifs");
        _LostSupportNotifsProperty.CollectionChanged += LostSupportNotifsCollectionChanged;
        _AchievementNotifsProperty = new ModelCollection<AchievementNotificationViewModel> (this, "AchievementNotifs");
        _AchievementNotifsProperty.CollectionChanged += AchievementNotifsCollectionChanged;
        _EnemyActionNotifsProperty = new ModelCollection<EnemyActionNotificationViewModel> (this, "EnemyActionNotifs");
        _EnemyActionNotifsProperty.CollectionChanged += EnemyActionNotifsCollectionChanged;
        _OpponentActionsProperty = new ModelCollection<ActionEntryViewModel> (this, "OpponentActions");
        _OpponentActionsProperty.CollectionChanged += OpponentActionsCollectionChanged;
        _OpponentEventNotifsProperty = new ModelCollection<OpponentEventNotificationViewModel> (this, "OpponentEventNotifs");
        // This is the last subscription; a new collection needs both a creation line and a += line
        // here, plus a matching virtual method below, to get the same hook as the others.
        _OpponentEventNotifsProperty.CollectionChanged += OpponentEventNotifsCollectionChanged;
    }

    #endregion

    #region Commands

    /// <summary>
    /// Actions notifications have an Add command but no matching Remove among these fields; the
    /// Scandals pair after it shows the usual Add and Remove form.
    /// </summary>
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, ActionNotificationViewModel> _AddActionNotification;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, ScandalNotificationViewModel> _AddScandal;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, ScandalNotificationViewModel> _RemoveScandal;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, DistrictAcquisitionNotificationViewModel> _AddDistrictAcquisition;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, DistrictAcquisitionNotificationViewModel> _RemoveDistrictAcquisition;
    /// <summary>
    /// _Clear carries no argument, only the sending NotificationCenterViewModel.
    /// </summary>
    protected CommandWithSender<NotificationCenterViewModel> _Clear;
    /// <summary>
    /// From here the commands come in Add and Remove pairs sharing one argument type, matching the
    /// element type of the collection with the same stem.
    /// </summary>
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, FundsDepletedNotificationViewModel> _AddFundDepletedNotification;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, FundsDepletedNotificationViewModel> _RemoveFundDepletedNotification;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, LeadingNotificationViewModel> _AddLeadingNotification;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, LeadingNotificationViewModel> _RemoveLeadingNotification;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, PopularNotificationViewModel> _AddPopularNotification;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, PopularNotificationViewModel> _RemovePopularNotification;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, InfluentialNotificationViewModel> _AddInfluentialNotification;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, InfluentialNotificationViewModel> _RemoveInfluentialNotification;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, CapturedNotificationViewModel> _AddCapturedNotification;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, CapturedNotificationViewModel> _RemoveCapturedNotification;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, LostSupportNotificationViewModel> _AddLostSupportNotification;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, LostSupportNotificationViewModel> _RemoveLostSupportNotification;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, AchievementNotificationViewModel> _AddAchievementNotification;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, AchievementNotificationViewModel> _RemoveAchievementNotification;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, EnemyActionNotificationViewModel> _AddEnemyActionNotification;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, EnemyActionNotificationViewModel> _RemoveEnemyActionNotification;
    /// <summary>
    /// Like _Clear and _ClearOpponentActions, this command takes no argument; it is named for the
    /// enemy-action list as a whole rather than for adding or removing a single item.
    /// </summary>
    protected CommandWithSender<NotificationCenterViewModel> _ProcessEnemyActionNotifications;
    /// <summary>
    /// _AddOpponentAction takes an ActionEntryViewModel, the element type of OpponentActions, while
    /// _AddOpponentNothingAction takes a StaffViewModel instead.
    /// </summary>
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, ActionEntryViewModel> _AddOpponentAction;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, StaffViewModel> _AddOpponentNothingAction;
    protected CommandWithSender<NotificationCenterViewModel> _ClearOpponentActions;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, OpponentEventNotificationViewModel> _AddOpponentEventNotification;
    protected CommandWithSenderAndArgument<NotificationCenterViewModel, OpponentEventNotificationViewModel> _RemoveOpponentEventNotification;

    #endregion

    #region Alerts

    /// <summary>
    /// All thirteen handlers below are empty virtual methods; each is subscribed in Bind to the
    /// collection it is named after, and a subclass override receives the
    /// NotifyCollectionChangedEventArgs for that collection only.
    /// </summary>
    protected virtual void ActionsCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    
    protected virtual void ScandalsCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    
    protected virtual void DistrictAcquisitionsCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    
    protected virtual void FundDepletedNotifsCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    
    protected virtual void LeadingNotifsCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    
    protected virtual void PopularNotifsCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    
    protected virtual void InfluentialNotifsCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    
    protected virtual void CapturedNotifsCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    
    protected virtual void LostSupportNotifsCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    
    protected virtual void AchievementNotifsCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    
    protected virtual void EnemyActionNotifsCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    
    protected virtual void OpponentActionsCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    
    /// <summary>
    /// Last hook, for OpponentEventNotifs; without an override, changes to that list go unobserved
    /// here.
    /// </summary>
    protected virtual void OpponentEventNotifsCollectionChanged (NotifyCollectionChangedEventArgs args) {
    }
    #endregion
}
