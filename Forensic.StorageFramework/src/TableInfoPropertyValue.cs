/*
 * Holds one table's record: id, name and type text, record, deleted and secured-deleted counts, a
 * start offset and three untyped object slots. Each value lives in a public field marked for data
 * contract serialization and is also reached through a property tagged with a Property name, so
 * writing the field or the property changes the same value. The Property tag names do not always
 * follow the property names; for example, SecuredRecordCount carries "Secured_Deleted_Count".
 */
namespace Forensic.StorageFramework.Table_Column
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class TableInfoPropertyValue
    {
        #region Constructors

        /// <summary>
        /// Strings start empty rather than null and counts at zero; the data contract serializer
        /// does not run this constructor, so members missing from a payload stay null or zero.
        /// </summary>
        public TableInfoPropertyValue()
        {
            this.m_TableItemID = string.Empty;
            this.m_TableItem_Name = string.Empty;
            this.m_TableItem_Type = string.Empty;
            this.m_RecordCount = 0;
            this.m_DeletedCount = 0;
            this.m_SecuredDeletedCount = 0;
            this.m_Table_Object = null;
            this.m_Table_DataPageNoList = null;
            this.Table_UnAllocatedRegionOffsetList = null;
            m_TableStartOffset = 0;
        }

        #endregion

        #region Members

        [DataMember]
        public String m_TableItemID;

        [DataMember]
        public String m_TableItem_Name;
        [DataMember]
        public String m_TableItem_Type;
        [DataMember]
        public Int32 m_RecordCount;
        [DataMember]
        public Int32 m_DeletedCount;

        [DataMember]
        public Int32 m_SecuredDeletedCount;
        /// <summary>
        /// Object-typed members serialize through a data contract serializer only when their
        /// runtime type is a known type for it.
        /// </summary>
        [DataMember]
        public Object m_Table_Object;

        [DataMember]
        public Object m_Table_DataPageNoList;

        [DataMember]
        public Object Table_UnAllocatedRegionOffsetList;




        /// <summary>
        /// Unsigned 64-bit, so the offset can't be negative, unlike the Int32 counts, whose setters
        /// accept any value.
        /// </summary>
        [DataMember]
        public UInt64 m_TableStartOffset;

        #endregion

        #region Properties

        [Property("TableID")]
        public string TableID
        {
            get { return this.m_TableItemID; }
            set { this.m_TableItemID = value; }
        }

        [Property("Table_Name")]
        public string Table_Name
        {
            get { return this.m_TableItem_Name; }
            set { this.m_TableItem_Name = value; }
        }

        [Property("Table_Type")]
        public string Table_Type
        {
            get { return this.m_TableItem_Type; }
            set { this.m_TableItem_Type = value; }
        }

        [Property("Secured_Deleted_Count")]
        public int SecuredRecordCount
        {
            get { return this.m_SecuredDeletedCount; }
            set { this.m_SecuredDeletedCount = value; }
        }

        [Property("Table_StartOffset")]
        public UInt64 TableStartOffset
        {
            get { return this.m_TableStartOffset; }
            set { this.m_TableStartOffset = value; }
        }

        [Property("RecordCount")]
        public int RecordCount
        {
            get { return this.m_RecordCount; }
            set { this.m_RecordCount = value; }
        }

        [Property("DeletedCount")]
        public int DeletedCount
        {
            get { return this.m_DeletedCount; }
            set { this.m_DeletedCount = value; }
        }

        /// <summary>
        /// The second argument, true, appears only here and on Table_DataPageNoList, not on the
        /// third Object property.
        /// </summary>
        [Property("Table_Object",true)]
        public Object Table_Object
        {
            get { return this.m_Table_Object; }
            set { this.m_Table_Object = value; }
        }

        [Property("Table_DataPageNoList", true)]
        public Object Table_DataPageNoList
        {
            get { return this.m_Table_DataPageNoList; }
            set { this.m_Table_DataPageNoList = value; }
        }

        [Property("Table_UnAllocatedRegionOffsetList")]
        public Object UnAllocatedRegionOffsetList
        {
            get { return this.Table_UnAllocatedRegionOffsetList; }
            set { this.Table_UnAllocatedRegionOffsetList = value; }
        }

        #endregion
    }
}
