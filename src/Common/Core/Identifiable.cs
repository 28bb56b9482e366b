/*
 * An object exposing a string id, which DataClassPool uses for lookup.
 */
namespace Common {
	public interface Identifiable {
		string Id { get; }
	}
}
