/*
 * Contract with a single Validate call that takes no input and returns no result.
 */
namespace Velnotra {
    public interface Validator {
        void Validate();
    }
}
