/*
 * Throws VelnotraException at the first field met that is mandatory, not auto increment and empty.
 * Auto increment fields are exempt, so they may stay empty.
 */
using System.Collections.Generic;

namespace Velnotra
{
    /// <summary>
    /// Ensure that all fields with mandatory descriptions have values.
    /// </summary>
    public class MandatoryValidator : RecordValidator
    {
	    public MandatoryValidator( Record record ) : base( record )
	    {
	    }

	    public override void Validate()
	    {
		    ICollection<Field> fields = GetRecord().Fields;
		    foreach( Field field in fields )
		    {
			    if( field.Description.IsMandatory && !field.Description.IsAutoIncrement && field.IsEmpty() )
				    throw new VelnotraException( field.Name + " is mandatory but has no value." );
		    }
	    }
    }
}
