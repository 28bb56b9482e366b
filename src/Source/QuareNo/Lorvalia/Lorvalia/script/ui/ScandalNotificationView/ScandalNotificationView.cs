/*
 * Shows a scandal notice for one candidate in one district, then animates what it cost. A
 * SHOW_SCANDAL_NOTIFICATION_DETAILS signal carries the scandal model. UpdateDisplay fills the
 * texts and the candidate and district widgets, and sets the reputation bar and patron displays to
 * their values before the scandal. It also stores the values after the scandal in fields.
 * AnimatePenalties, handed to the window behaviour in Awake, later reads those fields and moves
 * the bar and patron relationships to the penalized values over three seconds.
 */
using Common;
using Common.Signal;
using Game;
using UnityEngine;
using UnityEngine.UI;

public class ScandalNotificationView : ScandalNotificationViewViewBase 
{
    [SerializeField] private NotificationWindowBehaviour behaviour;
    [SerializeField] private CandidateAvatarDisplay candidateDisplay;
    [SerializeField] private Text headline;
    [SerializeField] private Text articleTitle;
    [SerializeField] private Text voterComment;
    [SerializeField] private Text patronText;
    [SerializeField] private DistrictSmallIconDisplay districtDisplay;
    [SerializeField] private ThreeBarReputationDisplay reputationDisplay;
    [SerializeField] private Text[] reputationChangeLabels;
    [SerializeField] private PatronRelationshipDisplay[] patronDisplays;

    private const float ANIMATION_DURATION = 0.5f;
    private ScandalNotificationViewModel currentScandal;
    private int currentReputation1;
    private int currentReputation2;
    private int currentUndecided;
    private int population;

    private const float CHANGES_ANIMATION_DURATION = 3f;

    public override void Awake()
    {
        base.Awake();
        Assertion.AssertNotNull(behaviour);
        // AnimatePenalties is registered here as the window's callback. It reads currentScandal
        // and the reputation fields, so it only has meaningful data after ShowScandalDetails has
        // filled them.
        behaviour.Init(AnimatePenalties);

        Assertion.AssertNotNull(candidateDisplay);
        Assertion.AssertNotNull(headline);
        Assertion.AssertNotNull(articleTitle);
        Assertion.AssertNotNull(voterComment);
        Assertion.AssertNotNull(patronText);
        Assertion.AssertNotNull(districtDisplay);
        Assertion.AssertNotNull(reputationDisplay);
        // UpdateReputationDisplay writes labels 0, 1 and 2, and UpdatePatronsDisplay needs one
        // patron display per scandal relationship. These asserts only check that the arrays are
        // non-empty.
        Assertion.Assert(reputationChangeLabels.Length > 0);
        Assertion.Assert(patronDisplays.Length > 0);

        GameSignals.SHOW_SCANDAL_NOTIFICATION_DETAILS.AddListener(ShowScandalDetails);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        GameSignals.SHOW_SCANDAL_NOTIFICATION_DETAILS.RemoveListener(ShowScandalDetails);
    }

    private void ShowScandalDetails(ISignalParameters parameters)
    {
        // The parameter is read with an as-cast, so a missing or differently typed value gives
        // null, and UpdateDisplay then throws on its first member access.
        ScandalNotificationViewModel scandal = parameters.GetParameter("ScandalNotificationViewModel") as ScandalNotificationViewModel;
        UpdateDisplay(scandal);
        // Contents are filled before Show, so the window opens with this scandal's values.
        behaviour.Show();
    }

    private void UpdateDisplay(ScandalNotificationViewModel scandal)
    {
        currentScandal = scandal;
        CandidateViewModel candidate = CoreUtils.GetCandidateViewModel(scandal.CandidateId);
        DistrictViewModel district = CoreUtils.GetDistrictViewModel(scandal.DistrictId);

        candidateDisplay.UpdateDisplay(candidate);

        // Each localized string is used as a format string, with {0} replaced by the candidate or
        // district name.
        string headlineRaw = LocalizationCenter.GetTranslation("CandidateCaughtInHugeScandal");
        headline.text = string.Format(headlineRaw, candidate.Name);

        string articleTitleRaw = LocalizationCenter.GetTranslation("DistrictVotersDisappointed");
        articleTitle.text = string.Format(articleTitleRaw, district.LocalizedName);

        string voterCommentRaw = LocalizationCenter.GetTranslation("VoterDisappointment1");
        voterComment.text = string.Format(voterCommentRaw, candidate.Name);

        string patronTextRaw = LocalizationCenter.GetTranslation("PatronsTurnTheirBack");
        patronText.text = string.Format(patronTextRaw, candidate.Name);

        districtDisplay.UpdateDisplay(scandal.DistrictId);

        UpdateReputationDisplay(scandal, candidate, district);
        UpdatePatronsDisplay(scandal, candidate, district);
    }
    
    /// <summary>
    /// Slot 1 of the bar always belongs to the candidate at index 0 and slot 2 to the other one.
    /// The penalized candidate's old reputation goes into the slot that matches its index, and only
    /// that slot loses ReputationPenalty; the rival's slot keeps its current district value.
    /// Example: population 100, previous 40, penalty 10 and rival 30 give old undecided 30 and new
    /// undecided 40, so the labels get -10, 0 and +10.
    /// </summary>
    private void UpdateReputationDisplay(ScandalNotificationViewModel scandal, CandidateViewModel candidate, DistrictViewModel district)
    {
		// Set up candidate reputations
		int currentCandidateReputation = 0;
		int rivalsCandidateReputation = 0;
		if(candidate.ParentCandidatesManager.GetCandidateIndex(candidate) == 0)
		{
			currentCandidateReputation = scandal.PreviousReputation;
			currentReputation1 = currentCandidateReputation - scandal.ReputationPenalty;
			
			ReputationViewModel otherCandidateRepModel = district.FindReputation(candidate.Opponent.Identifier);
			rivalsCandidateReputation = otherCandidateRepModel.Value;
			currentReputation2 = rivalsCandidateReputation;
		}
		else
		{
			ReputationViewModel currentCandidateRepModel = district.FindReputation(candidate.Opponent.Identifier);
			currentCandidateReputation = currentCandidateRepModel.Value;
			currentReputation1 = currentCandidateReputation;
			
			rivalsCandidateReputation = scandal.PreviousReputation;
			currentReputation2 = rivalsCandidateReputation - scandal.ReputationPenalty;
		}

		// Set up old undecided
		int previousUndecided = district.Population - (currentCandidateReputation + rivalsCandidateReputation);
		
		// Set up new undecided
		currentUndecided = district.Population - (currentReputation1 + currentReputation2);

		// Set up population
		population = district.Population;

        // The bar starts at the values before the scandal. The values kept in the fields are
        // reached only when AnimatePenalties runs.
        reputationDisplay.UpdateDisplay(currentCandidateReputation, rivalsCandidateReputation, population);

        reputationChangeLabels[0].text = TextUtils.AsSignedText(currentReputation1 - currentCandidateReputation);
        reputationChangeLabels[1].text = TextUtils.AsSignedText(currentReputation2 - rivalsCandidateReputation);
        reputationChangeLabels[2].text = TextUtils.AsSignedText(currentUndecided - previousUndecided);
    }
    
    private void UpdatePatronsDisplay(ScandalNotificationViewModel scandal, CandidateViewModel candidate, DistrictViewModel district)
    {
        // Relationship i drives patronDisplays[i], so more relationships than displays would index
        // past the array. Each display starts at its relationship's PreviousValue.
        for (int i = 0; i < scandal.Relationships.Count; i++)
        {
            ScandalRelationshipNotificationViewModel scandalRelationship = scandal.Relationships[i];
            PatronViewModel patron = district.FindPatronById(scandalRelationship.PatronIdentifier);

            patronDisplays[i].UpdateDisplay(patron, candidate.Identifier, scandalRelationship.PreviousValue);
        }
    }

    private void AnimatePenalties()
    {
        reputationDisplay.UpdateDisplayByRate(currentReputation1, currentReputation2, population, CHANGES_ANIMATION_DURATION);

        for (int i = 0; i < currentScandal.Relationships.Count; i++)
        {
            ScandalRelationshipNotificationViewModel scandalRelationship = currentScandal.Relationships[i];

            // Each patron animates from PreviousValue down to PreviousValue minus Penalty, in the
            // same index order UpdatePatronsDisplay used.
            patronDisplays[i].AnimateRelationshipValue(scandalRelationship.PreviousValue - scandalRelationship.Penalty, CHANGES_ANIMATION_DURATION);
        }
    }

    public void Dismiss()
    {
    }
}
