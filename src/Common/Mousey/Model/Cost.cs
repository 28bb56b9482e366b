/// <summary>
/// Plain data holding a Min and a Max value plus a day count.
/// </summary>
public class Cost
{
	public int Min;
	public int Max;
	public int Days;
}
