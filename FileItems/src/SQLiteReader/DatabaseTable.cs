/*
 * Extends the generic Table with SQLite-specific state: ten ArrayLists, a root page number, start
 * and end offsets and a type that marks the table as read from the database file or from its
 * journal. The constructor creates every list empty, so callers can add to them at once.
 */
using System;
using System.Collections;
namespace SQLiteReader
{
    [Serializable]
    public class DatabaseTable : FileItems.Table
    {
        /// <summary>
        /// Only two distinct values exist and every other name is an alias, so any alias compares
        /// equal to SQLITE or SQLITE_JOURNAL, and ToString on such a value may return any of its
        /// names.
        /// </summary>
        public enum DatabaseTableTypes
        {
            SQLITE,
            SQLITE_JOURNAL,
            // The readers' and the views' names for a table, node or page of the database file.
            Database = SQLITE,
            Db = SQLITE,
            PRIMARY = SQLITE,
            TABLE = SQLITE,
            Table = SQLITE,
            FILEPLAN = SQLITE,
            LOCAL = SQLITE,
            SQLITE_TABLES = SQLITE,
            ACTIVE = SQLITE,
            FileBased = SQLITE,
            // Their names for one of the journal.
            Journal = SQLITE_JOURNAL,
            UserTable = SQLITE_JOURNAL,
            WAL = SQLITE_JOURNAL,
            WalFile = SQLITE_JOURNAL,
            JOURNAL = SQLITE_JOURNAL,
            JOURNAL_TABLES = SQLITE_JOURNAL,
            REMOTE = SQLITE_JOURNAL,
            INDEX_TABLE = SQLITE_JOURNAL,
            Index = SQLITE_JOURNAL,
            DELETED = SQLITE_JOURNAL,
            Temporary = SQLITE_JOURNAL
        }

        /// <summary>
        /// This has no initializer, so it stays null until a caller sets it.
        /// </summary>
        public String PrimaryKey_Clmn_name;
        public ArrayList ColumnList;
        public ArrayList DataTypeList;
        public ArrayList ClmnAndDatatypeList;
        public ArrayList DataPageNumberList;
        public ulong TableStartOffset;
        public ulong TableEndOffset;

        public ArrayList f_objTableIndexArray;
        public Int32 RootPageNumber;

        public ArrayList VarBinaryClmnList;
        public ArrayList LongClmnList;
        public ArrayList DateTimeClmnList;
        public ArrayList TimeClmnList;
        public ArrayList ImageClmnList;

        /// <summary>
        /// The constructor does not set this, so it starts at 0, which is SQLITE.
        /// </summary>
        public DatabaseTableTypes m_objTableType;

        /// <summary>
        /// The base Table() runs first, leaving name, schema and id null and creating an empty
        /// offset hashtable; this constructor then fills in only the SQLite fields.
        /// </summary>
        public DatabaseTable()
        {
            this.RootPageNumber = -1;
            this.ColumnList = new ArrayList();
            this.DataTypeList = new ArrayList();
            this.DataPageNumberList = new ArrayList();
            this.ClmnAndDatatypeList = new ArrayList();
            this.f_objTableIndexArray = new ArrayList();
            this.VarBinaryClmnList = new ArrayList();
            this.LongClmnList = new ArrayList();
            this.DateTimeClmnList = new ArrayList();
            this.TimeClmnList = new ArrayList();
            this.ImageClmnList = new ArrayList();
        }

    }

}
