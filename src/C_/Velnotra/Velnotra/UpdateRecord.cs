/*
 * Writes a record back with an SQL UPDATE after key and mandatory validation. Every field is
 * written as name=value in the SET list, separated by a comma and a space. The key fields, joined
 * with AND, form the WHERE clause that picks the row.
 */
using System.Text;
using System.Collections.Generic;

namespace Velnotra
{
    public class UpdateRecord : RecordTransaction
    {
	    public UpdateRecord( Record record ) : base( record )
	    {
		    AddValidator( new PrimaryKeyValidator( record ) );
		    AddValidator( new MandatoryValidator( record ) );
	    }

	    public override void Execute( Connection conn )
	    {
		    Validate();

		    Record record = GetRecord();

		    StringBuilder sb = new StringBuilder();
		    sb.Append( "UPDATE " ).Append( record.Description.Name ).Append( " SET " );

		    ICollection<Field> fields = record.Fields;
		    bool hasPrefix = false;

		    // Unlike the insert, empty fields are not skipped here, so every field is written, key
		    // fields included.
		    foreach( Field field in fields )
		    {
			    if( hasPrefix )
			    {
				    sb.Append( ',' ).Append( ' ' );
			    }

			    sb.Append( field.Name ).Append( '=' ).Append( field.GetValueForQuery() );

			    hasPrefix = true;
		    }

		    sb.Append( " WHERE " );

		    ICollection<Field> primaryFields = record.PrimaryFields;
		    hasPrefix = false;

		    // Keys id=7 and part=2 add id=7 AND part=2 after WHERE, with each value as
		    // GetValueForQuery renders it.
		    foreach( Field field in primaryFields )
		    {
			    if( hasPrefix )
				    sb.Append( " AND " );

			    sb.Append( field.Name ).Append( '=' ).Append( field.GetValueForQuery() );

			    hasPrefix = true;
		    }

		    conn.ExecuteNonQuery( sb.ToString() );
	    }
    }
}
