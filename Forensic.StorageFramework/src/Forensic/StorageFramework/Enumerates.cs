/*
 * Defines the shared storage enumerations: SQLite boolean text, database and table kinds, value
 * kinds, comparison operators, logical joins and like placeholders. Several enums give second
 * names to earlier members, so two names share one value and a switch can't list both as case
 * labels.
 */
using System.ComponentModel;
namespace Forensic.StorageFramework
{
    /// <summary>
    /// True has numeric value 0 but Description "1", and False is 1 with "0", so the SQLite text
    /// comes from the Description, not from casting to int.
    /// </summary>
    public enum SQLite_Bool_Status
    {
        [Description("1")]
        True = 0,

        [Description("0")]
        False = 1,
    }

    public enum DatabaseType
    {
        CaseWise,
        Global,
        ReaderWise,
        Duplicate,
        Review,
        // The host's names for the same stores.
        MASTER_DB = Global,
        CASE_DB = CaseWise,
        /// <summary>
        /// A member added below this one with no value would take ReaderWise plus one, which is 3,
        /// the value of Duplicate.
        /// </summary>
        READER_DB = ReaderWise,
    }

    public enum TableType
    {
        Case,
        TableInfo,
        RecordInfo,
        Log,
        MD5,
        ReaderArchive,
        SearchFilters,
        SearchIndexArchive,
        SearchTable,
        SourceFiles,
        Attachment,
        Tag,
        Tag_offlineTrans,
        SourceFileProperty,
        RecordInfoProperty,
        TableInfoProperty,
        CustodianInfo,
        // The host's names for the same tables.
        Cases = Case,
        CASE_PROPERTY_INFO = Case,
        USER_HISTORY_FILE_INFO = SourceFiles,
        Custodian = CustodianInfo,
        SourceFilesProperties = SourceFileProperty,
        TablesItemsList = RecordInfo,
        RECORD_INFO = RecordInfo,
        RecordsInfoProperties = RecordInfoProperty,
        RECORD_PROPERTY_INFO = RecordInfoProperty,
        TablesListsItemLLevel = TableInfo,
        TablesItemsInfoLLevel = TableInfoProperty,
        COLUMN_INFO = TableInfoProperty,
        /// <summary>
        /// A member added below this one with no value would get ReaderArchive plus one, 6, the
        /// value of SearchFilters.
        /// </summary>
        READER_OBJECT_INFO = ReaderArchive,
    }

    /// <summary>
    /// Inside this namespace the simple name ValueType means this enum, not System.ValueType.
    /// </summary>
    public enum ValueType
    {
        String,
        Number,
        DateTime,
        Blob
    }

    public enum Operator
    {
        [Description("=")]
        EQUALTO,

        [Description("LIKE")]
        LIKE,

        [Description(">")]
        GREATERTHAN,

        [Description("<")]
        LESSTHAN,

        [Description("<>")]
        NOTEQUALTO,

        [Description(">=")]
        GREATERTHANEQUALTO,

        [Description("<=")]
        LESSTHANEQUALTO,

        /// <summary>
        /// Unlike the other operators, this text carries its own surrounding spaces.
        /// </summary>
        [Description(" IN ")]
        IN,
        // The host's names for the same operators. Equals, as a member, hides object.Equals.
        [Description("=")]
        Equal_To = EQUALTO,
        [Description("=")]
        Equals = EQUALTO,
        [Description("<=")]
        EqualsOrLessThan = LESSTHANEQUALTO,
        [Description(">=")]
        EqualsOrGreaterThan = GREATERTHANEQUALTO,
        [Description(" IN ")]
        In = IN,
    }

    public enum Logical_Operator
    {
        AND,
        OR,
        And = AND,
        Or = OR,
    }

    public enum Conjunction
    {
        AND,
        OR,
    }

    public enum Like_Placeholder
    {
        NONE,
        START,
        END,
        BOTH,
    }
}
