/*
 * Pairs a table name with its column descriptions, kept in the order given to the constructor.
 */
using System.Collections.Generic;

namespace Velnotra
{
    /// <summary>
    /// A table: its name and its columns.
    /// </summary>
    public class RecordDescription
    {
        private string name;
        private List<FieldDescription> fieldList;

        public RecordDescription( string name, params FieldDescription[] fields )
        {
            this.name = name;
            // The array's elements are copied into a new list, so later changes to the caller's
            // array don't reach this description.
            fieldList = new List<FieldDescription>( fields );
        }

        public string Name
        {
            get { return name; }
        }

        public ICollection<FieldDescription> Fields
        {
            get { return fieldList; }
        }
    }
}
