/// <summary>
/// Adds no members, so all behaviour comes from EventsSystemReadonlyViewViewBase.
/// </summary>
public class EventsSystemReadonlyView : EventsSystemReadonlyViewViewBase
{
}
