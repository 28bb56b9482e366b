/*
 * Fills and shows the district acquisition details window when
 * SHOW_DISTRICT_ACQUISITION_NOTIFICATION_DETAILS carries a view model. The headline term and the
 * win/lose status come from two public static resolvers with the same branching; the notification
 * button uses the same term resolver. The status then picks the headline image and the pool of
 * voter comments. Together with the candidate's manager index, it also sets the order of the
 * reputation bars. Only one headline sprite is kept loaded at a time.
 */
using Game;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///   View component for the district acquisition window.
/// </summary>
public class DistrictAcquisitionNotificationView : DistrictAcquisitionNotificationViewViewBase
{
    [SerializeField]
    private NotificationWindowBehaviour behaviour;

    [SerializeField]
    private Text headline;

    [SerializeField]
    private Image headlineImage;

    [SerializeField]
    private Text voterComment;

    [SerializeField]
    private DistrictSmallIconDisplay districtDisplay;

    [SerializeField]
    private ThreeBarReputationDisplay reputationDisplay;

    /// <summary>
    /// These are localization keys under "VoterComments/"; each translation takes the candidate
    /// name as {0}.
    /// </summary>
    private readonly string[] VOTER_WIN_COMMENTS = new string[] { "StopCriminals", "VoteWithFeelings", "UnderstandsOurNeeds", "GiveMeMoney", "FreeCake" };
    private readonly string[] VOTER_LOSE_COMMENTS = new string[] { "CampaignHadBetterFood", "TooSoft", "CorporateBackers", "LooksCorrupt", "NoIdeaOfPlight" };

    /// <summary>
    /// Holds the sprite loaded for the current headline; it is unloaded before the next one
    /// replaces it.
    /// </summary>
    private Sprite loadedSprite;

    public override void Awake()
    {
        base.Awake();

        Assertion.AssertNotNull(behaviour);
        Assertion.AssertNotNull(headline);
        Assertion.AssertNotNull(headlineImage);
        Assertion.AssertNotNull(voterComment);
        Assertion.AssertNotNull(districtDisplay);
        Assertion.AssertNotNull(reputationDisplay);

        GameSignals.SHOW_DISTRICT_ACQUISITION_NOTIFICATION_DETAILS.AddListener(ShowDetails);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        GameSignals.SHOW_DISTRICT_ACQUISITION_NOTIFICATION_DETAILS.RemoveListener(ShowDetails);
    }

    private void ShowDetails(Common.Signal.ISignalParameters parameters)
    {
        // The as cast yields null for a parameter value of another type.
        DistrictAcquisitionNotificationViewModel acquisition = parameters.GetParameter("DistrictAcquisitionNotificationViewModel") as DistrictAcquisitionNotificationViewModel;
        this.UpdateDisplay(acquisition);

        behaviour.Show();
    }

    private void UpdateDisplay(DistrictAcquisitionNotificationViewModel acquisition)
    {
        CandidateViewModel candidate = Game.CoreUtils.GetCandidateViewModel(acquisition.CandidateId);
        DistrictViewModel district = Game.CoreUtils.GetDistrictViewModel(acquisition.DistrictId);

        this.UpdateHeadlineText(acquisition, candidate, district);

        bool winning = ResolveStatus(acquisition, candidate, district);

        this.UpdateHeadlineImage(candidate, winning);

        string[] candidateComments = VOTER_WIN_COMMENTS;

        if (!winning)
        {
            candidateComments = VOTER_LOSE_COMMENTS;
        }

        // Random.Range with int bounds excludes the upper one, so any of the five comments in the
        // chosen pool can be picked.
        string comment = candidateComments[UnityEngine.Random.Range(0, candidateComments.Length)];
        string label = LocalizationCenter.GetTranslation("VoterComments/" + comment);

        voterComment.text = string.Format(label, candidate.Name);

        districtDisplay.UpdateDisplay(acquisition.DistrictId);

        int candidateReputation = 0;
        int opponentReputation = 0;

        // Reputations are ordered by manager index. With index 0 they pass as stored; otherwise
        // they swap, so CandidateReputation 40 and OpponentReputation 60 reach the display as 60
        // and 40.
        if (candidate.ManagerIndex == 0)
        {
            candidateReputation = acquisition.CandidateReputation;
            opponentReputation = acquisition.OpponentReputation;
        }
        else
        {
            candidateReputation = acquisition.OpponentReputation;
            opponentReputation = acquisition.CandidateReputation;
        }

        reputationDisplay.UpdateDisplay(candidateReputation, opponentReputation, district.Population);
    }

    private void UpdateHeadlineText(DistrictAcquisitionNotificationViewModel acquisition, CandidateViewModel candidate, DistrictViewModel district)
    {
        string term = ResolveHeadlineTermId(acquisition, candidate, district);
        string headlineText = LocalizationCenter.GetTranslation(term);

        headline.text = string.Format(headlineText, candidate.Name, district.LocalizedName);
    }

    public static string ResolveHeadlineTermId(DistrictAcquisitionNotificationViewModel acquisition, CandidateViewModel candidate, DistrictViewModel district)
    {
        // When full ownership changed, current ownership decides between winning the district and
        // losing ground. Otherwise Won picks between soaring and losing ground, so both losing
        // paths share one term.
        if (acquisition.FullyOwnedChanged)
        {
            if (district.IsFullyOwned(candidate.Identifier))
            {
                return "CandidateWinsDistrict";
            }

            return "CandidateLosesGround";
        }

        if (acquisition.Won)
        {
            return "CandidateSoars";
        }

        return "CandidateLosesGround";
    }

    public static bool ResolveStatus(DistrictAcquisitionNotificationViewModel acquisition, CandidateViewModel candidate, DistrictViewModel district)
    {
        // Returns true exactly where ResolveHeadlineTermId gives CandidateWinsDistrict or
        // CandidateSoars.
        if (acquisition.FullyOwnedChanged)
        {
            if (district.IsFullyOwned(candidate.Identifier))
            {
                return true;
            }

            return false;
        }
        
        if (acquisition.Won)
        {
            return true;
        }

        return false;
    }

    private void UpdateHeadlineImage(CandidateViewModel candidate, bool winning)
    {
        // The previous image is unloaded first so repeated openings do not pile up loaded sprites.
        // The new one is asserted non-null before it is used.
        if (loadedSprite != null)
        {
            Resources.UnloadAsset(loadedSprite);
        }

        this.loadedSprite = ResourcesUtils.ResolveWinLoseImage(candidate.CharacterAvatar, winning);

        Assertion.AssertNotNull(loadedSprite);

        this.headlineImage.sprite = loadedSprite;
    }
}
