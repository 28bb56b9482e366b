/*
 * Read-only view of a signal's parameters, passed to each listener.
 */
namespace Common.Signal {
	public interface ISignalParameters {
		object GetParameter(string key);

		bool HasParameter(string key);
	}
}
