/*
 * Holds one dictionary each for a database's tables, triggers and views, keyed by their FileItems
 * ID types. The constructor creates all three empty, so a reader can add to them at once.
 */
using System.Collections.Generic;

namespace SQLiteReader
{
    /// <summary>
    /// The tables, triggers and views read from one database's schema, by their IDs.
    /// </summary>
    public class FileStructures
    {
        #region Public Members

        public Dictionary<FileItems.TableID, DatabaseTable> m_objSQLiteTableList;
        public Dictionary<FileItems.TriggerID, SQLiteTrigger> m_objSQLiteTriggerList;
        public Dictionary<FileItems.ViewID, SQLiteViews> m_objSQLiteViewList;
        #endregion

        #region Contructor
        public FileStructures()
        {
            m_objSQLiteTableList = new Dictionary<FileItems.TableID, DatabaseTable>();
            m_objSQLiteTriggerList = new Dictionary<FileItems.TriggerID, SQLiteTrigger>();
            m_objSQLiteViewList = new Dictionary<FileItems.ViewID, SQLiteViews>();
        }
        #endregion
    }
}
