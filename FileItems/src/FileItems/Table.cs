using System;
using System.Collections;
using System.Collections.Generic;

namespace FileItems
{
    /// <summary>
    /// Base for DatabaseTable; counters start at zero and the unallocated space map always starts
    /// empty.
    /// </summary>
    [Serializable]
    public class Table
    {
        /// <summary>
        /// Variable holds the Table Name
        /// </summary>
        public string m_strTableName;

        /// <summary>
        /// Table ID
        /// </summary>
        public TableID m_ObjTableID;

        /// <summary>
        /// Table Schema
        /// </summary>
        public string m_strTableSchema;

        /// <summary>
        /// Counts of all, deleted and secured-deleted records, kept by callers; the class never
        /// updates them.
        /// </summary>
        public UInt32 m_uiNo_of_TotalRecords;

        public UInt32 m_uiNO_of_DeletedRecords;

        public UInt32 m_uiNO_of_SecuredDelRecords;

        /// <summary>
        /// List holding the page number as the key and a list of the space available in the pages as its value
        /// </summary>

        public Hashtable m_objUnallocatedSpaceOffsetList;

        /// <summary>
        /// Constructor created the object of table type with provided details
        /// </summary>
        /// <param name="p_strTableName">name of the table</param>
        /// <param name="p_ObjTableID">Table ID which represent the type of the table</param>
        /// <param name="p_strTableSchema">Schmea of the table</param>
        public Table(string p_strTableName, TableID p_ObjTableID, string p_strTableSchema)
        {
            this.m_strTableName = p_strTableName;
            // Table id reference is stored as given, not copied.
            this.m_ObjTableID = p_ObjTableID;
            this.m_strTableSchema = p_strTableSchema;
            this.m_uiNO_of_DeletedRecords = 0;
            this.m_uiNO_of_SecuredDelRecords = 0;
            this.m_uiNo_of_TotalRecords = 0;
            this.m_objUnallocatedSpaceOffsetList = new Hashtable();
        }

        /// <summary>
        /// Constructor creates the empty obbect of Table ... DO NOT CALL
        /// </summary>
        public Table()
        {
            // Counters are left at zero by default field initialisation.
            m_strTableSchema = null;
            m_strTableName = null;
            m_ObjTableID = null;
            m_objUnallocatedSpaceOffsetList = new Hashtable();
        }
    }
}
