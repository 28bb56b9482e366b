/*
 * Exception type for Velnotra errors, such as asking a record for a field it lacks.
 */
using System;

namespace Velnotra
{
    public class VelnotraException : Exception
    {
	    public VelnotraException( string message ) : base( message )
	    {
	    }
    }
}
