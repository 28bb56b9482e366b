/*
 * One member: Execute, which takes no arguments and returns nothing.
 */
namespace Game
{
    public interface IHtnOperator
    {
        void Execute();
    }
}
