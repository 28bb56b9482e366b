/*
 * A unit of database work executed against a caller-supplied connection.
 */
namespace Velnotra {
    public interface Transaction {
        void Execute(Connection conn);
    }
}
