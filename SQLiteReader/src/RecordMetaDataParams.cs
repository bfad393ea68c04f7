/*
 * Holds related public fields passed together as one parameter object. The ArrayList field starts
 * null, since no constructor creates it.
 */
using System.Collections;

namespace SQLiteReader
{
    public class RecordMetaDataParams
    {
        #region Public Members

        public int m_intPayloadHeaderSize;
        public bool m_bIsOverFlowPage;
        public long m_intOverFlowPagePtr;
        public bool m_IsOverFlowPageRead;
        public ArrayList m_ColumnLenList;
        public int m_intPayloadStore;
        public int m_intRecordEndIndex;
        #endregion
    }
}
