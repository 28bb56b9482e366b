/*
 * Declares a contract with a read-only integer DialogId and parameterless Open and Close methods.
 */
namespace Game
{
    public interface IDialog
    {
        int DialogId { get; }

        void Open();

        void Close();
    }
}
