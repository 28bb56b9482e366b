/*
 * An object with a parameterless Init method that sets itself up.
 */
namespace Common {
	public interface Initializable {
		void Init();
	}
}
