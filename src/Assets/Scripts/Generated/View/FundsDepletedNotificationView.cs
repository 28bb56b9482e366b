/*
 * Shows the detail window for a funds-depleted notification. On
 * SHOW_FUNDS_DEPLETED_NOTIFICATION_DETAILS it reads the notification model from the signal. It
 * fills the text with the translated message formatted with the district's localized name, updates
 * the district icon and then shows the window.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Common;
using Common.Query;
using Common.Signal;
using Game;

public class FundsDepletedNotificationView : FundsDepletedNotificationViewViewBase
{
    [SerializeField] private DistrictSmallIconDisplay districtDisplay;
    [SerializeField] private NotificationWindowBehaviour behaviour;
    [SerializeField] private Text notificationText;

    public FundsDepletedNotificationView()
    {

    }

    public override void Awake()
    {
        base.Awake();

        Assertion.AssertNotNull(behaviour);
        Assertion.AssertNotNull(notificationText);
        Assertion.AssertNotNull(districtDisplay);

        GameSignals.SHOW_FUNDS_DEPLETED_NOTIFICATION_DETAILS.AddListener(ShowFundDepletionDetails);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        GameSignals.SHOW_FUNDS_DEPLETED_NOTIFICATION_DETAILS.RemoveListener(ShowFundDepletionDetails);
    }

    private void ShowFundDepletionDetails(ISignalParameters parameters)
    {
        // The key must match the openers' key exactly; the as cast gives null when the parameter
        // is of another type.
        FundsDepletedNotificationViewModel model = parameters.GetParameter("FundsDepeletedNotificationViewModel") as FundsDepletedNotificationViewModel;
        UpdateDisplay(model);

        behaviour.Show();
    }

    private void UpdateDisplay(FundsDepletedNotificationViewModel model)
    {
        DistrictViewModel district = CoreUtils.GetDistrictViewModel(model.DistrictId);

        // The local string shadows the field, hence this. on the assignment below; the
        // translation's {0} receives the district name.
        string notificationText = LocalizationCenter.GetTranslation("FundsDepletedText");
        this.notificationText.text = string.Format(notificationText, district.LocalizedName);

        districtDisplay.UpdateDisplay(district.Identifier);
    }
}
