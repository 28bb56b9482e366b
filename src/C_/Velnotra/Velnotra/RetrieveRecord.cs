/*
 * Loads one record by its key. After the key validator passes, it selects rows whose key fields
 * equal the record's values, joined with AND, and copies the first row back into the same Record.
 * The reader is disposed in the finally block whether copying succeeds or throws.
 */
using System.Text;
using System.Collections.Generic;

namespace Velnotra
{
    /// <summary>
    /// Retrieve a record based on its name and key field values.
    /// </summary>
    public class RetrieveRecord : RecordTransaction
    {
	    public RetrieveRecord( Record record ) : base( record )
	    {
		    AddValidator( new PrimaryKeyValidator( record ) );
	    }

	    public override void Execute( Connection conn )
	    {
		    Validate();

		    Record record = GetRecord();
		    StringBuilder sb = new StringBuilder( "SELECT * FROM " + record.Description.Name + " WHERE " );

		    ICollection<Field> primaryFields = record.PrimaryFields;

		    // A record with no key fields cannot be pinned to one row, so this throws before any
		    // query runs.
		    if( primaryFields.Count == 0 )
			    throw new VelnotraException( "There are no primary fields. Can't ensure to query one record." );

		    bool hasPrefix = false;

		    foreach( Field field in primaryFields )
		    {
			    if( hasPrefix )
				    sb.Append( " AND " );

			    sb.Append( field.Description.Name ).Append( '=' ).Append( field.GetValueForQuery() );
			    hasPrefix = true;
		    }

		    QueryReader reader = conn.ExecuteQuery( sb.ToString() );

		    try
		    {
		    // Only the first row is read, and a missing row is reported through Assertion.Assert
		    // rather than an exception.
		    if( reader.Read() )
		    {
			    record.CopyFieldValues( reader );
		    }
		    else
		    {
			    Assertion.Assert( false, "Can't find record." );
		    }
		    }
		    finally
		    {
			    reader.Dispose();
		    }
	    }
    }
}
