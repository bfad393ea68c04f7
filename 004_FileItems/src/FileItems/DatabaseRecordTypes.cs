namespace FileItems
{
    /// <summary>
    /// Where a record was recovered from: live cells, unallocated space, or overflow pages.
    /// </summary>
    public enum DatabaseRecordTypes
    {
        LIVE,
        UNALLOCATED,
        OVERFLOW
    }
}
