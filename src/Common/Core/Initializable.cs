namespace Common {
	/// <summary>
	/// Something prepared by an explicit Init() call.
	/// </summary>
	public interface Initializable {
		void Init();
	}
}
