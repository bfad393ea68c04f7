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
        SQLITE_JOURNAL
    }

    /// <summary>
    /// Contact Item Type.
    /// </summary>
    public enum ContactType
    {
        PARTICIPANT_CONTACT,
        ACCOUNT_HOLDER,
        SEARCH_CONTACT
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
        SECURRED = 0x03
    };
}
