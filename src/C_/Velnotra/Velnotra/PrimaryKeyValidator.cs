/*
 * Throws VelnotraException at the first field met that is a key, not auto increment and empty, so
 * auto increment keys may stay empty. The insert, update and retrieve transactions add this
 * validator before any other.
 */
using System.Collections.Generic;

namespace Velnotra
{
    /// <summary>
    /// Ensure that all primary keys are assigned a value.
    /// </summary>
    public class PrimaryKeyValidator : RecordValidator
    {
	    public PrimaryKeyValidator( Record record ) : base( record )
	    {
	    }

	    public override void Validate()
	    {
		    ICollection<Field> fields = GetRecord().Fields;
		    foreach( Field field in fields )
		    {
			    if( field.Description.IsKey && !field.Description.IsAutoIncrement && field.IsEmpty() )
				    throw new VelnotraException( field.Name + " is a key and is not auto incremented but it has no value." );
		    }
	    }
    }
}
