using UnityEngine;

namespace Game {

/// <summary>
/// Command that selects a district.
/// </summary>
public class SelectDistrictCommand {

	/// <summary>
	/// Prepares the command.
	/// </summary>
	public SelectDistrictCommand() {}

}

}
