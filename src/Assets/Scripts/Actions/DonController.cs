/// <summary>
/// Handles the Don action: it uses one staff action, deposits a fixed 10000 into the candidate's
/// funds and posts a "+10000." action notification for the district.
/// </summary>
public class DonController : DonControllerBase {
  #region dependency injection
  [Inject]
  public NotificationCenterController notificationCenter { get; set; }
  #endregion

  public override void InitializeDon (DonViewModel don) {}

  public override void DoDon(DonViewModel don) {
    don.Staff.ConsumeAction();
    CandidateViewModel candidate = don.Staff.ParentCandidate;
    candidate.Deposit(10000);
    notificationCenter.AddActionNotification("Don", don.Staff, don.District.Identifier, "+10000.", NotificationType.Action);
  }
}
