using System;

namespace FileItems
{
    /// <summary>
    /// Class defines the Coloumn Id ..
    /// </summary>
    [Serializable]
    public class ColumnID
    {
        /// <summary>
        ///  Contacts the RecordID ref. object found the column present
        /// </summary>
        public RecordID m_objRecordID;

        /// <summary>
        /// The Actual Column ID found in the IPhone Image
        /// </summary>
        public string m_strColumnID;

        /// <summary>
        /// Constructor creates the new Column ID in the System with provided values
        /// </summary>
        /// <param name="p_strColumnID"> Actual Column ID</param>
        /// <param name="p_objRecordID"> Record ID of the ref. object where the column found</param>
        public ColumnID(string p_strColumnID, RecordID p_objRecordID)
        {
            // Record id reference is kept as given, not copied, in this constructor.
            m_strColumnID = p_strColumnID;
            m_objRecordID = p_objRecordID;
        }

        /// <summary>
        /// Constructor creates the new Column ID in the System with provided values .. I.e Copy Constructor
        /// </summary>
        /// <param name="p_objColumnID"> Column ID object  to be copied</param>
        public ColumnID(ColumnID p_objColumnID)
        {
            // Deep-copies the record id, which in turn copies its table id and file id; throws if
            // the source record id is null.
            m_objRecordID = new RecordID(p_objColumnID.m_objRecordID);
            m_strColumnID = p_objColumnID.m_strColumnID;
        }
    }
}
