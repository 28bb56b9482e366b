/*
 * Holds the notification state for a game UI as observable collections plus a linked ModelCenter,
 * and exposes commands that forward to a NotificationCenterControllerBase. WireCommands binds each
 * command to the controller method of the same name, with this view model as the sender, so the
 * controller does the real adding, removing and clearing. Write and Read persist ModelCenter and
 * every collection under fixed string keys, but only when the stream asks for deep serialization.
 * Setting ModelCenter, or adding items to a collection, points the item's ParentNotificationCenter
 * back at this object until Unbind detaches the collection handlers. FillProperties and
 * FillCommands list the same members by name for the base class.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Assertions;

/// <summary>
/// The backing fields used throughout (_ModelCenterProperty, _ActionsProperty, _AddScandal and the
/// rest) are not declared here, so they are inherited through NotificationCenterViewModelBase. This
/// class adds typed accessors, command wiring, serialization and parent back-links on top of them.
/// </summary>
public class NotificationCenterViewModel : NotificationCenterViewModelBase {
	public const string SINGLE_MODEL_NAME = "NotificationCenter";

	/// <summary>
	/// Both arguments go straight to the base constructor, and initialize defaults to true when
	/// omitted. No setup of its own happens here.
	/// </summary>
	public NotificationCenterViewModel(NotificationCenterControllerBase controller, bool initialize = true) : base(controller, initialize) { }
    /// <summary>
    /// Creates the object without a controller argument. This class assigns the command properties
    /// only in WireCommands.
    /// </summary>
    public NotificationCenterViewModel() {}

    /// <summary>
    /// Returns the wrapper itself, while ModelCenter reads and writes its Value. Writing Value
    /// through this wrapper stores the object but skips the ParentNotificationCenter back-link that
    /// the ModelCenter setter adds.
    /// </summary>
    public virtual P<ModelCenterViewModel> ModelCenterProperty {
        get { return _ModelCenterProperty; }
    }

    
    /// <summary>
    /// The getter returns whatever the wrapper holds, which may be null. The setter is the path
    /// that keeps the parent link between the two objects consistent.
    /// </summary>
    public virtual ModelCenterViewModel ModelCenter {
        get {
            return _ModelCenterProperty.Value;
        }
        set {
            // The value is stored before the back-link is set, so the new ModelCenter is already
            // in place when its ParentNotificationCenter changes.
            _ModelCenterProperty.Value = value;
            
            // Assigning null clears the stored value and touches nothing else. A ModelCenter that
            // is replaced or cleared keeps its ParentNotificationCenter pointing at this object,
            // because the setter never resets the old one.
            if (value != null) {
                value.ParentNotificationCenter = this;
            }
        }
    }

    /// <summary>
    /// Has a getter only, so the collection instance cannot be swapped from outside and callers
    /// change it in place. Read also refills it in place with Clear and AddRange rather than
    /// replacing it, which keeps existing event subscriptions on the same instance.
    /// </summary>
    public virtual ModelCollection<ActionNotificationViewModel> Actions {
        get { return _ActionsProperty; }
    }

    public virtual ModelCollection<ScandalNotificationViewModel> Scandals {
        get { return _ScandalsProperty; }
    }

    public virtual ModelCollection<DistrictAcquisitionNotificationViewModel> DistrictAcquisitions {
        get { return _DistrictAcquisitionsProperty; }
    }

    public virtual ModelCollection<FundsDepletedNotificationViewModel> FundDepletedNotifs {
        get { return _FundDepletedNotifsProperty; }
    }

    public virtual ModelCollection<LeadingNotificationViewModel> LeadingNotifs {
        get { return _LeadingNotifsProperty; }
    }

    public virtual ModelCollection<PopularNotificationViewModel> PopularNotifs {
        get { return _PopularNotifsProperty; }
    }

    public virtual ModelCollection<InfluentialNotificationViewModel> InfluentialNotifs {
        get { return _InfluentialNotifsProperty; }
    }

    public virtual ModelCollection<CapturedNotificationViewModel> CapturedNotifs {
        get { return _CapturedNotifsProperty; }
    }

    public virtual ModelCollection<LostSupportNotificationViewModel> LostSupportNotifs {
        get { return _LostSupportNotifsProperty; }
    }

    public virtual ModelCollection<AchievementNotificationViewModel> AchievementNotifs {
        get { return _AchievementNotifsProperty; }
    }

    public virtual ModelCollection<EnemyActionNotificationViewModel> EnemyActionNotifs {
        get { return _EnemyActionNotifsProperty; }
    }

    /// <summary>
    /// Unlike the other collections, this one holds ActionEntryViewModel items rather than a
    /// notification type. It is fed by AddOpponentAction and AddOpponentNothingAction and emptied
    /// by ClearOpponentActions, and it has no per-item remove command.
    /// </summary>
    public virtual ModelCollection<ActionEntryViewModel> OpponentActions {
        get { return _OpponentActionsProperty; }
    }

    public virtual ModelCollection<OpponentEventNotificationViewModel> OpponentEventNotifs {
        get { return _OpponentEventNotifsProperty; }
    }

                    /// <summary>
                    /// Each command property has a public setter. WireCommands overwrites all of
                    /// them, so a command assigned here before wiring is replaced, and one assigned
                    /// after wiring replaces the controller binding. The Actions list has only an
                    /// add command, with no matching remove.
                    /// </summary>
                    public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, ActionNotificationViewModel> AddActionNotification {
		get { return _AddActionNotification; }
		set { _AddActionNotification = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, ScandalNotificationViewModel> AddScandal {
		get { return _AddScandal; }
		set { _AddScandal = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, ScandalNotificationViewModel> RemoveScandal {
		get { return _RemoveScandal; }
		set { _RemoveScandal = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, DistrictAcquisitionNotificationViewModel> AddDistrictAcquisition {
		get { return _AddDistrictAcquisition; }
		set { _AddDistrictAcquisition = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, DistrictAcquisitionNotificationViewModel> RemoveDistrictAcquisition {
		get { return _RemoveDistrictAcquisition; }
		set { _RemoveDistrictAcquisition = value; }
	}
                /// <summary>
                /// Takes no argument besides the sender. What it empties is decided by the
                /// controller's Clear method, not by this class.
                /// </summary>
                public virtual CommandWithSender<NotificationCenterViewModel> Clear {
		get { return _Clear; }
		set { _Clear = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, FundsDepletedNotificationViewModel> AddFundDepletedNotification {
		get { return _AddFundDepletedNotification; }
		set { _AddFundDepletedNotification = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, FundsDepletedNotificationViewModel> RemoveFundDepletedNotification {
		get { return _RemoveFundDepletedNotification; }
		set { _RemoveFundDepletedNotification = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, LeadingNotificationViewModel> AddLeadingNotification {
		get { return _AddLeadingNotification; }
		set { _AddLeadingNotification = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, LeadingNotificationViewModel> RemoveLeadingNotification {
		get { return _RemoveLeadingNotification; }
		set { _RemoveLeadingNotification = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, PopularNotificationViewModel> AddPopularNotification {
		get { return _AddPopularNotification; }
		set { _AddPopularNotification = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, PopularNotificationViewModel> RemovePopularNotification {
		get { return _RemovePopularNotification; }
		set { _RemovePopularNotification = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, InfluentialNotificationViewModel> AddInfluentialNotification {
		get { return _AddInfluentialNotification; }
		set { _AddInfluentialNotification = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, InfluentialNotificationViewModel> RemoveInfluentialNotification {
		get { return _RemoveInfluentialNotification; }
		set { _RemoveInfluentialNotification = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, CapturedNotificationViewModel> AddCapturedNotification {
		get { return _AddCapturedNotification; }
		set { _AddCapturedNotification = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, CapturedNotificationViewModel> RemoveCapturedNotification {
		get { return _RemoveCapturedNotification; }
		set { _RemoveCapturedNotification = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, LostSupportNotificationViewModel> AddLostSupportNotification {
		get { return _AddLostSupportNotification; }
		set { _AddLostSupportNotification = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, LostSupportNotificationViewModel> RemoveLostSupportNotification {
		get { return _RemoveLostSupportNotification; }
		set { _RemoveLostSupportNotification = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, AchievementNotificationViewModel> AddAchievementNotification {
		get { return _AddAchievementNotification; }
		set { _AddAchievementNotification = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, AchievementNotificationViewModel> RemoveAchievementNotification {
		get { return _RemoveAchievementNotification; }
		set { _RemoveAchievementNotification = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, EnemyActionNotificationViewModel> AddEnemyActionNotification {
		get { return _AddEnemyActionNotification; }
		set { _AddEnemyActionNotification = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, EnemyActionNotificationViewModel> RemoveEnemyActionNotification {
		get { return _RemoveEnemyActionNotification; }
		set { _RemoveEnemyActionNotification = value; }
	}
                /// <summary>
                /// Another sender-only command. The processing itself lives in the controller
                /// method bound by WireCommands.
                /// </summary>
                public virtual CommandWithSender<NotificationCenterViewModel> ProcessEnemyActionNotifications {
		get { return _ProcessEnemyActionNotifications; }
		set { _ProcessEnemyActionNotifications = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, ActionEntryViewModel> AddOpponentAction {
		get { return _AddOpponentAction; }
		set { _AddOpponentAction = value; }
	}
                /// <summary>
                /// The argument is a StaffViewModel rather than an ActionEntryViewModel. Whatever
                /// the controller derives from the staff member is what ends up in OpponentActions.
                /// </summary>
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, StaffViewModel> AddOpponentNothingAction {
		get { return _AddOpponentNothingAction; }
		set { _AddOpponentNothingAction = value; }
	}
                /// <summary>
                /// Sender-only, like Clear and ProcessEnemyActionNotifications. These three are the
                /// commands that FillCommands lists with ParameterType void.
                /// </summary>
                public virtual CommandWithSender<NotificationCenterViewModel> ClearOpponentActions {
		get { return _ClearOpponentActions; }
		set { _ClearOpponentActions = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, OpponentEventNotificationViewModel> AddOpponentEventNotification {
		get { return _AddOpponentEventNotification; }
		set { _AddOpponentEventNotification = value; }
	}
                public virtual CommandWithSenderAndArgument<NotificationCenterViewModel, OpponentEventNotificationViewModel> RemoveOpponentEventNotification {
		get { return _RemoveOpponentEventNotification; }
		set { _RemoveOpponentEventNotification = value; }
	}
    
	/// <summary>
	/// Builds one command per controller method, each pairing this view model as the sender with a
	/// delegate to the controller. Every call to this method creates fresh command objects and
	/// replaces the previous ones.
	/// </summary>
	protected override void WireCommands(Controller controller) {
        // The controller must actually be a NotificationCenterControllerBase. Otherwise the
        // as-cast yields null, and the first method-group access on c throws
        // NullReferenceException before any command is assigned.
        var c = controller as NotificationCenterControllerBase;
        // The method group c.AddActionNotification becomes a delegate bound to this controller
        // instance at the moment it is created. If a different controller is used later, the
        // commands keep calling the old one until WireCommands runs again.
        AddActionNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, ActionNotificationViewModel>(this, c.AddActionNotification);
    AddScandal = new CommandWithSenderAndArgument<NotificationCenterViewModel, ScandalNotificationViewModel>(this, c.AddScandal);
    RemoveScandal = new CommandWithSenderAndArgument<NotificationCenterViewModel, ScandalNotificationViewModel>(this, c.RemoveScandal);
    AddDistrictAcquisition = new CommandWithSenderAndArgument<NotificationCenterViewModel, DistrictAcquisitionNotificationViewModel>(this, c.AddDistrictAcquisition);
    RemoveDistrictAcquisition = new CommandWithSenderAndArgument<NotificationCenterViewModel, DistrictAcquisitionNotificationViewModel>(this, c.RemoveDistrictAcquisition);
    // The parameterless commands use CommandWithSender instead of CommandWithSenderAndArgument. So
    // the controller methods Clear, ProcessEnemyActionNotifications and ClearOpponentActions
    // receive only the sender.
    Clear = new CommandWithSender<NotificationCenterViewModel>(this, c.Clear);
    AddFundDepletedNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, FundsDepletedNotificationViewModel>(this, c.AddFundDepletedNotification);
    RemoveFundDepletedNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, FundsDepletedNotificationViewModel>(this, c.RemoveFundDepletedNotification);
    AddLeadingNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, LeadingNotificationViewModel>(this, c.AddLeadingNotification);
    RemoveLeadingNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, LeadingNotificationViewModel>(this, c.RemoveLeadingNotification);
    AddPopularNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, PopularNotificationViewModel>(this, c.AddPopularNotification);
    RemovePopularNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, PopularNotificationViewModel>(this, c.RemovePopularNotification);
    AddInfluentialNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, InfluentialNotificationViewModel>(this, c.AddInfluentialNotification);
    RemoveInfluentialNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, InfluentialNotificationViewModel>(this, c.RemoveInfluentialNotification);
    AddCapturedNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, CapturedNotificationViewModel>(this, c.AddCapturedNotification);
    RemoveCapturedNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, CapturedNotificationViewModel>(this, c.RemoveCapturedNotification);
    AddLostSupportNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, LostSupportNotificationViewModel>(this, c.AddLostSupportNotification);
    RemoveLostSupportNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, LostSupportNotificationViewModel>(this, c.RemoveLostSupportNotification);
    AddAchievementNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, AchievementNotificationViewModel>(this, c.AddAchievementNotification);
    RemoveAchievementNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, AchievementNotificationViewModel>(this, c.RemoveAchievementNotification);
    AddEnemyActionNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, EnemyActionNotificationViewModel>(this, c.AddEnemyActionNotification);
    RemoveEnemyActionNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, EnemyActionNotificationViewModel>(this, c.RemoveEnemyActionNotification);
    ProcessEnemyActionNotifications = new CommandWithSender<NotificationCenterViewModel>(this, c.ProcessEnemyActionNotifications);
    AddOpponentAction = new CommandWithSenderAndArgument<NotificationCenterViewModel, ActionEntryViewModel>(this, c.AddOpponentAction);
    AddOpponentNothingAction = new CommandWithSenderAndArgument<NotificationCenterViewModel, StaffViewModel>(this, c.AddOpponentNothingAction);
    ClearOpponentActions = new CommandWithSender<NotificationCenterViewModel>(this, c.ClearOpponentActions);
    AddOpponentEventNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, OpponentEventNotificationViewModel>(this, c.AddOpponentEventNotification);
    RemoveOpponentEventNotification = new CommandWithSenderAndArgument<NotificationCenterViewModel, OpponentEventNotificationViewModel>(this, c.RemoveOpponentEventNotification);
        
	}

	/// <summary>
	/// Calls the base first, then writes ModelCenter as an object and each collection as an array.
	/// The key strings here must match those in Read exactly, or the data will not be found on
	/// load. When DeepSerialize is false, only what the base writes is saved.
	/// </summary>
	public override void Write(ISerializerStream stream) {
        base.Write(stream);
		// Each block tests DeepSerialize on its own. Since nothing between the tests changes the
		// flag, the result is the same as one check around all fourteen writes.
		if (stream.DeepSerialize) {
    stream.SerializeObject("ModelCenter", ModelCenter);
}
if (stream.DeepSerialize) {
    // Collections go through SerializeArray, while the single ModelCenter above uses
    // SerializeObject. Read pairs these with DeserializeObjectArray and DeserializeObject.
    stream.SerializeArray("Actions", Actions);
}
if (stream.DeepSerialize) {
    stream.SerializeArray("Scandals", Scandals);
}
if (stream.DeepSerialize) {
    stream.SerializeArray("DistrictAcquisitions", DistrictAcquisitions);
}
if (stream.DeepSerialize) {
    stream.SerializeArray("FundDepletedNotifs", FundDepletedNotifs);
}
if (stream.DeepSerialize) {
    stream.SerializeArray("LeadingNotifs", LeadingNotifs);
}
if (stream.DeepSerialize) {
    stream.SerializeArray("PopularNotifs", PopularNotifs);
}
if (stream.DeepSerialize) {
    stream.SerializeArray("InfluentialNotifs", InfluentialNotifs);
}
if (stream.DeepSerialize) {
    stream.SerializeArray("CapturedNotifs", CapturedNotifs);
}
if (stream.DeepSerialize) {
    stream.SerializeArray("LostSupportNotifs", LostSupportNotifs);
}
if (stream.DeepSerialize) {
    stream.SerializeArray("AchievementNotifs", AchievementNotifs);
}
if (stream.DeepSerialize) {
    stream.SerializeArray("EnemyActionNotifs", EnemyActionNotifs);
}
if (stream.DeepSerialize) {
    stream.SerializeArray("OpponentActions", OpponentActions);
}
if (stream.DeepSerialize) {
    stream.SerializeArray("OpponentEventNotifs", OpponentEventNotifs);
}

	}

	/// <summary>
	/// Mirrors Write in the same key order and under the same DeepSerialize condition. With deep
	/// serialization off, ModelCenter and every collection keep their current contents untouched.
	/// </summary>
	public override void Read(ISerializerStream stream) {
        base.Read(stream);
if (stream.DeepSerialize) {
    // Assigns through the ModelCenter property rather than the wrapper, so the deserialized object
    // gets its ParentNotificationCenter set to this view model. If the stream yields null,
    // ModelCenter becomes null.
    ModelCenter = stream.DeserializeObject<ModelCenterViewModel>("ModelCenter");
}
if(stream.DeepSerialize)
{
    // Clearing before AddRange makes Read replace the list instead of appending to it. For
    // example, reading the same stream twice leaves the entry count unchanged rather than doubled.
    Actions.Clear();
    Actions.AddRange(stream.DeserializeObjectArray<ActionNotificationViewModel>("Actions"));
}
if(stream.DeepSerialize)
{
    Scandals.Clear();
    Scandals.AddRange(stream.DeserializeObjectArray<ScandalNotificationViewModel>("Scandals"));
}
if(stream.DeepSerialize)
{
    DistrictAcquisitions.Clear();
    DistrictAcquisitions.AddRange(stream.DeserializeObjectArray<DistrictAcquisitionNotificationViewModel>("DistrictAcquisitions"));
}
if(stream.DeepSerialize)
{
    FundDepletedNotifs.Clear();
    FundDepletedNotifs.AddRange(stream.DeserializeObjectArray<FundsDepletedNotificationViewModel>("FundDepletedNotifs"));
}
if(stream.DeepSerialize)
{
    LeadingNotifs.Clear();
    LeadingNotifs.AddRange(stream.DeserializeObjectArray<LeadingNotificationViewModel>("LeadingNotifs"));
}
if(stream.DeepSerialize)
{
    PopularNotifs.Clear();
    PopularNotifs.AddRange(stream.DeserializeObjectArray<PopularNotificationViewModel>("PopularNotifs"));
}
if(stream.DeepSerialize)
{
    InfluentialNotifs.Clear();
    InfluentialNotifs.AddRange(stream.DeserializeObjectArray<InfluentialNotificationViewModel>("InfluentialNotifs"));
}
if(stream.DeepSerialize)
{
    CapturedNotifs.Clear();
    CapturedNotifs.AddRange(stream.DeserializeObjectArray<CapturedNotificationViewModel>("CapturedNotifs"));
}
if(stream.DeepSerialize)
{
    LostSupportNotifs.Clear();
    LostSupportNotifs.AddRange(stream.DeserializeObjectArray<LostSupportNotificationViewModel>("LostSupportNotifs"));
}
if(stream.DeepSerialize)
{
    AchievementNotifs.Clear();
    AchievementNotifs.AddRange(stream.DeserializeObjectArray<AchievementNotificationViewModel>("AchievementNotifs"));
}
if(stream.DeepSerialize)
{
    EnemyActionNotifs.Clear();
    EnemyActionNotifs.AddRange(stream.DeserializeObjectArray<EnemyActionNotificationViewModel>("EnemyActionNotifs"));
}
if(stream.DeepSerialize)
{
    OpponentActions.Clear();
    // OpponentActions is restored as ActionEntryViewModel items under the key "OpponentActions",
    // matching the type and key that Write uses.
    OpponentActions.AddRange(stream.DeserializeObjectArray<ActionEntryViewModel>("OpponentActions"));
}
if(stream.DeepSerialize)
{
    OpponentEventNotifs.Clear();
    // Last restore step. Because each collection is refilled in place, any handler subscribed to
    // CollectionChanged on these instances sees the Clear and the AddRange as ordinary changes.
    OpponentEventNotifs.AddRange(stream.DeserializeObjectArray<OpponentEventNotificationViewModel>("OpponentEventNotifs"));
}

	}
    
    /// <summary>
    /// Runs the base Unbind, then removes this object's handler from each collection's
    /// CollectionChanged. After this, items added to these collections no longer get
    /// ParentNotificationCenter set by this object.
    /// </summary>
    public override void Unbind() {
        base.Unbind();
        
        // Removing uses the same method references as the handlers defined below. The thirteen
        // lines cover exactly the thirteen collections, while ModelCenter is not a collection and
        // has no handler here.
        _ActionsProperty.CollectionChanged -= ActionsCollectionChanged;
        _ScandalsProperty.CollectionChanged -= ScandalsCollectionChanged;
        _DistrictAcquisitionsProperty.CollectionChanged -= DistrictAcquisitionsCollectionChanged;
        _FundDepletedNotifsProperty.CollectionChanged -= FundDepletedNotifsCollectionChanged;
        _LeadingNotifsProperty.CollectionChanged -= LeadingNotifsCollectionChanged;
        _PopularNotifsProperty.CollectionChanged -= PopularNotifsCollectionChanged;
        _InfluentialNotifsProperty.CollectionChanged -= InfluentialNotifsCollectionChanged;
        _CapturedNotifsProperty.CollectionChanged -= CapturedNotifsCollectionChanged;
        _LostSupportNotifsProperty.CollectionChanged -= LostSupportNotifsCollectionChanged;
        _AchievementNotifsProperty.CollectionChanged -= AchievementNotifsCollectionChanged;
        _EnemyActionNotifsProperty.CollectionChanged -= EnemyActionNotifsCollectionChanged;
        _OpponentActionsProperty.CollectionChanged -= OpponentActionsCollectionChanged;
        // If a collection is added to the class, its handler must be detached here as well.
        // Otherwise it keeps firing for a view model that has been unbound.
        _OpponentEventNotifsProperty.CollectionChanged -= OpponentEventNotifsCollectionChanged;
    }
    

        
    /// <summary>
    /// Appends one ViewModelPropertyInfo per property after the base entries, for ModelCenter and
    /// all thirteen collections.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
		base.FillProperties(list);
        // ModelCenter's entry differs from every collection entry only in the second flag, which
        // is false here and true for each collection below.
        list.Add(new ViewModelPropertyInfo(_ModelCenterProperty, true, false, false, false));
        // Every collection uses the same flag pattern (true, true, false, false). A new collection
        // added to the class should follow it and also be serialized in Write and Read.
        list.Add(new ViewModelPropertyInfo(_ActionsProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_ScandalsProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_DistrictAcquisitionsProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_FundDepletedNotifsProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_LeadingNotifsProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_PopularNotifsProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_InfluentialNotifsProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_CapturedNotifsProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_LostSupportNotifsProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_AchievementNotifsProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_EnemyActionNotifsProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_OpponentActionsProperty, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_OpponentEventNotifsProperty, true, true, false, false));
    }
    
    /// <summary>
    /// Appends one ViewModelCommandInfo per command after the base entries. Each entry pairs the
    /// command's name string, the command object and the type of argument it expects.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
		base.FillCommands(list);
        // The name string matches the property name. Because the command object is read from the
        // property at this moment, FillCommands lists whatever WireCommands last assigned, or null
        // if it has not run.
        list.Add(new ViewModelCommandInfo("AddActionNotification", AddActionNotification) { ParameterType = typeof(ActionNotificationViewModel) });
list.Add(new ViewModelCommandInfo("AddScandal", AddScandal) { ParameterType = typeof(ScandalNotificationViewModel) });
list.Add(new ViewModelCommandInfo("RemoveScandal", RemoveScandal) { ParameterType = typeof(ScandalNotificationViewModel) });
list.Add(new ViewModelCommandInfo("AddDistrictAcquisition", AddDistrictAcquisition) { ParameterType = typeof(DistrictAcquisitionNotificationViewModel) });
list.Add(new ViewModelCommandInfo("RemoveDistrictAcquisition", RemoveDistrictAcquisition) { ParameterType = typeof(DistrictAcquisitionNotificationViewModel) });
// typeof(void) marks a command that takes no argument. Clear, ProcessEnemyActionNotifications and
// ClearOpponentActions are the only ones listed this way.
list.Add(new ViewModelCommandInfo("Clear", Clear) { ParameterType = typeof(void) });
list.Add(new ViewModelCommandInfo("AddFundDepletedNotification", AddFundDepletedNotification) { ParameterType = typeof(FundsDepletedNotificationViewModel) });
list.Add(new ViewModelCommandInfo("RemoveFundDepletedNotification", RemoveFundDepletedNotification) { ParameterType = typeof(FundsDepletedNotificationViewModel) });
list.Add(new ViewModelCommandInfo("AddLeadingNotification", AddLeadingNotification) { ParameterType = typeof(LeadingNotificationViewModel) });
list.Add(new ViewModelCommandInfo("RemoveLeadingNotification", RemoveLeadingNotification) { ParameterType = typeof(LeadingNotificationViewModel) });
list.Add(new ViewModelCommandInfo("AddPopularNotification", AddPopularNotification) { ParameterType = typeof(PopularNotificationViewModel) });
list.Add(new ViewModelCommandInfo("RemovePopularNotification", RemovePopularNotification) { ParameterType = typeof(PopularNotificationViewModel) });
list.Add(new ViewModelCommandInfo("AddInfluentialNotification", AddInfluentialNotification) { ParameterType = typeof(InfluentialNotificationViewModel) });
list.Add(new ViewModelCommandInfo("RemoveInfluentialNotification", RemoveInfluentialNotification) { ParameterType = typeof(InfluentialNotificationViewModel) });
list.Add(new ViewModelCommandInfo("AddCapturedNotification", AddCapturedNotification) { ParameterType = typeof(CapturedNotificationViewModel) });
list.Add(new ViewModelCommandInfo("RemoveCapturedNotification", RemoveCapturedNotification) { ParameterType = typeof(CapturedNotificationViewModel) });
list.Add(new ViewModelCommandInfo("AddLostSupportNotification", AddLostSupportNotification) { ParameterType = typeof(LostSupportNotificationViewModel) });
list.Add(new ViewModelCommandInfo("RemoveLostSupportNotification", RemoveLostSupportNotification) { ParameterType = typeof(LostSupportNotificationViewModel) });
list.Add(new ViewModelCommandInfo("AddAchievementNotification", AddAchievementNotification) { ParameterType = typeof(AchievementNotificationViewModel) });
list.Add(new ViewModelCommandInfo("RemoveAchievementNotification", RemoveAchievementNotification) { ParameterType = typeof(AchievementNotificationViewModel) });
list.Add(new ViewModelCommandInfo("AddEnemyActionNotification", AddEnemyActionNotification) { ParameterType = typeof(EnemyActionNotificationViewModel) });
list.Add(new ViewModelCommandInfo("RemoveEnemyActionNotification", RemoveEnemyActionNotification) { ParameterType = typeof(EnemyActionNotificationViewModel) });
list.Add(new ViewModelCommandInfo("ProcessEnemyActionNotifications", ProcessEnemyActionNotifications) { ParameterType = typeof(void) });
list.Add(new ViewModelCommandInfo("AddOpponentAction", AddOpponentAction) { ParameterType = typeof(ActionEntryViewModel) });
// The parameter type here is StaffViewModel, matching the command's generic argument, even though
// the collection it feeds holds ActionEntryViewModel.
list.Add(new ViewModelCommandInfo("AddOpponentNothingAction", AddOpponentNothingAction) { ParameterType = typeof(StaffViewModel) });
list.Add(new ViewModelCommandInfo("ClearOpponentActions", ClearOpponentActions) { ParameterType = typeof(void) });
list.Add(new ViewModelCommandInfo("AddOpponentEventNotification", AddOpponentEventNotification) { ParameterType = typeof(OpponentEventNotificationViewModel) });
list.Add(new ViewModelCommandInfo("RemoveOpponentEventNotification", RemoveOpponentEventNotification) { ParameterType = typeof(OpponentEventNotificationViewModel) });
    }

    /// <summary>
    /// Sets the back-link for items added to Actions. Only entries in NewItems are visited, so
    /// removed items keep their ParentNotificationCenter pointing at this object.
    /// </summary>
    protected override void ActionsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
        // OfType keeps only non-null items of the given type. A null entry, or an object of
        // another type in NewItems, is skipped silently and gets no parent.
        foreach (var added in args.NewItems.OfType<ActionNotificationViewModel>()) {
            added.ParentNotificationCenter = this;
        }
    }

    /// <summary>
    /// Same pattern as the Actions handler: each added ScandalNotificationViewModel gets this
    /// object as its ParentNotificationCenter.
    /// </summary>
    protected override void ScandalsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
        foreach (var added in args.NewItems.OfType<ScandalNotificationViewModel>()) {
            added.ParentNotificationCenter = this;
        }
    }

    protected override void DistrictAcquisitionsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
        foreach (var added in args.NewItems.OfType<DistrictAcquisitionNotificationViewModel>()) {
            added.ParentNotificationCenter = this;
        }
    }

    protected override void FundDepletedNotifsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
        foreach (var added in args.NewItems.OfType<FundsDepletedNotificationViewModel>()) {
            added.ParentNotificationCenter = this;
        }
    }

    /// <summary>
    /// Each of these overrides is identical apart from the element type passed to OfType. That type
    /// must match the collection's element type, or every added item would be filtered out and left
    /// without a parent.
    /// </summary>
    protected override void LeadingNotifsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
        foreach (var added in args.NewItems.OfType<LeadingNotificationViewModel>()) {
            added.ParentNotificationCenter = this;
        }
    }

    protected override void PopularNotifsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
        foreach (var added in args.NewItems.OfType<PopularNotificationViewModel>()) {
            added.ParentNotificationCenter = this;
        }
    }

    protected override void InfluentialNotifsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
        foreach (var added in args.NewItems.OfType<InfluentialNotificationViewModel>()) {
            added.ParentNotificationCenter = this;
        }
    }

    protected override void CapturedNotifsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
        foreach (var added in args.NewItems.OfType<CapturedNotificationViewModel>()) {
            added.ParentNotificationCenter = this;
        }
    }

    protected override void LostSupportNotifsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
        foreach (var added in args.NewItems.OfType<LostSupportNotificationViewModel>()) {
            added.ParentNotificationCenter = this;
        }
    }

    protected override void AchievementNotifsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
        foreach (var added in args.NewItems.OfType<AchievementNotificationViewModel>()) {
            added.ParentNotificationCenter = this;
        }
    }

    /// <summary>
    /// EnemyActionNotifs items get their parent link here. This also holds for items added by the
    /// controller's command methods and for items restored by Read, as long as this handler is
    /// subscribed.
    /// </summary>
    protected override void EnemyActionNotifsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
        foreach (var added in args.NewItems.OfType<EnemyActionNotificationViewModel>()) {
            added.ParentNotificationCenter = this;
        }
    }

    /// <summary>
    /// Because OpponentActions holds ActionEntryViewModel items, ActionEntryViewModel carries a
    /// ParentNotificationCenter too. This makes it the one collection element here without
    /// "Notification" in its type name.
    /// </summary>
    protected override void OpponentActionsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
        foreach (var added in args.NewItems.OfType<ActionEntryViewModel>()) {
            added.ParentNotificationCenter = this;
        }
    }

    /// <summary>
    /// Last of the handlers. Once Unbind has run, it no longer receives events, so items added
    /// afterwards keep whatever parent they already had.
    /// </summary>
    protected override void OpponentEventNotifsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
        foreach (var added in args.NewItems.OfType<OpponentEventNotificationViewModel>()) {
            added.ParentNotificationCenter = this;
        }
    }
    
}
