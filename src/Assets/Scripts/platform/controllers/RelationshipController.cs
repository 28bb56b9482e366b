/// <summary>
/// Maps a relationship value to a logistics cost modifier in bands of 20, next to an empty
/// initializer.
/// </summary>
public class RelationshipController : RelationshipControllerBase
{
	public override void InitializeRelationship(RelationshipViewModel relationship){}
	
	/// <summary>
	/// Values 0–19 return 2, 20–39 return 1, 40–59 return 0 and 60–79 return -1. Anything else,
	/// including 80 and above and any negative value, falls through to -2. For example, 45 returns
	/// 0.
	/// </summary>
	public static int ResolveLogisticsCostModifier(int value)
	{
		if (value >= 0 && value < 20) return 2;
		if (value >= 20 && value < 40) return 1;
		if (value >= 40 && value < 60) return 0;
		if (value >= 60 && value < 80) return -1;
		
		return -2;
	}
}
