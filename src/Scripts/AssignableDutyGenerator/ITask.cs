/*
 * A task with an id, named parameters, an assigned flag set through MarkAsAssigned, and CopyTo
 * into another task.
 */
namespace Game
{
    public interface ITask
    {
        string Id { get; }

        void AddParameter(string key, object value);

        object GetParameter(string key);

        bool HasParameter(string key);

        void MarkAsAssigned();

        bool IsAssigned { get; }

        void CopyTo(ITask other);
    }
}
