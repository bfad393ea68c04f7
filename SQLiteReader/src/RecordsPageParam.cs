using System.Collections;
using Forensic.FileCommon;

namespace SQLiteReader
{
    /// <summary>
    /// What a table read needs: the table, its columns, its root page, its primary key column
    /// and the record types asked for.
    /// </summary>
    public class RecordsPageParam
    {
        #region Public Members

        public DatabaseTable m_objSqlTable;
        public ArrayList m_Columnlist;
        public int m_intPageNo;
        public int m_iPrimaryKeyColumnNo;
        public RecordParams m_ObjRecordParams;
        #endregion
    }
}
