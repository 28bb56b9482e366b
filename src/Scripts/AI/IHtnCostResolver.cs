/*
 * One member: ResolveCost returns a float cost worked out by the implementer.
 */
namespace Game
{
    public interface IHtnCostResolver
    {
        float ResolveCost();
    }
}
