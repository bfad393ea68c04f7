using System;
using System.Collections;

namespace FileItems
{
    /// <summary>
    /// Base type for chat and contact records; m_ColumnList, custom properties and deleted info are
    /// left null by both constructors.
    /// </summary>
    [Serializable]
    public class Record
    {

        /// <summary>
        /// holds the of RecordID object sed in uniquely identification of records
        /// </summary>
        public RecordID m_objRecordID;

        /// <summary>
        /// Table name is stored directly as well as through the record id's table id.
        /// </summary>
        public string m_strTableName;

        /// <summary>
        /// Zero from the default constructor.
        /// </summary>
        public Int32 m_NoOFPages;

        /// <summary>
        /// Contains the information like column length, column name, type of the data present, whether the column overflows 
        /// </summary>
        public Column[] m_ColumnList;

        /// <summary>
        /// Variable represent the the starting offset of a record  
        /// </summary>
        public ulong m_iRecordStartOffset;

        /// <summary>
        /// Variable represent the the end index of a actual payload data(data excluding the dummy bytes).  
        /// </summary>
        public ulong m_iRecordPayloadEndIndex;

        /// <summary>
        /// Variable represents the end offset of a record.
        /// </summary>
        public ulong m_iRecordEndOffset;

        /// <summary>
        /// Variable holds the information wether the record is live or deleted. 
        /// </summary>
        public RECORD_TYPE m_RecordType;

        /// <summary>
        /// Page the record was read from.
        /// </summary>
        public int m_iPageNo;

        /// <summary>
        /// Hash Map that holds all required named properties associated with the record
        /// </summary>
        public Hashtable m_ObjCustomProperties;

        /// <summary>
        /// Object to hold the information about the deleted record information
        /// </summary>
        public DeletedRecordInfo m_objDeletedRecordInfo;

        /// <summary>
        /// Whether the record came from live cells, unallocated space or overflow pages.
        /// </summary>
        public DatabaseRecordTypes m_objDatabaseRecordTypes;

        /// <summary>
        /// constructor creates the empty Record object ... DO NOT CALL
        /// </summary>
        public Record()
        {
            // Leaves the record id null, so any code reading it must test for null.
            m_objRecordID = null;           
            m_NoOFPages = 0;
        }

        /// <summary>
        /// constructor creates the new record object with provided attributes
        /// </summary>
        /// <param name="p_objRecordID">Record id</param>
        /// <param name="p_NoOFPages">NO of pages</param>
        public Record(RecordID p_objRecordID, int p_NoOFPages)
        {
            m_objRecordID = p_objRecordID;
            m_NoOFPages = p_NoOFPages;
        }
    }
}
