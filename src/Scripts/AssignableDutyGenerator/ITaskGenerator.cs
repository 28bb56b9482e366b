/*
 * Generate receives a TaskList; each implementer decides what it generates.
 */
namespace Game
{
    public interface ITaskGenerator
    {
        void Generate(TaskList taskList);
    }
}
