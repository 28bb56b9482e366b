/*
 * Changes a candidate's reputation in a district and turns ownership threshold crossings into
 * notifications. Increase and Decrease first copy every patron's current relationship with the
 * candidate into PreviousCaptureValue, then change the reputation, then compare the district's
 * previous and current ownership tiers to pick at most one notification, and finally dispatch
 * REPUTATION_CHANGED for the UI. The Silently variants do only the snapshot and the change.
 * Captured notifications are sent only by CheckForNotifications, which Increase and Decrease do
 * not call. ProcessOpponentActionNotification attaches both candidates' reputation values to an
 * opponent action entry.
 */
using System.Linq;
using Game;
using UnityEngine;


public class ReputationController : ReputationControllerBase
{
	[Inject]
	public NotificationCenterController notificationCenterController { get; set; }
	[Inject]
	public DistrictAcquisitionNotificationController districtAcquisitionController { get; set; }
	[Inject]
	public LeadingNotificationController leadingNotificationController { get; set; }
	[Inject]
	public PopularNotificationController popularNotificationController { get; set; }
	[Inject]
	public PopularRelationshipNotificationController popularRelationshipNotificationController { get; set; }
	[Inject]
	public CapturedNotificationController capturedNotificationController { get; set; }
	[Inject]
	public CapturedRelationshipNotificationController capturedRelationshipNotificationController { get; set; }
	[Inject]
	public LostSupportNotificationController lostSupportNotificationController { get; set; }
	[Inject]
	public LostSupportRelationshipNotificationController lostSupportRelationshipNotificationController { get; set; }
	[Inject]
	public ActionEntryController actionEntryController { get; set; }
	[Inject]
	public ParameterController parameterController { get; set; }
	
	public override void InitializeReputation(ReputationViewModel reputation){}
	
	public override void IncreaseSilently(ReputationViewModel reputation, int increaseValue)
	{
		// The snapshot is taken before the reputation changes, so PreviousCaptureValue holds each
		// patron's relationship as it stood before this call.
		UpdateRelationshipCaptureValue(reputation);
		
		reputation.IncreaseValue(increaseValue);
	}
	
	public override void DecreaseSilently(ReputationViewModel reputation, int decreaseValue)
	{
		UpdateRelationshipCaptureValue(reputation);
		
		reputation.DecreaseValue(decreaseValue);
	}
	
	/// <summary>
	/// Walks every patron of the reputation's district and records that patron's current
	/// relationship value with this candidate. It expects FindRelationship to return a relationship
	/// for the candidate for every patron.
	/// </summary>
	private void UpdateRelationshipCaptureValue(ReputationViewModel reputation)
	{
		for (int i = 0; i < reputation.ParentDistrict.Patrons.Count; i++)
		{
			PatronViewModel patron = reputation.ParentDistrict.Patrons[i];
			RelationshipViewModel relationship = patron.FindRelationship(reputation.CandidateId);
			relationship.PreviousCaptureValue = relationship.Value;
		}
	}
	
	// METHODS
	// ------------------------------------------------------
	public override void Increase(ReputationViewModel reputation, int increaseValue)
	{
		// The reputation is changed before the checks run, so the current-state ownership queries
		// see the new value.
		IncreaseSilently(reputation, increaseValue);
		
		CandidateViewModel candidate = CoreUtils.GetCandidateViewModel(reputation.CandidateId);
		CheckForReputationIncreaseNotifications(candidate, reputation.ParentDistrict);
		
		// Dispatch the local signal to update the UI
		Game.GameSignals.REPUTATION_CHANGED.ClearParameters();
		// The parameters of this shared signal are cleared just before, so values left over from
		// an earlier dispatch are not sent with this one.
		Game.GameSignals.REPUTATION_CHANGED.AddParameter("ReputationViewModel", reputation);
		Game.GameSignals.REPUTATION_CHANGED.Dispatch();
	}
	
	public override void Decrease(ReputationViewModel reputation, int decreaseValue)
	{
		DecreaseSilently(reputation, decreaseValue);
		
		CandidateViewModel candidate = CoreUtils.GetCandidateViewModel(reputation.CandidateId);
		CheckForReputationDecreaseNotifications(candidate, reputation.ParentDistrict);
		
		// Dispatch the local signal to update the UI
		Game.GameSignals.REPUTATION_CHANGED.ClearParameters();
		Game.GameSignals.REPUTATION_CHANGED.AddParameter("ReputationViewModel", reputation);
		Game.GameSignals.REPUTATION_CHANGED.Dispatch();
	}
	
	/// <summary>
	/// The tiers nest: full ownership counts as majority, and majority or full ownership counts as
	/// bailiwick, for both the before and after flags. The first matching branch wins, so at most
	/// one notification is sent. Reaching bailiwick without a majority sends leading, and reaching
	/// a majority without full ownership sends popular. Otherwise, if the opponent dropped out of
	/// full ownership, the opponent gets lost support. For example, jumping straight from no tier
	/// to majority fails the first test because hasFullKentuckyDerby is true, and it sends popular.
	/// Reaching full ownership sends nothing here.
	/// </summary>
	private void CheckForReputationIncreaseNotifications(CandidateViewModel candidate, DistrictViewModel district)
	{
		// Check if the candidate had full col
		bool hadFullCaliforniaCol = district.IsPreviouslyFullyOwned(candidate.Identifier);
		bool hasFullCaliforniaCol = district.IsFullyOwned(candidate.Identifier);
		
		// Check if the candidate had full kentucky derby
		bool hadFullKentuckyDerby = hadFullCaliforniaCol || district.IsPreviouslyMajorlyOwned(candidate.Identifier);
		bool hasFullKentuckyDerby = hasFullCaliforniaCol || district.IsMajorlyOwned(candidate.Identifier);
		
		// Check if the candidate had full boston tea party
		bool hadFullBostonTeaParty = hadFullCaliforniaCol || hadFullKentuckyDerby || district.IsPreviouslyBailiwick(candidate.Identifier);
		bool hasFullBostonTeaParty = hasFullCaliforniaCol || hasFullKentuckyDerby || district.IsBailiwick(candidate.Identifier);
		
		// Check if the opponent had losed district support
		CandidateViewModel opponent = candidate.Opponent;
		bool opponentHadFullCaliforniaCol = district.IsPreviouslyFullyOwned(opponent.Identifier);
		bool opponentHasFullCaliforniaCol = district.IsFullyOwned(opponent.Identifier);
		
		/* Only display notifications if a significant change happened */
		
		// Check for leading change
		if (!hadFullBostonTeaParty && hasFullBostonTeaParty && !hasFullKentuckyDerby)
		{
			// Send BOSTON TEA PARTY notification
			SendLeadingNotification(candidate, district);
		}
		// Check for popular change
		else if (!hadFullKentuckyDerby && hasFullKentuckyDerby && !hasFullCaliforniaCol)
		{
			// Send KENTUCKY DERBY notification
			SendPopularNotification(candidate, district);
		}
		// Check for the later "captured district" in case of an opponent reputation loss
		else if (opponentHadFullCaliforniaCol && !opponentHasFullCaliforniaCol)
		{
			// Send LOST SUPPORT notification
			SendLostSupportNotification(opponent, district);
		}
	}
	
	/// <summary>
	/// Sends a captured notification only on the transition from not fully owned to fully owned, so
	/// calling it again after capture sends nothing. The caller decides when to run it.
	/// </summary>
	public override void CheckForNotifications(ReputationViewModel reputation)
	{
		CandidateViewModel candidate = CoreUtils.GetCandidateViewModel(reputation.CandidateId);
		
		// Check if the candidate had full col
		bool hadFullCaliforniaCol = reputation.ParentDistrict.IsPreviouslyFullyOwned(reputation.CandidateId);
		bool hasFullCaliforniaCol = reputation.ParentDistrict.IsFullyOwned(reputation.CandidateId);
		
		// Check if the candidate had won the territory
		// If the candidate has full col it also means he has all the steps before, so no need to check for that
		if (!hadFullCaliforniaCol && hasFullCaliforniaCol)
		{
			SendCapturedNotification(candidate, reputation.ParentDistrict);
		}
	}
	
	// NOTIFICATIONS
	// ------------------------------------------------------
	private void SendLeadingNotification(CandidateViewModel candidate, DistrictViewModel district)
	{
		// A leading notification carries only the candidate and district identifiers, with no
		// previous values.
		LeadingNotificationViewModel notification = this.leadingNotificationController.CreateLeadingNotification();
		notification.CandidateId = candidate.Identifier;
		notification.DistrictId = district.Identifier;
		this.notificationCenterController.AddLeadingNotification(notification);
	}
	
	private void SendPopularNotification(CandidateViewModel candidate, DistrictViewModel district)
	{
		// Adds one relationship entry per district patron, holding only the patron identifier.
		PopularNotificationViewModel notification = this.popularNotificationController.CreatePopularNotification();
		notification.CandidateId = candidate.Identifier;
		notification.DistrictId = district.Identifier;
		for (int i = 0; i < district.Patrons.Count(); i++)
		{
			PopularRelationshipNotificationViewModel relationship = this.popularRelationshipNotificationController.CreatePopularRelationshipNotification();
			relationship.PatronIdentifier = district.Patrons[i].Identifier;
			notification.Relationships.Add(relationship);
		}
		this.notificationCenterController.AddPopularNotification(notification);
	}
	
	private void SendCapturedNotification(CandidateViewModel candidate, DistrictViewModel district)
	{
		CapturedNotificationViewModel notification = this.capturedNotificationController.CreateCapturedNotification();
		notification.CandidateId = candidate.Identifier;
		notification.DistrictId = district.Identifier;
		// Previous values come from each reputation's and relationship's PreviousValue, not from
		// the PreviousCaptureValue snapshot taken in this class.
		notification.PreviousReputation = district.FindReputation(candidate.Identifier).PreviousValue;
		for (int i = 0; i < district.Patrons.Count(); i++)
		{
			CapturedRelationshipNotificationViewModel relationship = this.capturedRelationshipNotificationController.CreateCapturedRelationshipNotification();
			relationship.PatronIdentifier = district.Patrons[i].Identifier;
			relationship.PreviousInfluence = district.Patrons[i].FindRelationship(candidate.Identifier).PreviousValue;
			notification.Relationships.Add(relationship);
		}
		this.notificationCenterController.AddCapturedNotification(notification);
	}
	
	/// <summary>
	/// On a decrease, only the loss of full ownership sends a notification, and it goes to the
	/// candidate whose reputation fell.
	/// </summary>
	private void CheckForReputationDecreaseNotifications(CandidateViewModel candidate, DistrictViewModel district)
	{
		// Check if the candidate had full col
		bool hadFullCaliforniaCol = district.IsPreviouslyFullyOwned(candidate.Identifier);
		bool hasFullCaliforniaCol = district.IsFullyOwned(candidate.Identifier);
		
		// Check if the candidate had full kentucky derby
		bool hadFullKentuckyDerby = hadFullCaliforniaCol || district.IsPreviouslyMajorlyOwned(candidate.Identifier);
		bool hasFullKentuckyDerby = hasFullCaliforniaCol || district.IsMajorlyOwned(candidate.Identifier);
		
		// Check if the candidate had full boston tea party
		bool hadFullBostonTeaParty = hadFullCaliforniaCol || hadFullKentuckyDerby || district.IsPreviouslyBailiwick(candidate.Identifier);
		bool hasFullBostonTeaParty = hasFullCaliforniaCol || hasFullKentuckyDerby || district.IsBailiwick(candidate.Identifier);
		
		/* Only display notifications if a significant change happened */
		
		// Check for lost support
		if (hadFullCaliforniaCol && !hasFullCaliforniaCol)
		{
			SendLostSupportNotification(candidate, district);
		}
	}
	
	private void SendLostSupportNotification(CandidateViewModel candidate, DistrictViewModel district)
	{
		// Each district patron gets one relationship entry with its previous relationship value
		// toward the candidate. This is the same shape as the captured notification.
		LostSupportNotificationViewModel notification = this.lostSupportNotificationController.CreateLostSupportNotification();
		notification.CandidateId = candidate.Identifier;
		notification.DistrictId = district.Identifier;
		notification.PreviousReputation = district.FindReputation(candidate.Identifier).PreviousValue;
		for (int i = 0; i < district.Patrons.Count(); i++)
		{
			LostSupportRelationshipNotificationViewModel relationship = this.lostSupportRelationshipNotificationController.CreateLostSupportRelationshipNotification();
			relationship.PatronIdentifier = district.Patrons[i].Identifier;
			relationship.PreviousInfluence = district.Patrons[i].FindRelationship(candidate.Identifier).PreviousValue;
			notification.Relationships.Add(relationship);
		}
		this.notificationCenterController.AddLostSupportNotification(notification);
	}
	
	// OPPONENT'S NOTIFICATION PROCESS
	// ------------------------------------------------------
	public void ProcessOpponentActionNotification(StaffViewModel staff, DistrictViewModel district, string actionId)
	{
		// Returns without changes when the notification center yields no entry.
		ActionEntryViewModel notification = this.notificationCenterController.ProcessOpponentActionNotification(district, staff, actionId);
		if (notification == null) return;
		
		// The district must hold at least two reputation entries. Index 0 becomes Candidate1 and
		// index 1 becomes Candidate2, and the values are stored as strings.
		ReputationViewModel reputation1 = district.ReputationCollection[0];
		notification.Parameters.Add(parameterController.CreateParameter("Candidate1PreviousReputation", reputation1.PreviousValue.ToString()));
		notification.Parameters.Add(parameterController.CreateParameter("Candidate1CurrentReputation", reputation1.Value.ToString()));
		
		ReputationViewModel reputation2 = district.ReputationCollection[1];
		notification.Parameters.Add(parameterController.CreateParameter("Candidate2PreviousReputation", reputation2.PreviousValue.ToString()));
		notification.Parameters.Add(parameterController.CreateParameter("Candidate2CurrentReputation", reputation2.Value.ToString()));
	}
}
