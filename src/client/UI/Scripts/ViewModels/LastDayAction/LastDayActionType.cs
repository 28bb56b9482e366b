/// <summary>
/// Has no named values, so each of its values is an unnamed integer, zero by default.
/// </summary>
public enum LastDayActionType {
}
