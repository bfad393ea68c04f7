namespace FileItems
{
    /// <summary>
    /// Where a record was recovered from: live cells, unallocated space, or overflow pages; and
    /// which file it was read from: the database (SQLITE) or its journal (SQLITE_JOURNAL).
    /// </summary>
    public enum DatabaseRecordTypes
    {
        LIVE,
        UNALLOCATED,
        OVERFLOW,
        SQLITE,
        SQLITE_JOURNAL,
        /// <summary> A record read from the database file itself. </summary>
        Database = SQLITE,
        Active = SQLITE,
        /// <summary> A record read from the database's journal. </summary>
        Record = SQLITE_JOURNAL,
        FreeList = SQLITE_JOURNAL
    }
}
