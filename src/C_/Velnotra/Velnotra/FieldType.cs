namespace Velnotra
{
    /// <summary>
    /// SQLite storage type of a field.
    /// </summary>
    public enum FieldType
    {
        INTEGER,
        REAL,
        TEXT
    }
}
