/*
 * Manages the notification lists of a NotificationCenterViewModel. Each notification kind has an
 * override that adds to or removes from its own collection. A one-argument overload first looks up
 * the model registered in Container under the key "NotificationCenter" and then forwards to that
 * override. Action notifications are built in AddNotification, which fills a new
 * ActionNotificationViewModel from the injected factory controller before storing it. Opponent
 * moves are kept as ActionEntryViewModel records in OpponentActions.
 * ProcessOpponentActionNotification and AddOpponentNothingAction add to that list, and
 * ClearOpponentActions empties it; Clear also calls ClearOpponentActions.
 */
using UnityEngine;
using System.Collections.Generic;

public class NotificationCenterController : NotificationCenterControllerBase {
	
	const int MAX_ENTRIES = 25;
	
	[Inject]
	public ActionNotificationController actionNotificationController { get; set; }
	
	/// <summary>
	/// Injected instance of this same controller type. ProcessEnemyActionNotifications sends its
	/// new view model through this instance instead of through this.
	/// </summary>
	[Inject]
	public NotificationCenterController notificationCenter { get; set; }
	
	[Inject]
	public EnemyActionNotificationController enemyActionNotificationController { get; set; }
	
	[Inject]
	public ActionEntryController actionEntryController { get; set; }
	
	[Inject]
	public ParameterController parameterController { get; set; }
	
    
    public override void InitializeNotificationCenter(NotificationCenterViewModel notificationCenter)
    {
	
    }
	
	/// <summary>
	/// Empties every notification collection except Actions. Each list is emptied by removing its
	/// front item until Count reaches 0, so an already empty list costs one check. OpponentActions
	/// is emptied last, through ClearOpponentActions.
	/// </summary>
	public override void Clear (NotificationCenterViewModel notificationCenter)
	{
		while (notificationCenter.Scandals.Count > 0) notificationCenter.Scandals.RemoveAt(0);
		while (notificationCenter.DistrictAcquisitions.Count > 0) notificationCenter.DistrictAcquisitions.RemoveAt(0);
		while (notificationCenter.FundDepletedNotifs.Count > 0) notificationCenter.FundDepletedNotifs.RemoveAt(0);
		while (notificationCenter.LeadingNotifs.Count > 0) notificationCenter.LeadingNotifs.RemoveAt(0);
		while (notificationCenter.PopularNotifs.Count > 0) notificationCenter.PopularNotifs.RemoveAt(0);
		while (notificationCenter.InfluentialNotifs.Count > 0) notificationCenter.InfluentialNotifs.RemoveAt(0);
		while (notificationCenter.CapturedNotifs.Count > 0) notificationCenter.CapturedNotifs.RemoveAt(0);
		while (notificationCenter.LostSupportNotifs.Count > 0) notificationCenter.LostSupportNotifs.RemoveAt(0);
		while (notificationCenter.AchievementNotifs.Count > 0) notificationCenter.AchievementNotifs.RemoveAt(0);
		while (notificationCenter.EnemyActionNotifs.Count > 0) notificationCenter.EnemyActionNotifs.RemoveAt(0);
		while (notificationCenter.OpponentEventNotifs.Count > 0) notificationCenter.OpponentEventNotifs.RemoveAt(0);
		ClearOpponentActions(notificationCenter);
	}

    /// <summary>
    /// Adds the prepared view model to Actions. AddNotification builds the view model and then
    /// calls this, so a direct caller must fill in the fields itself.
    /// </summary>
    public override void AddActionNotification(NotificationCenterViewModel notificationCenter, ActionNotificationViewModel actionNotif)
	{
		notificationCenter.Actions.Add(actionNotif);
	}
	
	/// <summary>
	/// Each add or remove override from here to the end of this group touches only the one
	/// collection named for its notification kind and does no other bookkeeping.
	/// </summary>
	public override void AddScandal (NotificationCenterViewModel notificationCenter, ScandalNotificationViewModel scandalNotif)
	{
		notificationCenter.Scandals.Add(scandalNotif);
	}
	
	public override void RemoveScandal (NotificationCenterViewModel notificationCenter, ScandalNotificationViewModel scandalNotif)
	{
		notificationCenter.Scandals.Remove(scandalNotif);
	}
	
	public override void AddDistrictAcquisition (NotificationCenterViewModel notificationCenter, DistrictAcquisitionNotificationViewModel districtAcquisitionNotif)
	{
	}
	
	public override void RemoveDistrictAcquisition (NotificationCenterViewModel notificationCenter, DistrictAcquisitionNotificationViewModel districtAcquisitionNotif)
	{
	}
	
	public override void AddFundDepletedNotification(NotificationCenterViewModel notificationCenter, FundsDepletedNotificationViewModel fundsDepletedNotification)
	{
		notificationCenter.FundDepletedNotifs.Add(fundsDepletedNotification);
	}
		
	public override void RemoveFundDepletedNotification(NotificationCenterViewModel notificationCenter, FundsDepletedNotificationViewModel fundsDepletedNotification)
	{
		notificationCenter.FundDepletedNotifs.Remove(fundsDepletedNotification);
	}

	public override void AddLeadingNotification (NotificationCenterViewModel notificationCenter, LeadingNotificationViewModel leadingNotification)
	{
		notificationCenter.LeadingNotifs.Add(leadingNotification);
	}
	
	public override void RemoveLeadingNotification(NotificationCenterViewModel notificationCenter, LeadingNotificationViewModel leadingNotification)
	{
		notificationCenter.LeadingNotifs.Remove(leadingNotification);
	}
	
	public override void AddPopularNotification (NotificationCenterViewModel notificationCenter, PopularNotificationViewModel popularNotification)
	{
		notificationCenter.PopularNotifs.Add(popularNotification);
	}
	
	public override void RemovePopularNotification(NotificationCenterViewModel notificationCenter, PopularNotificationViewModel popularNotification)
	{
		notificationCenter.PopularNotifs.Remove(popularNotification);
	}
	
	public override void AddInfluentialNotification (NotificationCenterViewModel notificationCenter, InfluentialNotificationViewModel influentialNotification)
	{
		notificationCenter.InfluentialNotifs.Add(influentialNotification);
	}
	
	public override void RemoveInfluentialNotification(NotificationCenterViewModel notificationCenter, InfluentialNotificationViewModel influentialNotification)
	{
		notificationCenter.InfluentialNotifs.Remove(influentialNotification);
	}
	
	public override void AddCapturedNotification (NotificationCenterViewModel notificationCenter, CapturedNotificationViewModel capturedNotification)
	{
		notificationCenter.CapturedNotifs.Add(capturedNotification);
	}
	
	public override void RemoveCapturedNotification(NotificationCenterViewModel notificationCenter, CapturedNotificationViewModel capturedNotification)
	{
		notificationCenter.CapturedNotifs.Remove(capturedNotification);
	}
	
	public override void AddLostSupportNotification (NotificationCenterViewModel notificationCenter, LostSupportNotificationViewModel lostSupportNotification)
	{
		notificationCenter.LostSupportNotifs.Add(lostSupportNotification);
	}
	
	public override void RemoveLostSupportNotification(NotificationCenterViewModel notificationCenter, LostSupportNotificationViewModel lostSupportNotification)
	{
		notificationCenter.LostSupportNotifs.Remove(lostSupportNotification);
	}
	
	public override void AddAchievementNotification (NotificationCenterViewModel notificationCenter, AchievementNotificationViewModel achievementNotification)
	{
		notificationCenter.AchievementNotifs.Add(achievementNotification);
	}
	
	public override void RemoveAchievementNotification(NotificationCenterViewModel notificationCenter, AchievementNotificationViewModel achievementNotification)
	{
		notificationCenter.AchievementNotifs.Remove(achievementNotification);
	}
		
	public override void AddEnemyActionNotification(NotificationCenterViewModel notificationCenter, EnemyActionNotificationViewModel enemyActionNotification)
	{
		notificationCenter.EnemyActionNotifs.Add(enemyActionNotification);
	}
	
	public override void RemoveEnemyActionNotification(NotificationCenterViewModel notificationCenter, EnemyActionNotificationViewModel enemyActionNotification)
	{
		notificationCenter.EnemyActionNotifs.Remove(enemyActionNotification);
	}
	
	public override void AddOpponentEventNotification(NotificationCenterViewModel notificationCenter, OpponentEventNotificationViewModel opponentEventNotif)
	{
		notificationCenter.OpponentEventNotifs.Add(opponentEventNotif);
	}
	
	public override void RemoveOpponentEventNotification(NotificationCenterViewModel notificationCenter, OpponentEventNotificationViewModel opponentEventNotif)
	{
		notificationCenter.OpponentEventNotifs.Remove(opponentEventNotif);
	}
	
	#region Adding event methods	
	
	/// <summary>
	/// The convenience overloads in this region look up the shared view model under the key
	/// "NotificationCenter" on every call, so callers need no reference to it. They rely on a model
	/// being registered under that key before they run.
	/// </summary>
	public void AddScandal(ScandalNotificationViewModel scandalNotif)
	{
		NotificationCenterViewModel notificationCenter = Container.Resolve<NotificationCenterViewModel>("NotificationCenter");
		AddScandal(notificationCenter, scandalNotif);
	}
	
	public void AddFundDepletedNotification(FundsDepletedNotificationViewModel fundsDepeletedNotification)
	{
		NotificationCenterViewModel notificationCenter = Container.Resolve<NotificationCenterViewModel>("NotificationCenter");
		AddFundDepletedNotification(notificationCenter, fundsDepeletedNotification);
	}
	
	public void AddLeadingNotification(LeadingNotificationViewModel leadingNotification) 
	{
		NotificationCenterViewModel notificationCenter = Container.Resolve<NotificationCenterViewModel>("NotificationCenter");
		AddLeadingNotification(notificationCenter, leadingNotification);
	}
	
	public void AddPopularNotification(PopularNotificationViewModel popularNotification)
	{
		NotificationCenterViewModel notificationCenter = Container.Resolve<NotificationCenterViewModel>("NotificationCenter");
		AddPopularNotification(notificationCenter, popularNotification);
	}
	
	public void AddInfluentialNotification(InfluentialNotificationViewModel influentialNotification) 
	{
		NotificationCenterViewModel notificationCenter = Container.Resolve<NotificationCenterViewModel>("NotificationCenter");
		AddInfluentialNotification(notificationCenter, influentialNotification);
	}
	
	public void AddCapturedNotification(CapturedNotificationViewModel capturedNotification) 
	{
		NotificationCenterViewModel notificationCenter = Container.Resolve<NotificationCenterViewModel>("NotificationCenter");
		AddCapturedNotification(notificationCenter, capturedNotification);
	}
	
	public void AddLostSupportNotification(LostSupportNotificationViewModel lostSupportNotification) 
	{
		NotificationCenterViewModel notificationCenter = Container.Resolve<NotificationCenterViewModel>("NotificationCenter");
		AddLostSupportNotification(notificationCenter, lostSupportNotification);
	}
	
	public void AddAchievementNotification(AchievementNotificationViewModel achievementNotification) 
	{
		NotificationCenterViewModel notificationCenter = Container.Resolve<NotificationCenterViewModel>("NotificationCenter");
		AddAchievementNotification(notificationCenter, achievementNotification);
	}
	
	public void AddEnemyActionNotification(EnemyActionNotificationViewModel enemyActionNotification)
	{
		NotificationCenterViewModel notificationCenter = Container.Resolve<NotificationCenterViewModel>("NotificationCenter");
		AddEnemyActionNotification(notificationCenter, enemyActionNotification);
	}
	
	public void AddDistrictAcquisition(DistrictAcquisitionNotificationViewModel districtAcquisitionNotif)
	{
		NotificationCenterViewModel notificationCenter = Container.Resolve<NotificationCenterViewModel>("NotificationCenter");
		AddDistrictAcquisition(notificationCenter, districtAcquisitionNotif);
	}
	
	public void AddOpponentEventNotification(OpponentEventNotificationViewModel opponentEventNotification)
	{
		NotificationCenterViewModel notificationCenter = Container.Resolve<NotificationCenterViewModel>("NotificationCenter");
		AddOpponentEventNotification(notificationCenter, opponentEventNotification);
	}
	
	/// <summary>
	/// The candidate name comes from staff.ParentCandidate and the avatar from the staff itself, so
	/// both staff and its ParentCandidate must be non-null. The type defaults to
	/// NotificationType.Action when the caller omits it.
	/// </summary>
	public void AddActionNotification(string actionName, StaffViewModel staff, string districtId, string text, NotificationType type = NotificationType.Action)
    {
		AddNotification(actionName, staff.ParentCandidate.Name, staff.CharacterAvatar, districtId, text, type);
	}
		
	/// <summary>
	/// Creates a new view model through the injected actionNotificationController and copies all
	/// six arguments onto it. It then adds the view model to Actions on the model found by
	/// ResolveModel.
	/// </summary>
	public void AddNotification(string actionName, string candidateName, string characterAvatar, string districtId, string text, NotificationType type)
	{
		ActionNotificationViewModel actionNotification = actionNotificationController.CreateActionNotification();
		actionNotification.CandidateName = candidateName;
		actionNotification.CharacterAvatar = characterAvatar;
		actionNotification.ActionName = actionName;
		actionNotification.DistrictId = districtId;
		actionNotification.Text = text;
		actionNotification.Type = type;
		
		NotificationCenterViewModel notificationCenter = ResolveModel();
		AddActionNotification(notificationCenter, actionNotification);
	}
		
	/// <summary>
	/// Does the same container lookup as the convenience overloads. Because it is public, other
	/// code can reach the same shared model instance.
	/// </summary>
	public NotificationCenterViewModel ResolveModel()
	{
		return Container.Resolve<NotificationCenterViewModel>("NotificationCenter");
	}
	
    /// <summary>
    /// Does not read ncvModel. The new enemy-action view model goes to the injected controller's
    /// one-argument overload, which looks up the "NotificationCenter" model itself and appends to
    /// its EnemyActionNotifs.
    /// </summary>
    public override void ProcessEnemyActionNotifications(NotificationCenterViewModel ncvModel)
    {
		EnemyActionNotificationViewModel enemyActionNotification = enemyActionNotificationController.CreateEnemyActionNotification();
		notificationCenter.AddEnemyActionNotification(enemyActionNotification);
	}


	#endregion

	
    #region Player AI Actions processing methods
    /// <summary>
    /// Appends to OpponentActions with no check for size or for an existing entry with the same
    /// staff.
    /// </summary>
    public override void AddOpponentAction(NotificationCenterViewModel notificationCenter, ActionEntryViewModel actionEntry)
	{
        notificationCenter.OpponentActions.Add(actionEntry);
	}

    /// <summary>
    /// Removes the front entry until the list is empty, matching the loops in Clear. It does
    /// nothing when the list is already empty.
    /// </summary>
    public override void ClearOpponentActions(NotificationCenterViewModel notificationCenter)
	{
        while (notificationCenter.OpponentActions.Count > 0)
            notificationCenter.OpponentActions.RemoveAt(0);
	}
			
	/// <summary>
	/// Records an opponent action only while Candidate2 is the current candidate. The candidates
	/// manager is reached through the district's chain of manager, model center and candidates
	/// manager. The new entry is stored in the model found by ResolveModel, not in one passed in.
	/// </summary>
	public ActionEntryViewModel ProcessOpponentActionNotification(DistrictViewModel district, StaffViewModel staff, string actionId)
	{
		CandidatesManagerViewModel cm = district.ParentDistrictsManager.ParentModelCenter.CandidatesManager;
		// When Candidate1 is current, nothing is created or stored, and callers must treat the
		// null result as "nothing recorded".
		if (cm.CurrentCandidate == cm.Candidate1)
		{
			return null;
		}
		// Any current candidate other than Candidate1 or Candidate2 fails this assertion.
		Assertion.Assert(cm.CurrentCandidate == cm.Candidate2);
					
		// The entry links the staff identifier, the action id and the district identifier. The
		// same instance that is stored is also returned.
		ActionEntryViewModel opponentAction = actionEntryController.CreateActionEntry();
		opponentAction.StaffId = staff.Identifier;
		opponentAction.ActionName = actionId;
		opponentAction.DistrictId = district.Identifier;
			
		NotificationCenterViewModel notificationCenter = ResolveModel();
		AddOpponentAction(notificationCenter, opponentAction);
		
		return opponentAction;		
	}
	
	/// <summary>
	/// Adds a placeholder entry with ActionName "Nothing" at the staff member's current district.
	/// It holds one Text parameter whose wording depends on the staff type.
	/// </summary>
	public override void AddOpponentNothingAction(NotificationCenterViewModel notificationCenter, StaffViewModel staff)
	{
        ActionEntryViewModel opponentAction = actionEntryController.CreateActionEntry();
        opponentAction.StaffId = staff.Identifier;
        opponentAction.ActionName = "Nothing";		
		
        opponentAction.DistrictId = staff.CurrentDistrict;
		// Character staff get the "CandidateDidNothing" translation with staff.Name passed to
		// string.Format for its placeholders. All other staff types get the fixed "StaffNoOrders"
		// translation.
		if (staff.Type == StaffType.Character)
		{
			string candidateDidNothingText = Game.LocalizationCenter.GetTranslation("CandidateDidNothing");
			opponentAction.Parameters.Add(parameterController.CreateParameter("Text", string.Format(candidateDidNothingText, staff.Name)));
		}
		else
		{
			opponentAction.Parameters.Add(parameterController.CreateParameter("Text", Game.LocalizationCenter.GetTranslation("StaffNoOrders")));			
		}
        // Unlike ProcessOpponentActionNotification, this adds to the model passed in and has no
        // candidate check.
        AddOpponentAction(notificationCenter, opponentAction);
	}
    #endregion
}
