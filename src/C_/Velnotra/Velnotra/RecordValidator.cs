namespace Velnotra
{
    /// <summary>
    /// Base validator class. Holds the underlying record.
    /// </summary>
    public class RecordValidator : ValidatorAdapter
    {
        /// <summary>
        /// Base for record checks. Validate stays a no-op until a subclass overrides it.
        /// </summary>
        private Record record;

	    public RecordValidator( Record record )
	    {
		    this.record = record;
	    }

        /// <summary>
        /// Get the underlying record.
        /// </summary>
	    protected Record GetRecord()
	    {
		    return record;
	    }
    }
}
