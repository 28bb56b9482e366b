/*
 * Something that can be recycled; RecyclingContainer calls Recycle when removing it.
 */
namespace Common {
	public interface IRecyclable {
		void Recycle();
	}
}
