using System.Globalization;

namespace Velnotra
{
    /// <summary>
    /// The value of one column in a record. A field without a value is empty.
    /// </summary>
    public class Field
    {
        private FieldDescription description;
        private string value;

        public Field( FieldDescription description )
        {
            this.description = description;
        }

        public FieldDescription Description
        {
            get { return description; }
        }

        public string Name
        {
            get { return description.Name; }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public bool IsEmpty()
        {
            return value == null;
        }

        public string GetValueAsString()
        {
            return value;
        }

        /// <summary>
        /// The value as written in SQL: text is quoted, an empty field is NULL.
        /// </summary>
        public string GetValueForQuery()
        {
            if( IsEmpty() )
                return "NULL";

            if( description.Type == FieldType.TEXT )
                return "'" + value.Replace( "'", "''" ) + "'";

            return value;
        }
    }
}
