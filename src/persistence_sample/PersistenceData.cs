/// <summary>
/// Holds one integer property and one string property, each with a public getter and setter.
/// </summary>
public class PersistenceData
{
    public int integer { get; set; }
    public string text { get; set; }
}
