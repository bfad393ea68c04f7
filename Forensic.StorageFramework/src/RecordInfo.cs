/*
 * Defines two record-level column sets, each as a names class paired with a values class.
 * RecordInfo and RecordInfoValue cover the record ID, table ID, stored object, record type and
 * database type. RecordInfoProperty and RecordInfoPropertyValue add start and end offsets, an
 * overflow-page flag and a payload end. Each names class keeps its column text in string constants
 * tagged with a Custom attribute, and each value property carries a Property attribute naming the
 * same text, which is how a property is matched to its column. The larger values class is also a
 * data contract, so its private fields can be serialized.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Forensic.StorageFramework.Table_Column
{
    public class RecordInfo
    {
        [Custom(true, typeof(string))]              // PK
        public const string RecordItem_ID = "RecordItem_ID";

        /// <summary>
        /// The constant is named TableItem_ID, but its column text is Table_ID, which is the text
        /// the value classes' Table_ID properties carry.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string TableItem_ID = "Table_ID"; 

        /// <summary>
        /// This is the only column in this list declared with type object; it holds the record
        /// object itself rather than text.
        /// </summary>
        [Custom(false, typeof(object))]
        public const string RecordItem_Object = "RecordItem_Object";

        [Custom(false, typeof(String))]
        public const string RecordItem_Type = "RecordItem_Type";

        [Custom(false, typeof(String))]
        public const string RecordDataBase_Type = "RecordDataBase_Type";
    }

    public class RecordInfoValue
    {
        /// <summary>
        /// These fields are public, so callers can assign them directly instead of going through
        /// the properties; both routes read and write the same storage.
        /// </summary>
        public String m_TableItem_ID;
        public String m_RecordItem_ID;
        public object m_RecordItem_Object;
        public String m_RecordItem_Type;
        public String m_RecordDataBase_Type;

        /// <summary>
        /// Only the object-valued property passes a second argument of true to Property; the
        /// text-valued properties use the one-argument form.
        /// </summary>
        [Property("RecordItem_Object", true)]
        public object RecordItem_Object
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_RecordItem_Object; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_RecordItem_Object  = value;
            }
        }

        [Property("Table_ID")]
        public String Table_ID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_TableItem_ID; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_TableItem_ID = value;
            }
        }

        /// <summary>
        /// From here on, property names differ from their columns: Record_ID maps to RecordItem_ID,
        /// Record_Type to RecordItem_Type and DataBase_Type to RecordDataBase_Type.
        /// </summary>
        [Property("RecordItem_ID")]
        public String Record_ID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_RecordItem_ID; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_RecordItem_ID = value;
            }
        }

        [Property("RecordItem_Type")]
        public String Record_Type
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_RecordItem_Type; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_RecordItem_Type = value;
            }
        }

        [Property("RecordDataBase_Type")]
        public String DataBase_Type
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_RecordDataBase_Type; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_RecordDataBase_Type = value;
            }
        }

        /// <summary>
        /// Text fields start empty and the object starts null, so a caller checking for an unset
        /// object must test for null, not for an empty value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public RecordInfoValue()
        {
            m_TableItem_ID = string.Empty;
            m_RecordItem_ID = string.Empty;
            m_RecordItem_Object = null;
            m_RecordItem_Type = string.Empty;
            m_RecordDataBase_Type = string.Empty;
        }
    }

    public class RecordInfoProperty
    {
        [Custom(true, typeof(string))]        // PK
        public const string RecordItem_ID = "RecordItem_ID";

        [Custom(false, typeof(string))]
        public const string TableItem_ID = "Table_ID"; 

        [Custom(false, typeof(object))] 
        public const string RecordItem_Object = "RecordItem_Object";

        [Custom(false, typeof(String))]
        public const string RecordItem_Type = "RecordItem_Type";

        [Custom(false, typeof(String))]
        public const string RecordDataBase_Type = "RecordDataBase_Type";

        /// <summary>
        /// Both offset columns are declared here as Int32, while RecordInfoPropertyValue holds them
        /// as ulong.
        /// </summary>
        [Custom(false, typeof(Int32))]
        public const string RecordItem_StartOffset = "RecordItem_StartOffset";

        [Custom(false, typeof(Int32))]
        public const string RecordItem_EndOffset = "RecordItem_EndOffset";

        /// <summary>
        /// This column is declared as a string, while the value class holds the overflow flag as a
        /// Boolean.
        /// </summary>
        [Custom(false, typeof(String))]
        public const string RecordItem_IsOverFlowPage = "RecordItem_IsOverFlowPage";

        [Custom(false, typeof(String))]
        public const string RecordItem_PayloadEnd = "RecordItem_PayloadEnd";
    }

    /// <summary>
    /// Marking each private field as a DataMember lets a DataContractSerializer read and write the
    /// fields directly, bypassing the property accessors.
    /// </summary>
    [DataContract]
    public class RecordInfoPropertyValue
    {
        [DataMember]
        private String m_TableItem_ID;

        [DataMember]
        private String m_RecordItem_ID;

        /// <summary>
        /// Because this member is declared only as object, the serializer must be able to recognise
        /// whatever runtime type is stored in it.
        /// </summary>
        [DataMember]
        private object m_RecordItem_Object;

        [DataMember]
        private String m_RecordItem_Type;

        [DataMember]
        private String m_RecordDataBase_Type;

        /// <summary>
        /// The serialized member name is taken from the field name, so renaming this field or the
        /// end-offset field changes the data contract.
        /// </summary>
        [DataMember]
        private ulong m_RecordItem_StartOffest;

        [DataMember]
        private ulong m_RecordItem_EndOffest;

        [DataMember]
        private Boolean m_RecordItem_IsOverFlowPage;

        [DataMember]
        private String m_RecordItem_PayloadEnd;

        /// <summary>
        /// The property is named Record_Object here but maps to the RecordItem_Object column,
        /// whereas in RecordInfoValue the property and the column share one name.
        /// </summary>
        [Property("RecordItem_Object", true)]
        public object Record_Object
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_RecordItem_Object; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_RecordItem_Object  = value;
            }
        }

        [Property("Table_ID")]
        public String Table_ID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_TableItem_ID; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_TableItem_ID = value;
            }
        }

        [Property("RecordItem_ID")]
        public String Record_ID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_RecordItem_ID; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_RecordItem_ID = value;
            }
        }

        [Property("RecordItem_Type")]
        public String Record_Type
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_RecordItem_Type; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_RecordItem_Type = value;
            }
        }

        [Property("RecordDataBase_Type")]
        public String Database_Type
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_RecordDataBase_Type; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_RecordDataBase_Type = value;
            }
        }

        [Property("RecordItem_StartOffset")]
        public ulong Record_StartOffset
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_RecordItem_StartOffest; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_RecordItem_StartOffest = value;
            }
        }

        [Property("RecordItem_EndOffset")]
        public ulong Record_EndOffset
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_RecordItem_EndOffest; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_RecordItem_EndOffest = value;
            }
        }

        [Property("RecordItem_IsOverFlowPage")]
        public Boolean Record_IsOverFlowPage
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_RecordItem_IsOverFlowPage; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_RecordItem_IsOverFlowPage = value;
            }
        }

        /// <summary>
        /// The payload end is kept as text, not as a number like the two offsets.
        /// </summary>
        [Property("RecordItem_PayloadEnd")]
        public String Record_PayloadEnd
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_RecordItem_PayloadEnd; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_RecordItem_PayloadEnd = value;
            }
        }

        /// <summary>
        /// The offsets are not assigned here, so they keep the ulong default of zero. The overflow
        /// flag starts false, the text fields start empty and the object starts null.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public RecordInfoPropertyValue()
        {
            m_TableItem_ID = string.Empty;
            m_RecordItem_ID = string.Empty;
            m_RecordItem_Object = null;
            m_RecordItem_Type = string.Empty;
            m_RecordDataBase_Type = string.Empty;
            m_RecordItem_IsOverFlowPage = false;
            m_RecordItem_PayloadEnd = string.Empty;
        }
    }
}
