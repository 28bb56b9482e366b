/*
 * Describes one table column as a fixed set of values: its name, its storage type, and three flags
 * saying whether it belongs to the primary key, must have a value and is auto-incremented. The
 * constructor sets them all, and after that they can only be read.
 */
namespace Velnotra
{
    /// <summary>
    /// A column of a table.
    /// </summary>
    public class FieldDescription
    {
        private string name;
        private FieldType type;
        private bool isKey;
        private bool isMandatory;
        private bool isAutoIncrement;

        public FieldDescription( string name, FieldType type, bool isKey, bool isMandatory, bool isAutoIncrement )
        {
            this.name = name;
            this.type = type;
            this.isKey = isKey;
            this.isMandatory = isMandatory;
            this.isAutoIncrement = isAutoIncrement;
        }

        public string Name
        {
            get { return name; }
        }

        public FieldType Type
        {
            get { return type; }
        }

        /// <summary>
        /// Record.PrimaryFields picks the fields whose description has this set.
        /// </summary>
        public bool IsKey
        {
            get { return isKey; }
        }

        public bool IsMandatory
        {
            get { return isMandatory; }
        }

        public bool IsAutoIncrement
        {
            get { return isAutoIncrement; }
        }
    }
}
