/*
 * Extends View with a page-number list that the constructor creates empty, so callers can add
 * without a null check.
 */
using System.Collections;
using FileItems;

namespace SQLiteReader
{
    public class SQLiteViews : View
    {
        #region Public Members

        public ArrayList DataPageNumberList;
        #endregion

        #region Contructor
        public SQLiteViews()
        {
            DataPageNumberList = new ArrayList();
        }
        #endregion
    }
}
