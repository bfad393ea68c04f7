using System;

namespace FileItems
{
    /// <summary>
    /// Class defines the Record ID and associated file (Application + Consolidated) of that Record
    /// Class has complete responsibility to take care of all ID related activites of the Record
    /// </summary>
    /// <parent> tables</parent>
    /// <child>none</child>
    [Serializable]
    public class RecordID
    {
        /// <summary>
        /// Holds the actual  id of the Record
        /// </summary>
        public string m_strRecordID;

        /// <summary>
        /// Holds the Table ID to which the Record belongs to 
        /// </summary>
        public TableID m_ObjTableID;

        /// <summary>
        /// Constructor creates the new Record id object with provided details
        /// </summary>
        /// <param name="p_strRecordID">Actual id of the Record</param>
        /// <param name="p_ObjTableID">TableID which hold this object</param>
        public RecordID(string p_strRecordID, TableID p_ObjTableID)
        {
            // Table id reference is shared with the caller.
            m_strRecordID = p_strRecordID;
            m_ObjTableID = p_ObjTableID;
        }

        /// <summary>
        /// Constructor creates the empty Record ID ... DO NOT CALL
        /// </summary>
        public RecordID()
        {
            // Both fields stay null; code using this id must assign them first.
            m_strRecordID = null;
            m_ObjTableID = null;
        }

        /// <summary>
        /// Constructor creates the new Record id object with provided details .. i,e Copy Constructor
        /// </summary>
        /// <param name="p_ObjRecordID">Record id object to be copied</param>
        public RecordID(RecordID p_ObjRecordID)
        {
            // Copies the table id and, through it, the file id, so the new record id shares
            // neither; throws if the source table id is null.
            m_ObjTableID = new TableID(p_ObjRecordID.m_ObjTableID);
            m_strRecordID = p_ObjRecordID.m_strRecordID;
        }
    }
}
