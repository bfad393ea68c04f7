/*
 * Extends Trigger with a table name and a page-number list, which the constructor creates empty.
 */
using System.Collections;
using FileItems;

namespace SQLiteReader
{
    public class SQLiteTrigger : Trigger
    {
        #region Public Members

        public string tableName;
        public ArrayList DataPageNumberList;
        #endregion

        #region Construtor

        public SQLiteTrigger()
        {
            DataPageNumberList = new ArrayList();
        }
        #endregion
    }
}
