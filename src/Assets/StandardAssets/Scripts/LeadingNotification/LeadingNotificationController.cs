/*
 * Overrides the leading notification initializer with an empty body, so initialization does
 * nothing.
 */
using Common;

public class LeadingNotificationController : LeadingNotificationControllerBase
{    
    public override void InitializeLeadingNotification(LeadingNotificationViewModel leadingNotification)
    {
    }
}
