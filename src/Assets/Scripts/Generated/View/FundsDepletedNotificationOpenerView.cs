/*
 * Drives a pooled notification button for a district whose funds were depleted. Awake gives the
 * behaviour two callbacks, which dispatch the show-details signal or the remove signal carrying
 * this view's notification model. Init sets the hover tooltip to the translated text formatted
 * with the district's localized name and starts the behaviour. Recycle returns the object through
 * its SwarmItem.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Common;
using Common.Query;
using Common.Signal;
using Game;

[RequireComponent(typeof(SwarmItem))]
public class FundsDepletedNotificationOpenerView : FundsDepletedNotificationOpenerViewViewBase, Initializable, IRecyclable
{
    [SerializeField] private NotificationOpenerBehaviour behaviour;
    [SerializeField] private HoverTextDispatcher hover;

    private SwarmItem swarm;

    private const string OPENER_HOVER_FUNDS_DEPLETED = "FundsDepletedOpenerTooltip";

    public FundsDepletedNotificationOpenerView()
    {

    }

    public override void Awake()
    {
        base.Awake();

        Assertion.AssertNotNull(behaviour);
        behaviour.Init(ShowDetails, RemoveNotification);

        Assertion.AssertNotNull(hover);

        swarm = GetComponent<SwarmItem>();
        Assertion.AssertNotNull(swarm);
    }

    private void ShowDetails()
    {
        Signal showNotification = GameSignals.SHOW_FUNDS_DEPLETED_NOTIFICATION_DETAILS;
        showNotification.ClearParameters();
        // This parameter key must match, character for character, the key
        // FundsDepletedNotificationView reads.
        showNotification.AddParameter("FundsDepeletedNotificationViewModel", FundsDepletedNotification);
        showNotification.Dispatch();
    }

    private void RemoveNotification()
    {
        Signal removeNotification = GameSignals.REMOVE_FUNDS_DEPLETED_NOTIFICATION;
        removeNotification.ClearParameters();
        removeNotification.AddParameter("FundsDepeletedNotificationViewModel", FundsDepletedNotification);
        removeNotification.Dispatch();
    }

    /// <summary>
    /// Needs FundsDepletedNotification already assigned, since the district is looked up by its
    /// DistrictId.
    /// </summary>
    public void Init()
    {
        DistrictViewModel district = CoreUtils.GetDistrictViewModel(FundsDepletedNotification.DistrictId);

        string tooltip = LocalizationCenter.GetTranslation(OPENER_HOVER_FUNDS_DEPLETED);
        hover.ExplicitText = string.Format(tooltip, district.LocalizedName);

        behaviour.Begin();
    }

    public void Recycle()
    {
        swarm.Kill();
    }
}
