/// <summary>
/// Two kinds of notification with fixed values: Action is 0 and Event is 1.
/// </summary>
public enum NotificationType {
    Action = 0,
    Event = 1
}
