using System.Collections.Generic;

namespace Velnotra
{
    /// <summary>
    /// A row of a table: one field per column of its description.
    /// </summary>
    public class Record
    {
        private RecordDescription description;
        private List<Field> fieldList;
        private Dictionary<string, Field> fieldMap;

        public Record( RecordDescription description )
        {
            this.description = description;
            fieldList = new List<Field>();
            fieldMap = new Dictionary<string, Field>();

            foreach( FieldDescription fieldDesc in description.Fields )
            {
                Field field = new Field( fieldDesc );
                fieldList.Add( field );
                fieldMap[fieldDesc.Name] = field;
            }
        }

        public RecordDescription Description
        {
            get { return description; }
        }

        public ICollection<Field> Fields
        {
            get { return fieldList; }
        }

        /// <summary>
        /// The fields of the primary key.
        /// </summary>
        public ICollection<Field> PrimaryFields
        {
            get { return fieldList.FindAll( f => f.Description.IsKey ); }
        }

        public Field Get( string fieldName )
        {
            Field field = null;
            if( !fieldMap.TryGetValue( fieldName, out field ) )
                throw new VelnotraException( description.Name + " has no field " + fieldName + "." );

            return field;
        }

        /// <summary>
        /// Takes the values of the reader's current row for the fields of the same name.
        /// </summary>
        public void CopyFieldValues( QueryReader reader )
        {
            for( int i = 0; i < reader.FieldCount; i++ )
            {
                Field field = null;
                if( fieldMap.TryGetValue( reader.GetFieldName( i ), out field ) )
                    field.Value = reader.GetString( i );
            }
        }
    }
}
