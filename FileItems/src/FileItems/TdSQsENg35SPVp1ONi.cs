using System;

namespace FileItems
{
    /// <summary>
    /// Database reader input filter.
    /// </summary>
    public enum ReaderType
    {
        /// <summary>
        /// Database file.
        /// </summary>
        SQLITE,
        /// <summary>
        /// Database journal file.
        /// </summary>
        SQLITE_JOURNAL,
        /// <summary>
        /// The database's companion log; pages of this type are read through the journal.
        /// </summary>
        SQLITEWAL = SQLITE_JOURNAL
    }

    /// <summary>
    /// Database record type.
    /// </summary>
    public enum RECORD_TYPE
    {
        /// <summary>
        /// Represents both deleted and normal records.
        /// </summary>
        ALL = 0x00,
        /// <summary>
        /// Represents Normal record.
        /// </summary>
        NORMAL = 0x01,
        /// <summary>
        /// Represents Deleted record.
        /// </summary>
        DELETED = 0x02,
        /// <summary>
        /// Records from access controlled profiles.
        /// </summary>
        SECURRED = 0x03,
        // The readers and the host name the same four values under their own words.
        BOTH = ALL,
        TABLE_RECORD = NORMAL,
        ALLOCATED = NORMAL,
        ACTIVE = NORMAL,
        Active = NORMAL,
        TABLERECORD = NORMAL,
        DATABASE_RECORD = NORMAL,
        DELETED_RECORD = DELETED,
        SECURED = SECURRED,
        SECURED_DELETED_RECORD = SECURRED,
        RECOVERED = SECURRED,
        CARVED_RECORD = SECURRED
    };
}
