using SQLite_JournalFileReader;

namespace SQLiteReader
{
    /// <summary>
    /// The decoded varints of one record header: the journal reader's, with the overflow page
    /// number as ulong.
    /// </summary>
    public class VarintRecordDataInfo : VarintJournalRecordDataInfo
    {
        #region Public Members

        public new ulong m_intOverFlowPageNo;
        #endregion
    }
}
