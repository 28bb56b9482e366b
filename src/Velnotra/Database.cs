/*
 * Source of database connections through a single request method.
 */
namespace Velnotra {
    public interface Database {
        Connection RequestConnection();
    }
}
