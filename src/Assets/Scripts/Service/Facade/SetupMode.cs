/// <summary>
/// Who plays the game being set up. The other names are the ones older screens use for the same modes.
/// </summary>
public enum SetupMode {
    SinglePlayer = 0,
    TwoPlayer = 1,

    // One human against the AI
    OnePlayer = SinglePlayer,
    QUICK_GAME = SinglePlayer,
    SHARED_CHARACTER = SinglePlayer,
    AssignCandidate = SinglePlayer,
    Normal = SinglePlayer
}
