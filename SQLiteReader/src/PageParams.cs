using SQLite_JournalFileReader;

namespace SQLiteReader
{
    /// <summary>
    /// Per-page state for one database page: the journal reader's page state, with the page size
    /// as long and the row-id and primary-key details the database reader also keeps.
    /// </summary>
    public class PageParams : JournalPageParams
    {
        #region Public Members

        public new long m_intPageSize;
        public int m_iPrimaryKeyColumnNo;
        public ulong m_intRowIdStartOffset;
        public ulong m_intRowIdEndOffset;
        public bool m_IsInvalidRecord;
        #endregion
    }
}
