/*
 * Bridges a view to a NotificationCenterViewModel. One serialized view reference seeds the model's
 * ModelCenter. The rest of the class is thin Execute wrappers that hand one of the model's
 * commands, plus at most one argument, to ExecuteCommand. Most notification kinds come as an
 * Add/Remove pair taking the same view model type, while Clear, ProcessEnemyActionNotifications
 * and ClearOpponentActions take none. Every wrapper reads NotificationCenter when called, so a
 * model must be bound first or the member access throws NullReferenceException.
 */
using System;
using UnityEngine;

[DiagramInfo("PartyAnimals")]
public abstract class NotificationCenterViewBase : ViewBase
{
    protected NotificationCenterViewBase() : base()
    {

    }
    /// <summary>
    /// References another view; only that view's model is read, once, in InitializeViewModel.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _ModelCenter;

    public override Type ViewModelType
    {
        get
        {
            return typeof(NotificationCenterViewModel);
        }
    }

    public NotificationCenterViewModel NotificationCenter
    {
        get
        {
            // Null while unbound. InvalidCastException if another view model type is bound.
            return (NotificationCenterViewModel)ViewModelObject;
        }
        set
        {
            ViewModelObject = value;
        }
    }

    /// <summary>
    /// Creates an instance of a ViewModel
    /// </summary>
    /// <returns>ViewModel NotificationCenterViewModel</returns>
    public override ViewModel CreateModel()
    {
        // Resolves NotificationCenterController from GameManager.Container on each call, so it
        // must be registered beforehand.
        return RequestViewModel(GameManager.Container.Resolve<NotificationCenterController>());
    }

    /// <summary>
    /// Override to initialize the ViewModel data
    /// </summary>
    protected override void InitializeViewModel(ViewModel viewModel)
    {
        var typedViewModel = (NotificationCenterViewModel)viewModel;
        // ModelCenter is null if the field is empty, the referenced view has no model yet, or its
        // model is not a ModelCenterViewModel; the `as` cast avoids an exception in the last case.
        // This method reads the reference only once, so a later change to that view's model does
        // not reach here.
        typedViewModel.ModelCenter = _ModelCenter == null ? null : _ModelCenter.ViewModelObject as ModelCenterViewModel;
    }


    public virtual void ExecuteAddActionNotification(ActionNotificationViewModel actionNotification)

    {
        // The notification model is forwarded as the command argument; no null or duplicate check
        // happens in this wrapper.
        ExecuteCommand(NotificationCenter.AddActionNotification, actionNotification);

    }


    public virtual void ExecuteAddScandal(ScandalNotificationViewModel scandalNotification)

    {
        ExecuteCommand(NotificationCenter.AddScandal, scandalNotification);

    }


    public virtual void ExecuteRemoveScandal(ScandalNotificationViewModel scandalNotification)

    {
        // Takes the same type AddScandal takes. This wrapper only forwards it, so finding the
        // matching entry is left to the command.
        ExecuteCommand(NotificationCenter.RemoveScandal, scandalNotification);

    }


    public virtual void ExecuteAddDistrictAcquisition(DistrictAcquisitionNotificationViewModel districtAcquisitionNotification)

    {
        ExecuteCommand(NotificationCenter.AddDistrictAcquisition, districtAcquisitionNotification);

    }


    public virtual void ExecuteRemoveDistrictAcquisition(DistrictAcquisitionNotificationViewModel districtAcquisitionNotification)

    {
        ExecuteCommand(NotificationCenter.RemoveDistrictAcquisition, districtAcquisitionNotification);

    }


    /// <summary>
    /// Takes no argument; this wrapper only triggers the model's Clear command.
    /// </summary>
    public virtual void ExecuteClear()

    {
        ExecuteCommand(NotificationCenter.Clear);

    }


    public virtual void ExecuteAddFundDepletedNotification(FundsDepletedNotificationViewModel fundsDepletedNotification)

    {
        // The method and command names say Fund, while the view model type says Funds; both names
        // are used as they stand.
        ExecuteCommand(NotificationCenter.AddFundDepletedNotification, fundsDepletedNotification);

    }


    public virtual void ExecuteRemoveFundDepletedNotification(FundsDepletedNotificationViewModel fundsDepletedNotification)

    {
        ExecuteCommand(NotificationCenter.RemoveFundDepletedNotification, fundsDepletedNotification);

    }


    public virtual void ExecuteAddLeadingNotification(LeadingNotificationViewModel leadingNotification)

    {
        ExecuteCommand(NotificationCenter.AddLeadingNotification, leadingNotification);

    }


    public virtual void ExecuteRemoveLeadingNotification(LeadingNotificationViewModel leadingNotification)

    {
        ExecuteCommand(NotificationCenter.RemoveLeadingNotification, leadingNotification);

    }


    public virtual void ExecuteAddPopularNotification(PopularNotificationViewModel popularNotification)

    {
        ExecuteCommand(NotificationCenter.AddPopularNotification, popularNotification);

    }


    public virtual void ExecuteRemovePopularNotification(PopularNotificationViewModel popularNotification)

    {
        ExecuteCommand(NotificationCenter.RemovePopularNotification, popularNotification);

    }


    public virtual void ExecuteAddInfluentialNotification(InfluentialNotificationViewModel influentialNotification)

    {
        ExecuteCommand(NotificationCenter.AddInfluentialNotification, influentialNotification);

    }


    public virtual void ExecuteRemoveInfluentialNotification(InfluentialNotificationViewModel influentialNotification)

    {
        ExecuteCommand(NotificationCenter.RemoveInfluentialNotification, influentialNotification);

    }


    public virtual void ExecuteAddCapturedNotification(CapturedNotificationViewModel capturedNotification)

    {
        ExecuteCommand(NotificationCenter.AddCapturedNotification, capturedNotification);

    }


    public virtual void ExecuteRemoveCapturedNotification(CapturedNotificationViewModel capturedNotification)

    {
        ExecuteCommand(NotificationCenter.RemoveCapturedNotification, capturedNotification);

    }


    public virtual void ExecuteAddLostSupportNotification(LostSupportNotificationViewModel lostSupportNotification)

    {
        ExecuteCommand(NotificationCenter.AddLostSupportNotification, lostSupportNotification);

    }


    public virtual void ExecuteRemoveLostSupportNotification(LostSupportNotificationViewModel lostSupportNotification)

    {
        ExecuteCommand(NotificationCenter.RemoveLostSupportNotification, lostSupportNotification);

    }


    public virtual void ExecuteAddAchievementNotification(AchievementNotificationViewModel achievementNotification)

    {
        ExecuteCommand(NotificationCenter.AddAchievementNotification, achievementNotification);

    }


    public virtual void ExecuteRemoveAchievementNotification(AchievementNotificationViewModel achievementNotification)

    {
        ExecuteCommand(NotificationCenter.RemoveAchievementNotification, achievementNotification);

    }


    public virtual void ExecuteAddEnemyActionNotification(EnemyActionNotificationViewModel enemyActionNotification)

    {
        ExecuteCommand(NotificationCenter.AddEnemyActionNotification, enemyActionNotification);

    }


    public virtual void ExecuteRemoveEnemyActionNotification(EnemyActionNotificationViewModel enemyActionNotification)

    {
        ExecuteCommand(NotificationCenter.RemoveEnemyActionNotification, enemyActionNotification);

    }


    public virtual void ExecuteProcessEnemyActionNotifications()

    {
        // Argument-free; it only triggers the model's command, and any notifications it works on
        // must already be on the model.
        ExecuteCommand(NotificationCenter.ProcessEnemyActionNotifications);

    }


    public virtual void ExecuteAddOpponentAction(ActionEntryViewModel actionEntry)

    {
        // Unlike the notification wrappers, this one takes an ActionEntryViewModel, not a
        // notification model.
        ExecuteCommand(NotificationCenter.AddOpponentAction, actionEntry);

    }


    public virtual void ExecuteAddOpponentNothingAction(StaffViewModel staff)

    {
        // Takes a StaffViewModel directly rather than a notification model.
        ExecuteCommand(NotificationCenter.AddOpponentNothingAction, staff);

    }


    public virtual void ExecuteClearOpponentActions()

    {
        // Argument-free counterpart to the two AddOpponent wrappers above. This class has no
        // per-item remove for opponent actions.
        ExecuteCommand(NotificationCenter.ClearOpponentActions);

    }


    public virtual void ExecuteAddOpponentEventNotification(OpponentEventNotificationViewModel opponentEventNotification)

    {
        // Opponent event notifications, unlike opponent actions, have a matching Remove wrapper
        // below.
        ExecuteCommand(NotificationCenter.AddOpponentEventNotification, opponentEventNotification);

    }


    public virtual void ExecuteRemoveOpponentEventNotification(OpponentEventNotificationViewModel opponentEventNotification)

    {
        ExecuteCommand(NotificationCenter.RemoveOpponentEventNotification, opponentEventNotification);

    }

}
