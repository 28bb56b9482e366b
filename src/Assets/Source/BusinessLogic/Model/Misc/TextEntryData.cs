namespace Game {
/// <summary>
/// View model of a text entry.
/// </summary>
public class TextEntryData {
	private readonly string id;
	private readonly string text;

	/// <summary>
	/// Contstructs a new instance.
	/// </summary>
	public TextEntryData(string id, string text) {
		this.id = id;
		this.text = text;
	}

	// ========================================================================
	/// <summary>
	/// Gets the ID of the text entry.
	/// </summary>
	public string Id {
		get { return id; }
	}

	/// <summary>
	/// Gets the text.
	/// </summary>
	public string Text {
		get { return text; }
	}

}

}
