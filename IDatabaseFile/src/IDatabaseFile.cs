/*
 * Declares the shared vocabulary of the database readers: ordinal names for record header fields,
 * object kinds, SQLite b-tree page flag values, and the reader contract that hands back tables,
 * views, triggers, stored procedures and records both by direct calls and through events. Many
 * enum members are aliases sharing a value, so readers using different names still agree on the
 * same numbers.
 */
using Forensic.FileReader;
using FileItems;
using Forensic.FileCommon;

namespace IDatabaseFile
{
    /// <summary>
    /// Positions of the leading fields of a cell record, from payload size at 0 to the first column
    /// length at 3.
    /// </summary>
    public enum RecordHeader
    {
        /// <summary>
        /// Because aliases share values, ToString on such a value returns one of its names without
        /// saying which, and a switch cannot list two aliases as separate cases.
        /// </summary>
        PAYLOAD_SIZE = 0,
        ROWID = 1,
        NO_OF_COLUMNS = 2,
        FIRST_COLUMN_LENGTH = 3,
        // The journal reader's and the database reader's names for the same fields.
        PayloadOnly = PAYLOAD_SIZE,
        RowidOnly = ROWID,
        ColumnCount = NO_OF_COLUMNS,
        FirstColumnLen = FIRST_COLUMN_LENGTH,
        PAYLOAD_RECORD = PAYLOAD_SIZE,
        ROWID_RECORD = ROWID,
        COLUMNCOUNT_RECORD = NO_OF_COLUMNS,
        FIRSTCOLUMN_RECORD = FIRST_COLUMN_LENGTH,
    }

    public enum ObjectTypes
    {
        TABLE = 0,
        TRIGGER = 1,
        VIEW = 2,
        INDEX = 3,
    }

    public enum pageType
    {
        /// <summary>
        /// Values are the flag byte at the start of a b-tree page header: 2 interior index, 5
        /// interior table, 10 leaf index, 13 leaf table; any other byte still casts to this enum
        /// without error, so it must be checked against these values.
        /// </summary>
        TABLE_INTERIOR_PAGE = 5,
        TABLE_DATA_PAGE = 13,
        INDEX_DATA_PAGE = 10,
        INDEX_INTERIOR_PAGE = 2,
        // The readers' names for the same flag bytes.
        TABLE_LEAF = TABLE_DATA_PAGE,
        TABLE_INTERIOR = TABLE_INTERIOR_PAGE,
        INDEX_LEAF = INDEX_DATA_PAGE,
        INDEX_INTERIOR = INDEX_INTERIOR_PAGE,
        LEAF_TABLE = TABLE_DATA_PAGE,
        INTERIOR_TABLE = TABLE_INTERIOR_PAGE,
        LEAF_INDEX = INDEX_DATA_PAGE,
        INTERIOR_INDEX = INDEX_INTERIOR_PAGE,
        TableLeaf = TABLE_DATA_PAGE,
        TableInterior = TABLE_INTERIOR_PAGE,
        IndexLeaf = INDEX_DATA_PAGE,
        IndexInterior = INDEX_INTERIOR_PAGE,
        Interior_index_page = INDEX_INTERIOR_PAGE,
        // The journal reader calls the pages that hold the cells "internal".
        internalTable = TABLE_DATA_PAGE,
        internalIndex = INDEX_DATA_PAGE,
        leafTable = TABLE_INTERIOR_PAGE,
        interiorIndex = INDEX_INTERIOR_PAGE,
    }

    public interface IDatabaseReader : ISysFileReader
    {
        event TableFound eGetTable;
        event ViewFound eGetView;
        event TriggerFound eGetTrigger;
        event StoredProcedureFound eStoredProcedureFound;
        event RecordFound eRecordFound;
        event TableCompletion eTableComplete;
        Table GetTable(TableID p_objTableID);
        uint GetTableList(TableID[] p_objTableIDs);
        View GetView(ViewID p_objViewID);
        uint GetViewList(ViewID[] p_objViewIDs);
        Trigger GetTrigger(TriggerID p_objTriggerID);
        uint GetTriggerList(TriggerID[] p_objTriggerIDs);
        StoredProcedure GetStoredProcedure(StoredProcedureID p_objProcedureID);
        uint GetStoredProcedureList(StoredProcedureID[] p_objProcedureIDs);
        uint GetTableRecord(Table p_objTable, RecordParams p_ObjRecordParams);
        PageInfo getPageInfo(PageInfo p_ipageInfo);
    }

    /// <summary>
    /// Each event passes the found item as a plain object, so handlers must cast it to the expected
    /// type.
    /// </summary>
    public delegate void TableFound(object p_objTable);
    public delegate void ViewFound(object p_objView);
    public delegate void TriggerFound(object p_objTrigger);
    public delegate void StoredProcedureFound(object p_objProcedure);
    public delegate void RecordFound(object p_objRecord);
    public delegate void TableCompletion(object p_objTable);

}
