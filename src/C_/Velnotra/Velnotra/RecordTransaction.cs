using System.Collections.Generic;

namespace Velnotra
{
    /// <summary>
    /// Transaction must operate on record.
    /// </summary>
    public abstract class RecordTransaction : TransactionAdapter
    {
        /// <summary>
        /// Each transaction is bound to one record. Subclasses register their validators in their
        /// constructors.
        /// </summary>
        private Record record;
        private List<Validator> validatorList;

	    public RecordTransaction( Record record )
	    {
		    this.record = record;
		    validatorList = new List<Validator>();
	    }

        /// <summary>
        /// Add a validator to run on validation.
        /// </summary>
        public void AddValidator( Validator validator )
	    {
		    validatorList.Add( validator );
	    }

        /// <summary>
        /// Run all registered validators.
        /// </summary>
        public void Validate()
	    {
		    // Validators run in the order they were added, and the first one that throws stops the
		    // rest.
		    foreach( Validator valid in validatorList )
		    {
			    valid.Validate();
		    }
	    }

        /// <summary>
        /// Return the source record.
        /// </summary>
	    protected Record GetRecord()
	    {
		    return record;
	    }
    }
}
