/*
 * Shows the detail window for an influential notification about a candidate in a district. On
 * SHOW_INFLUENTIAL_NOTIFICATION_DETAILS it reads the model from the signal and writes the
 * translated text and the district icon. It then fills a three-bar reputation split and one patron
 * relationship display per relationship in the model, and shows the window.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Common;
using Common.Query;
using Common.Signal;
using Game;

public class InfluentialNotificationView : InfluentialNotificationViewViewBase
{
    [SerializeField] private DistrictSmallIconDisplay districtDisplay;
    [SerializeField] private NotificationWindowBehaviour behaviour;
    [SerializeField] private Text notificationText;
    [SerializeField] private ThreeBarReputationDisplay reputationDisplay;
    [SerializeField] private Text[] reputationChangeLabels;
    [SerializeField] private PatronRelationshipDisplay[] patronDisplays;

    /// <summary>
    /// Values last shown by UpdateReputation; the first slot always belongs to the candidate at
    /// index 0 of the candidates manager and the second to the other candidate.
    /// </summary>
    private int currentReputation1;
    private int currentReputation2;
    private int currentUndecided;
    private int population;

    public InfluentialNotificationView()
    {

    }

    public override void Awake()
    {
        base.Awake();

        Assertion.AssertNotNull(behaviour);
        Assertion.AssertNotNull(notificationText);
        Assertion.AssertNotNull(districtDisplay);

        Assertion.AssertNotNull(reputationDisplay);
        Assertion.AssertNotNull(districtDisplay);
        Assertion.AssertNotNull(reputationChangeLabels);
        Assertion.Assert(reputationChangeLabels.Length > 0);
        Assertion.Assert(patronDisplays.Length > 0);

        GameSignals.SHOW_INFLUENTIAL_NOTIFICATION_DETAILS.AddListener(ShowInfluentialNotificationDetails);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        GameSignals.SHOW_INFLUENTIAL_NOTIFICATION_DETAILS.RemoveListener(ShowInfluentialNotificationDetails);
    }

    private void ShowInfluentialNotificationDetails(ISignalParameters parameters)
    {
        InfluentialNotificationViewModel model = parameters.GetParameter("InfluentialNotificationViewModel") as InfluentialNotificationViewModel;
        UpdateDisplay(model);

        behaviour.Show();
    }

    private void UpdateDisplay(InfluentialNotificationViewModel model)
    {
        DistrictViewModel district = CoreUtils.GetDistrictViewModel(model.DistrictId);
        CandidateViewModel candidate = CoreUtils.GetCandidateViewModel(model.CandidateId);

        string notificationText = LocalizationCenter.GetTranslation("InfluentialText");
        // The argument order here is district name, then candidate name, the reverse of the
        // opener's tooltip.
        this.notificationText.text = string.Format(notificationText, district.LocalizedName, candidate.Name);

        districtDisplay.UpdateDisplay(district.Identifier);
        UpdateReputation(model, candidate, district);
        UpdatePatronsDisplay(model, candidate, district);
    }

    private void UpdateReputation(InfluentialNotificationViewModel leading, CandidateViewModel candidate, DistrictViewModel district)
    {
        // Orders the two reputations by candidate index rather than by which candidate the
        // notification is about, so each candidate keeps the same side of the bars.
        if (candidate.ParentCandidatesManager.GetCandidateIndex(candidate) == 0)
        {
            ReputationViewModel reputation1 = district.FindReputation(candidate.Identifier);
            currentReputation1 = reputation1.Value;

            ReputationViewModel reputation2 = district.FindReputation(candidate.Opponent.Identifier);
            currentReputation2 = reputation2.Value;
        }
        else
        {
            ReputationViewModel reputation1 = district.FindReputation(candidate.Opponent.Identifier);
            currentReputation1 = reputation1.Value;

            ReputationViewModel reputation2 = district.FindReputation(candidate.Identifier);
            currentReputation2 = reputation2.Value;
        }

        // Undecided is the population that neither candidate holds; for example, a population of
        // 10,000 with reputations of 3,500 and 4,000 leaves 2,500.
        currentUndecided = district.Population - (currentReputation1 + currentReputation2);
        population = district.Population;

        reputationDisplay.UpdateDisplay(currentReputation1, currentReputation2, population);
        // Labels 0, 1 and 2 show the first, second and undecided counts, so at least three labels
        // are needed.
        reputationChangeLabels[0].text = TextUtils.AsCommaSeparated(currentReputation1);
        reputationChangeLabels[1].text = TextUtils.AsCommaSeparated(currentReputation2);
        reputationChangeLabels[2].text = TextUtils.AsCommaSeparated(currentUndecided);
    }

    /// <summary>
    /// Display i shows relationship i of the model for the notified candidate, so patronDisplays
    /// needs at least as many entries as model.Relationships; any extra displays are left as they
    /// were.
    /// </summary>
    private void UpdatePatronsDisplay(InfluentialNotificationViewModel model, CandidateViewModel candidate, DistrictViewModel district)
    {
        for (int i = 0; i < model.Relationships.Count; i++)
        {
            InfluentialRelationshipNotificationViewModel item = model.Relationships[i];
            PatronViewModel patron = district.FindPatronById(item.PatronIdentifier);
            patronDisplays[i].UpdateDisplay(patron, candidate.Identifier);
        }
    }
}
