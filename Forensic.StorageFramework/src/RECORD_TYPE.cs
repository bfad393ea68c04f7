namespace Forensic.StorageFramework.Table_Column
{
    /// <summary>
    /// ALL is the first member and so the default value, which selects every kind of record.
    /// </summary>
    public enum RECORD_TYPE
    {
        ALL,
        NORMAL,
        DELETED,
        SECURRED,
    }
}
