namespace Velnotra
{
    /// <summary>
    /// Adapter class for Validator. Descendant may only implement those interest.
    /// </summary>
    public class ValidatorAdapter : Validator
    {
	    public ValidatorAdapter()
	    {
	    }

	    /// <summary>
	    /// No-op by default, so subclasses override only the checks they need.
	    /// </summary>
	    public virtual void Validate()
	    {
	    }
    }
}
