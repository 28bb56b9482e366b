namespace Common.Signal {
	/// <summary>
	/// The named parameters a signal hands to its listeners.
	/// </summary>
	public interface ISignalParameters {
		object GetParameter(string key);

		bool HasParameter(string key);
	}
}
