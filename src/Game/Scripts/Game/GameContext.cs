using Common.Signal;

namespace Game
{
	/// <summary>
	/// This is the context for running the game.
	/// </summary>
	public class GameContext
	{
		/// <summary>
		/// Holds no state, and construction does nothing.
		/// </summary>
		public GameContext ()
		{

		}
	}
}
