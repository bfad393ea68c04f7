/*
 * Holds one table's ID, name, type, record count, deleted count and an untyped object. Each field
 * is serialized as a data-contract member and exposed through a property whose [Property] key
 * matches a TableInfo constant. Unlike the other value classes here, the fields are public, so
 * callers can bypass the properties.
 */
using System;
using System.Runtime.Serialization;

namespace Forensic.StorageFramework.Table_Column
{
    [DataContract]
    public class TableValue
    {
        [DataMember]
        public String m_TableID;
        [DataMember]
        public String m_Table_Name;
        [DataMember]
        public String m_Table_Type;
        [DataMember]
        public int m_RecordCount;
        [DataMember]
        public int m_DeletedCount;
        /// <summary>
        /// Serializing an instance with a data-contract serializer needs the runtime type held here
        /// to be known to the serializer.
        /// </summary>
        [DataMember]
        public object m_Table_Object;

        [Property("TableID")]
        public String TableID
        {
            get { return m_TableID; }
            set { m_TableID = value; }
        }

        [Property("Table_Name")]
        public String Table_Name
        {
            get { return m_Table_Name; }
            set { m_Table_Name = value; }
        }

        [Property("Table_Type")]
        public String Table_Type
        {
            get { return m_Table_Type; }
            set { m_Table_Type = value; }
        }

        [Property("RecordCount")]
        public int RecordCount
        {
            get { return m_RecordCount; }
            set { m_RecordCount = value; }
        }

        [Property("DeletedCount")]
        public int DeletedCount
        {
            get { return m_DeletedCount; }
            set { m_DeletedCount = value; }
        }

        /// <summary>
        /// The only property in this class whose [Property] attribute passes true as a second
        /// argument.
        /// </summary>
        [Property("Table_Object", true)]
        public object Table_Object
        {
            get { return m_Table_Object; }
            set { m_Table_Object = value; }
        }
        
        public TableValue()
        {
            m_TableID = String.Empty;
            m_Table_Name = String.Empty;
            m_Table_Type = String.Empty;
            m_RecordCount = 0;
            m_DeletedCount = 0;
            m_Table_Object = null;
        }
    }
}
