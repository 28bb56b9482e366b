/*
 * Finds one record by whatever values it already holds. Each non-empty field becomes a name=value
 * condition joined with AND, no validators run, and the single matching row is copied back into
 * the record. Zero matching rows and several matching rows are both reported through
 * Assertion.Assert.
 */
using System.Text;
using System.Collections.Generic;

namespace Velnotra
{
    public class RetrieveRecordByValues : RecordTransaction
    {
	    public RetrieveRecordByValues( Record record ) : base( record )
	    {
	    }
	    
	    public override void Execute( Connection conn )
	    {
		    Record record = GetRecord();
		    StringBuilder sb = new StringBuilder( "SELECT * FROM " + record.Description.Name + " WHERE " );

		    ICollection<Field> fields = record.Fields;
		    bool hasPrefix = false;

		    foreach( Field field in fields )
		    {
			    // Only filled fields filter: with name set and age empty, the clause is WHERE
			    // name=<name value>.
			    if( field.IsEmpty() )
				    continue;

			    if( hasPrefix )
				    sb.Append( " AND " );

			    sb.Append( field.Description.Name ).Append( '=' ).Append( field.GetValueForQuery() );
			    hasPrefix = true;
		    }

		    QueryReader reader = conn.ExecuteQuery( sb.ToString() );

		    try
		    {
		    if( reader.Read() )
		    {
			    record.CopyFieldValues( reader );
		    }
		    else
		    {
			    Assertion.Assert( false, "Can't find a single record." );
		    }

		    // A second successful Read means the values matched more than one row.
		    if( reader.Read() )
		    {
			    Assertion.Assert( false, "There are more than one records found." );
		    }
		    }
		    finally
		    {
			    reader.Dispose();
		    }
	    }
    }
}
