using System;
using System.Collections;

namespace FileItems
{
    [Serializable]
    public class DeletedRecordInfo
    {
        /// <summary>
        /// Column lengths in the order they appear in the deleted record.
        /// </summary>
        public ArrayList m_ColumnLength;

        /// <summary>
        /// Stores the record header combination
        /// </summary>
        public string m_RecordHeaderComb;
    }
}
