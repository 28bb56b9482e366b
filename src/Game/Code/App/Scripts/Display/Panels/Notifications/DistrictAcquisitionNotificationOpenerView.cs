/*
 * Shows one district acquisition notification as a button. Awake hands ShowDetails and
 * RemoveNotification to the opener behaviour. Init fills the candidate avatar, hover headline and
 * win/lose icon from the bound view model, then starts the behaviour. Recycle kills the SwarmItem.
 * Neither callback shows or removes anything itself; each dispatches a game signal that carries
 * the view model, and another component listens for it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///   Notification button that shows the details of a district acquisition
///   in the DistrictAcquisitionNotificationView window or removes the notification.
/// </summary>
[RequireComponent(typeof(SwarmItem))]
public class DistrictAcquisitionNotificationOpenerView : DistrictAcquisitionNotificationOpenerViewViewBase, Common.Initializable, Common.IRecyclable
{
    [SerializeField]
    private Game.NotificationOpenerBehaviour behaviour;

    [SerializeField]
    private Game.CandidateAvatarDisplay buttonDisplay;

    [SerializeField]
    private Image buttonIcon;

    [SerializeField]
    private Game.HoverTextDispatcher hover;

    [SerializeField]
    private Sprite winSprite;

    [SerializeField]
    private Sprite loseSprite;

    private SwarmItem swarm;

    public override void Awake()
    {
        base.Awake();

        Assertion.AssertNotNull(behaviour);
        // The callbacks are registered in Awake so they exist before Init calls behaviour.Begin.
        behaviour.Init(ShowDetails, RemoveNotification);

        Assertion.AssertNotNull(buttonDisplay);
        Assertion.AssertNotNull(hover);
        Assertion.AssertNotNull(buttonIcon);

        swarm = this.GetComponent<SwarmItem>();
        Assertion.AssertNotNull(swarm);
    }

    private void ShowDetails()
    {
        Common.Signal.Signal shower = Game.GameSignals.SHOW_DISTRICT_ACQUISITION_NOTIFICATION_DETAILS;
		// The signal object is shared, so parameters from an earlier dispatch are cleared first.
		// The key string must match the one DistrictAcquisitionNotificationView.ShowDetails reads.
		shower.ClearParameters();
        shower.AddParameter("DistrictAcquisitionNotificationViewModel", DistrictAcquisitionNotification);
		shower.Dispatch();
    }

    private void RemoveNotification()
    {
        Common.Signal.Signal remover = Game.GameSignals.REMOVE_DISTRICT_ACQUISITION_NOTIFICATION;
		remover.ClearParameters();
        remover.AddParameter("DistrictAcquisitionNotificationViewModel", DistrictAcquisitionNotification);
		remover.Dispatch();
    }

    public void Init()
    {
        CandidateViewModel candidate = Game.CoreUtils.GetCandidateViewModel(DistrictAcquisitionNotification.CandidateId);
        this.buttonDisplay.UpdateDisplay(candidate);

        DistrictViewModel district = Game.CoreUtils.GetDistrictViewModel(DistrictAcquisitionNotification.DistrictId);

        // Reuses the window's headline term resolver so the hover text matches the window's
        // headline. The translation takes the candidate name as {0} and the district name as {1}.
        string headline = Game.LocalizationCenter.GetTranslation(DistrictAcquisitionNotificationView.ResolveHeadlineTermId(this.DistrictAcquisitionNotification, candidate, district));
        hover.ExplicitText = string.Format(headline, candidate.Name, district.LocalizedName);

        buttonIcon.sprite = this.ResolveButtonSprite(candidate, district);

        behaviour.Begin();
    }

    private Sprite ResolveButtonSprite(CandidateViewModel candidate, DistrictViewModel district)
    {
        // If full ownership changed and the candidate does not now fully own the district, the
        // result is loseSprite even when Won is true. Otherwise Won alone decides, the same
        // branching as ResolveStatus.
        if (DistrictAcquisitionNotification.FullyOwnedChanged)
        {
            if (district.IsFullyOwned(candidate.Identifier))
            {
                return winSprite;
            }

            return loseSprite;
        }

        if (DistrictAcquisitionNotification.Won)
        {
            return winSprite;
        }

        return loseSprite;
    }

    public void Recycle()
    {
        swarm.Kill();
    }
}
