/*
 * Overrides the district acquisition notification initializer with an empty body, so
 * initialization does nothing here.
 */
using Common;

public class DistrictAcquisitionNotificationController : DistrictAcquisitionNotificationControllerBase
{    
    public override void InitializeDistrictAcquisitionNotification(DistrictAcquisitionNotificationViewModel districtAcquisitionNotification)
    {
    }
}
