/*
 * Marker interface with no members; implementers are known by type alone.
 */
namespace Game
{
    public interface IHtnCondition
    {
    }
}
