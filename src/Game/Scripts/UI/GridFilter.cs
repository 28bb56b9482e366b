namespace Common
{
    /// <summary>
    /// Decides which rows of a GridContainer are shown (GridContainer.ApplyFilter).
    /// </summary>
    public interface GridFilter
    {
        bool Passed(GridRow row);
    }
}
