/*
 * Builds and runs an SQL INSERT for one record once its key and mandatory validators pass. Columns
 * follow the record description's field order. The column list and the value list are built side
 * by side with a shared comma flag, so each value lands at the same position as its column. Fields
 * with no value are left out of both lists.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace Velnotra
{
    public class InsertRecord : RecordTransaction
    {
	    public InsertRecord( Record record ) : base( record )
	    {
		    AddValidator( new PrimaryKeyValidator( record ) );
		    AddValidator( new MandatoryValidator( record ) );
	    }

	    public override void Execute( Connection conn )
	    {
		    Validate();

		    Record record = GetRecord();
		    RecordDescription description = record.Description;

		    StringBuilder sb = new StringBuilder();
		    sb.Append( "INSERT INTO " ).Append( description.Name );

		    StringBuilder sb1 = new StringBuilder();
		    sb1.Append( '(' );

		    StringBuilder sb2 = new StringBuilder();
		    sb2.Append( '(' );

		    ICollection<FieldDescription> fieldCollection = description.Fields;
		    bool hasPrefix = false;

		    foreach( FieldDescription fieldDesc in fieldCollection )
		    {
			    Field field = record.Get( fieldDesc.Name );

			    // An empty field adds nothing to either list, so the statement gives that column
			    // no value at all.
			    if( field.IsEmpty() )
				    continue;

			    if( hasPrefix )
			    {
				    sb1.Append( ',' );
				    sb2.Append( ',' );
			    }

			    sb1.Append( fieldDesc.Name );

			    // TEXT values are wrapped in double quotes with each inner quote doubled, so ab"c
			    // becomes "ab""c". A null text is appended inside the quotes unchanged, and other
			    // types go in as GetValueAsString returns them.
			    if( fieldDesc.Type == FieldType.TEXT )
			    {
				    string textValue = field.GetValueAsString();
				    if( textValue != null )
					    textValue = textValue.Replace( "\"", "\"\"" );

				    sb2.Append( '\"' ).Append( textValue ).Append( '\"' );
			    }
			    else
			    {
				    sb2.Append( field.GetValueAsString() );
			    }

			    hasPrefix = true;
		    }

		    sb1.Append( ')' );
		    sb2.Append( ')' );

		    sb.Append( ' ' ).Append( sb1.ToString() ).Append( " VALUES " ).Append( sb2.ToString() );

		    conn.ExecuteNonQuery(sb.ToString());
	    }
    }
}
