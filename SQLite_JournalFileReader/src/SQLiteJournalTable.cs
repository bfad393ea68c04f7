namespace SQLite_JournalFileReader
{
    /// <summary>
    /// A table found in a journal, with the journal page it was read from.
    /// </summary>
    [System.Serializable]
    public class SQLiteJournalTable : SQLiteReader.DatabaseTable
    {
        public int m_iTablePageNo;
    }
}
