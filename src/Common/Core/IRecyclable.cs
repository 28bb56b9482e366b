namespace Common {
	/// <summary>
	/// Something that can be returned to its pool for reuse.
	/// </summary>
	public interface IRecyclable {
		void Recycle();
	}
}
