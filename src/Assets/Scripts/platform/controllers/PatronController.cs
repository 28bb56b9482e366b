using System.Linq;
using Game;
using UnityEngine;


/// <summary>
/// Applies patron relationship changes, resolves district capture effects, and raises influential
/// or lost-support notifications for the change.
/// </summary>
public class PatronController : PatronControllerBase
{
	[Inject]
	public NotificationCenterController notificationCenterController { get; set; }
	[Inject]
	public InfluentialNotificationController influentialNotificationController { get; set; }
	[Inject]
	public InfluentialRelationshipNotificationController influentialRelationshipNotificationController { get; set; }
	[Inject]
	public CapturedNotificationController capturedNotificationController { get; set; }
	[Inject]
	public CapturedRelationshipNotificationController capturedRelationshipNotificationController { get; set; }
	[Inject]
	public LostSupportNotificationController lostSupportNotificationController { get; set; }
	[Inject]
	public LostSupportRelationshipNotificationController lostSupportRelationshipNotificationController { get; set; }
	[Inject]
	public CandidatesManagerController candidatesManagerController { get; set; }
	
	public override void InitializePatron(PatronViewModel patron)
	{
		
	}
	
	// UPDATE RELATIONSHIP
	// ------------------------------------------------------
	public override void UpdateRelationship(PatronViewModel patron, UpdateRelationshipParams parameters)
	{
		// The relationship is updated and capture effects are resolved before the notification
		// checks, so the "current" ownership queries see this change.
		patron.DoUpdateRelationship(parameters.CandidateId, parameters.ChangeValue);
		DistrictViewModel district = patron.ParentDistrict;
		CandidateViewModel candidate = CoreUtils.GetCandidateViewModel(parameters.CandidateId);
		CandidatesManagerViewModel manager = candidate.ParentCandidatesManager;
		// Capture effects are resolved for the whole district through the candidate's manager, not
		// only for this patron.
		candidatesManagerController.ResolveDistrictCaptureEffects(manager, district);
		
		// Check if this is a normal or debug action call
		if (!parameters.IsSilent)
		{
			// Check for notification states
			CheckForNotificationStates(district, patron, candidate, parameters.ChangeValue);
		}
	}
	
	// NOTIFICATIONS
	// ------------------------------------------------------
	private void CheckForNotificationStates(DistrictViewModel district, PatronViewModel patron, CandidateViewModel candidate, int finalChangeValue)
	{
		string candidateId = candidate.Identifier;
		// Every candidate must have an opponent; it is dereferenced below even when no opponent
		// branch runs.
		CandidateViewModel opponent = candidate.Opponent;
		
		// Abort if the candidate didn't gain support
		if (finalChangeValue == 0) return;
		
		bool isPositive = finalChangeValue > 0;
		
		// Check if the candidate had full support in the district
		bool hadFullSupport = district.IsPreviouslyFullyOwned(candidateId);
		
		// Check if this specific patron had the captured threshold in this district
		int previousPatronSupport = district.GetPreviousAveragePatronRelationship(candidateId, patron.Identifier);
		// Exactly 80 counts as having the threshold; hasFullSupport uses the same 80 cut-off on
		// the district average.
		bool hadPatronFullRelationship = previousPatronSupport >= 80;
		
		// Check if the candidate gained full support
		int currentAverageSupport = district.GetAveragePatronRelationship(candidateId);
		bool hasFullSupport = currentAverageSupport >= 80;
		
		// Also check if this was the final missing piece of support, if so no need for notification because the district was captured
		// This avoid having influential notification AND territory captured notification
		bool hasFinalDistrictSupport = district.IsFullyOwned(candidateId);
		
		// This avoids having 2 Lost Support notifications (opponent + candidate) when taking support from a full district
		bool wasOpponentFullyOwned = district.IsPreviouslyFullyOwned(opponent.Identifier);
		bool isOpponentOwned = district.IsFullyOwned(opponent.Identifier);
		
		/* Only display notifications if a significant change happened */
		
		if (isPositive && hadFullSupport)
		{
			// A gain for a candidate who already fully owned the district raises nothing, not even
			// the opponent lost-support branch.
			return;
		}
		
		// Check for influential change
		if (isPositive && !hadPatronFullRelationship && hasFullSupport && !hasFinalDistrictSupport)
		{
			// The branches are exclusive, so one call raises at most one notification and the
			// influential check wins.
			SendInfluentialNotification(candidate, district);
		}
		// Check for lost support
		else if (!isPositive && hadFullSupport && !hasFinalDistrictSupport)
		{
			SendLostSupportNotification(candidate, district);
		}
		// Check for "captured district" in case of an opponent relationship loss
		else if (isPositive && wasOpponentFullyOwned && !isOpponentOwned)
		{
			// A gain that ends the opponent's full ownership is reported as lost support for the
			// opponent, not as a capture for the candidate.
			SendLostSupportNotification(opponent, district);
		}
	}
	
	/// <summary>
	/// Records the candidate's previous reputation and one entry per patron, in district order,
	/// with that patron's previous relationship to the candidate. Every patron must have a
	/// relationship with the candidate.
	/// </summary>
	private void SendInfluentialNotification(CandidateViewModel candidate, DistrictViewModel district)
	{
		InfluentialNotificationViewModel notification = this.influentialNotificationController.CreateInfluentialNotification();
		notification.CandidateId = candidate.Identifier;
		notification.DistrictId = district.Identifier;
		notification.PreviousReputation = district.FindReputation(candidate.Identifier).PreviousValue;
		for (int i = 0; i < district.Patrons.Count(); i++)
		{
			InfluentialRelationshipNotificationViewModel relationship = this.influentialRelationshipNotificationController.CreateInfluentialRelationshipNotification();
			relationship.PatronIdentifier = district.Patrons[i].Identifier;
			relationship.PreviousInfluence = district.Patrons[i].FindRelationship(candidate.Identifier).PreviousValue;
			notification.Relationships.Add(relationship);
		}
		this.notificationCenterController.AddInfluentialNotification(notification);
	}
	
	private void SendCapturedNotification(CandidateViewModel candidate, DistrictViewModel district)
	{
		CapturedNotificationViewModel notification = this.capturedNotificationController.CreateCapturedNotification();
		notification.CandidateId = candidate.Identifier;
		notification.DistrictId = district.Identifier;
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
	/// Same snapshot as the influential notification, but it is filed under lost support. The
	/// candidate passed in may be the opponent.
	/// </summary>
	private void SendLostSupportNotification(CandidateViewModel candidate, DistrictViewModel district)
	{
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
}
