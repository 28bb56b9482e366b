/*
 * Drives a pooled notification button about a candidate in a district. Awake gives the behaviour
 * callbacks that dispatch the show-details signal or the remove signal with this view's
 * notification model. Init looks up the district and the candidate, sets the hover tooltip, shows
 * the player or AI icon, updates the avatar background and starts the behaviour. Recycle returns
 * the object through its SwarmItem.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Common;
using Common.Query;
using Common.Signal;
using Game;

[RequireComponent(typeof(SwarmItem))]
public class InfluentialNotificationOpenerView : InfluentialNotificationOpenerViewViewBase, Initializable, IRecyclable
{
    [SerializeField] private NotificationOpenerBehaviour behaviour;
    [SerializeField] private HoverTextDispatcher hover;

    private SwarmItem swarm;

    [SerializeField] private Image buttonIconPlayer;
    [SerializeField] private Image buttonIconAI;

    private const string OPENER_HOVER_TOOLTIP = "InfluentialNotificationTooltip";

    [SerializeField] private CandidateAvatarDisplay backgroundUpdater;

    public InfluentialNotificationOpenerView()
    {

    }

    public override void Awake()
    {
        base.Awake();

        Assertion.AssertNotNull(behaviour);
        behaviour.Init(ShowDetails, RemoveNotification);

        Assertion.AssertNotNull(hover);
        Assertion.AssertNotNull(buttonIconAI);
        Assertion.AssertNotNull(buttonIconPlayer);
        Assertion.AssertNotNull(backgroundUpdater);

        swarm = GetComponent<SwarmItem>();
        Assertion.AssertNotNull(swarm);
    }

    private void ShowDetails()
    {
        Signal showNotification = GameSignals.SHOW_INFLUENTIAL_NOTIFICATION_DETAILS;
        showNotification.ClearParameters();
        // This key must match the one InfluentialNotificationView reads.
        showNotification.AddParameter("InfluentialNotificationViewModel", InfluentialNotification);
        showNotification.Dispatch();
    }

    private void RemoveNotification()
    {
        Signal removeNotification = GameSignals.REMOVE_INFLUENTIAL_NOTIFICATION;
        removeNotification.ClearParameters();
        removeNotification.AddParameter("InfluentialNotificationViewModel", InfluentialNotification);
        removeNotification.Dispatch();
    }

    public void Init()
    {
        DistrictViewModel district = CoreUtils.GetDistrictViewModel(InfluentialNotification.DistrictId);
        CandidateViewModel candidate = CoreUtils.GetCandidateViewModel(InfluentialNotification.CandidateId);
        // The first candidate counts as the player: exactly one of the two icons is active, the
        // player icon for that candidate and the AI icon otherwise.
        bool isPlayerCandidate = candidate.IsFirstCandidate();

        string tooltip = LocalizationCenter.GetTranslation(OPENER_HOVER_TOOLTIP);
        // The translated tooltip receives the candidate name as {0} and the district name as {1}.
        hover.ExplicitText = string.Format(tooltip, candidate.Name, district.LocalizedName);

        buttonIconPlayer.gameObject.SetActive(isPlayerCandidate);
        buttonIconAI.gameObject.SetActive(!isPlayerCandidate);

        backgroundUpdater.UpdateDisplay(candidate);

        behaviour.Begin();
    }

    public void Recycle()
    {
        swarm.Kill();
    }
}
