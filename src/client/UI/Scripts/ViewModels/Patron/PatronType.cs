/// <summary>
/// Three patron kinds with fixed integer values 0, 1 and 2.
/// </summary>
public enum PatronType {
    Funds = 0,
    Influence = 1,
    Popularity = 2
}
