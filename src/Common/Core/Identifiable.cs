namespace Common {
	/// <summary>
	/// Something with a string id (found by it in data pools).
	/// </summary>
	public interface Identifiable {
		string Id { get; }
	}
}
