namespace Velnotra
{
    /// <summary>
    /// Adapter class for Transaction. Derived class may only implement the neccessary routines.
    /// </summary>
    public class TransactionAdapter : Transaction
    {
	    public TransactionAdapter()
	    {
	    }
	
	    /// <summary>
	    /// Does nothing by default. Concrete transactions override it to issue their statements.
	    /// </summary>
	    public virtual void Execute( Connection conn )
	    {
	    }
    }
}
