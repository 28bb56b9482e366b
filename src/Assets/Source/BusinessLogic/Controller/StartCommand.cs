using UnityEngine;

using Common.Signal;
using Common.Query;

namespace Game {

/// <summary>
/// Command that should start the game.
/// </summary>
public class StartCommand {

	/// <summary>
	/// Prepares the command.
	/// </summary>
	public StartCommand() {}

}

}
