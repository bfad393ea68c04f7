using System.ComponentModel;
namespace Forensic.StorageFramework
{
    /// <summary>
    /// The descriptions are inverted against the numeric values: True is 0 but maps to "1". Read
    /// the Description, not the integer, when writing SQLite flags.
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
    }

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
        /// The spaces around IN are part of the text, so the operator can be joined without extra
        /// spacing.
        /// </summary>
        [Description(" IN ")]
        IN,
    }

    public enum Logical_Operator
    {
        AND,
        OR,
    }

    public enum Conjunction
    {
        AND,
        OR,
    }

    /// <summary>
    /// Where a LIKE pattern gets its wildcard: at the start, the end, both ends, or nowhere.
    /// </summary>
    public enum Like_Placeholder
    {
        NONE,
        START,
        END,
        BOTH,
    }
}
