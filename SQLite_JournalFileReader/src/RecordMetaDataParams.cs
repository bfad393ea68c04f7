using System;
using System.Collections;

namespace SQLite_JournalFileReader
{
    /// <summary>
    /// A class containing Meta data parameters from the Payload header. This class is used to assist the payload data parsing logic
    /// </summary>
    public class RecordMetaDataParams
    {
        /// <summary>
        /// Payload header size in a BTree leaf cell
        /// </summary>
        public int m_intPayloadHeaderSize = 0;
        /// <summary>
        /// Is the record too big so that payload of the record has overflowed to another page
        /// </summary>
        public Boolean m_bIsOverFlowPage = false;
        /// <summary>
        /// If the record has overflowed to another page then where does the page number gets recorded in the leaf cell
        /// </summary>
        public int m_intOverFlowPagePtr = 0;
        /// <summary>
        /// Check if the overflow page has been read, if yes then we dont need to go back and read the overflow page again
        /// </summary>
        public Boolean m_IsOverFlowPageRead = false;
        /// <summary>
        /// Length of the column headers in the record, which are 2 or greater if the column is TEXT and stored as multiples of 2
        /// </summary>
        public ArrayList m_ColumnLenList = new ArrayList();
        /// <summary>
        /// File offset is stored in this variable
        /// </summary>
        public int m_intPayloadStore = 0;
        /// <summary>
        /// End Index of the record for data extraction
        /// </summary>
        public int m_intRecordEndIndex;
    }
}
