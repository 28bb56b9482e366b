/*
 * Connects a notification center view to NotificationCenterController from GameManager.Container
 * and binds twelve NotificationCenter collections, each to a pair of overridable Added and Removed
 * hooks typed to that collection's notification view model. The collections cover actions,
 * scandals, district acquisitions, depleted funds, leading, popular, influential, captured,
 * lost-support, achievement, enemy-action and opponent-event notifications. A serialized flag per
 * collection, true by default and hidden from the Inspector, decides whether that collection is
 * bound; the hooks do nothing until a subclass overrides them.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotificationCenterViewViewBase : NotificationCenterViewBase
{
    
    /// <summary>
    /// Covers the Actions collection; setting it false in a scene or prefab leaves ActionsAdded and
    /// ActionsRemoved unbound.
    /// </summary>
    [UFToggleGroup("Actions")]
    [HideInInspector]
    public bool _BindActions = true;
    [UFToggleGroup("Scandals")]
    [HideInInspector]
    public bool _BindScandals = true;
    [UFToggleGroup("DistrictAcquisitions")]
    [HideInInspector]
    public bool _BindDistrictAcquisitions = true;
    [UFToggleGroup("FundDepletedNotifs")]
    [HideInInspector]
    public bool _BindFundDepletedNotifs = true;
    [UFToggleGroup("LeadingNotifs")]
    [HideInInspector]
    public bool _BindLeadingNotifs = true;
    [UFToggleGroup("PopularNotifs")]
    [HideInInspector]
    public bool _BindPopularNotifs = true;
    [UFToggleGroup("InfluentialNotifs")]
    [HideInInspector]
    public bool _BindInfluentialNotifs = true;
    [UFToggleGroup("CapturedNotifs")]
    [HideInInspector]
    public bool _BindCapturedNotifs = true;
    [UFToggleGroup("LostSupportNotifs")]
    [HideInInspector]
    public bool _BindLostSupportNotifs = true;
    [UFToggleGroup("AchievementNotifs")]
    [HideInInspector]
    public bool _BindAchievementNotifs = true;
    [UFToggleGroup("EnemyActionNotifs")]
    [HideInInspector]
    public bool _BindEnemyActionNotifs = true;
    /// <summary>
    /// Last of the twelve flags, governing the OpponentEventNotifs binding at the end of Bind.
    /// </summary>
    [UFToggleGroup("OpponentEventNotifs")]
    [HideInInspector]
    public bool _BindOpponentEventNotifs = true;
    
    public override ViewModel CreateModel()
    {
        return RequestViewModel(GameManager.Container.Resolve<NotificationCenterController>());
    }
    
    /// <summary>
    /// Receives each ActionNotificationViewModel that the collection binding reports as added;
    /// empty here.
    /// </summary>
    public virtual void ActionsAdded(ActionNotificationViewModel item)
    {
    }
    
    /// <summary>
    /// Counterpart of ActionsAdded for removed items; a subclass that builds UI per item in
    /// ActionsAdded would take it down here.
    /// </summary>
    public virtual void ActionsRemoved(ActionNotificationViewModel item)
    {
    }
    
    public virtual void ScandalsAdded(ScandalNotificationViewModel item)
    {
    }
    
    public virtual void ScandalsRemoved(ScandalNotificationViewModel item)
    {
    }
    
    public virtual void DistrictAcquisitionsAdded(DistrictAcquisitionNotificationViewModel item)
    {
    }
    
    public virtual void DistrictAcquisitionsRemoved(DistrictAcquisitionNotificationViewModel item)
    {
    }
    
    /// <summary>
    /// Takes FundsDepletedNotificationViewModel items from the collection named FundDepletedNotifs.
    /// </summary>
    public virtual void FundDepletedNotifsAdded(FundsDepletedNotificationViewModel item)
    {
    }
    
    public virtual void FundDepletedNotifsRemoved(FundsDepletedNotificationViewModel item)
    {
    }
    
    public virtual void LeadingNotifsAdded(LeadingNotificationViewModel item)
    {
    }
    
    public virtual void LeadingNotifsRemoved(LeadingNotificationViewModel item)
    {
    }
    
    public virtual void PopularNotifsAdded(PopularNotificationViewModel item)
    {
    }
    
    public virtual void PopularNotifsRemoved(PopularNotificationViewModel item)
    {
    }
    
    public virtual void InfluentialNotifsAdded(InfluentialNotificationViewModel item)
    {
    }
    
    public virtual void InfluentialNotifsRemoved(InfluentialNotificationViewModel item)
    {
    }
    
    public virtual void CapturedNotifsAdded(CapturedNotificationViewModel item)
    {
    }
    
    public virtual void CapturedNotifsRemoved(CapturedNotificationViewModel item)
    {
    }
    
    public virtual void LostSupportNotifsAdded(LostSupportNotificationViewModel item)
    {
    }
    
    public virtual void LostSupportNotifsRemoved(LostSupportNotificationViewModel item)
    {
    }
    
    /// <summary>
    /// Receives each AchievementNotificationViewModel added to AchievementNotifs; empty here like
    /// the other Added hooks.
    /// </summary>
    public virtual void AchievementNotifsAdded(AchievementNotificationViewModel item)
    {
    }
    
    public virtual void AchievementNotifsRemoved(AchievementNotificationViewModel item)
    {
    }
    
    /// <summary>
    /// Enemy-action and opponent-event notifications use separate collections and separate view
    /// model types, so each has its own hook pair.
    /// </summary>
    public virtual void EnemyActionNotifsAdded(EnemyActionNotificationViewModel item)
    {
    }
    
    public virtual void EnemyActionNotifsRemoved(EnemyActionNotificationViewModel item)
    {
    }
    
    public virtual void OpponentEventNotifsAdded(OpponentEventNotificationViewModel item)
    {
    }
    
    public virtual void OpponentEventNotifsRemoved(OpponentEventNotificationViewModel item)
    {
    }
    
    /// <summary>
    /// base.Bind runs first; the twelve collection bindings then follow in field order, each
    /// skipped on its own when its flag is false, so disabling one collection leaves the rest
    /// bound.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if (_BindActions)
        {
            // BindCollection takes the view, the collection property and the add and remove
            // callbacks, in that order.
            ViewBindings.BindCollection(this, NotificationCenter._ActionsProperty, ActionsAdded, ActionsRemoved);
        }
        if (_BindScandals)
        {
            ViewBindings.BindCollection(this, NotificationCenter._ScandalsProperty, ScandalsAdded, ScandalsRemoved);
        }
        if (_BindDistrictAcquisitions)
        {
            // DistrictAcquisitions items are DistrictAcquisitionNotificationViewModel, matching
            // the parameter of both its hooks.
            ViewBindings.BindCollection(this, NotificationCenter._DistrictAcquisitionsProperty, DistrictAcquisitionsAdded, DistrictAcquisitionsRemoved);
        }
        if (_BindFundDepletedNotifs)
        {
            ViewBindings.BindCollection(this, NotificationCenter._FundDepletedNotifsProperty, FundDepletedNotifsAdded, FundDepletedNotifsRemoved);
        }
        if (_BindLeadingNotifs)
        {
            ViewBindings.BindCollection(this, NotificationCenter._LeadingNotifsProperty, LeadingNotifsAdded, LeadingNotifsRemoved);
        }
        if (_BindPopularNotifs)
        {
            ViewBindings.BindCollection(this, NotificationCenter._PopularNotifsProperty, PopularNotifsAdded, PopularNotifsRemoved);
        }
        if (_BindInfluentialNotifs)
        {
            ViewBindings.BindCollection(this, NotificationCenter._InfluentialNotifsProperty, InfluentialNotifsAdded, InfluentialNotifsRemoved);
        }
        if (_BindCapturedNotifs)
        {
            ViewBindings.BindCollection(this, NotificationCenter._CapturedNotifsProperty, CapturedNotifsAdded, CapturedNotifsRemoved);
        }
        if (_BindLostSupportNotifs)
        {
            ViewBindings.BindCollection(this, NotificationCenter._LostSupportNotifsProperty, LostSupportNotifsAdded, LostSupportNotifsRemoved);
        }
        if (_BindAchievementNotifs)
        {
            ViewBindings.BindCollection(this, NotificationCenter._AchievementNotifsProperty, AchievementNotifsAdded, AchievementNotifsRemoved);
        }
        if (_BindEnemyActionNotifs)
        {
            ViewBindings.BindCollection(this, NotificationCenter._EnemyActionNotifsProperty, EnemyActionNotifsAdded, EnemyActionNotifsRemoved);
        }
        if (_BindOpponentEventNotifs)
        {
            // Last binding; another collection would need its own flag, hook pair and guarded
            // block like these.
            ViewBindings.BindCollection(this, NotificationCenter._OpponentEventNotifsProperty, OpponentEventNotifsAdded, OpponentEventNotifsRemoved);
        }
    }
    
}
