using System.Collections.Generic;
using System.Data;

namespace SysFramework.Tools.SysGridView2.Model
{
    /// <summary>
    /// Keeps the pages of rows that the grid last showed, so that a row shown again is not read
    /// again; the page that was used longest ago makes room for a new one.
    /// </summary>
    public class Cache
    {
        #region Members

        private const int ROWS_PER_PAGE = 100;
        private readonly DataRetriever m_objRetriever;
        private readonly int m_iPageCount;
        private readonly LinkedList<KeyValuePair<int, DataTable>> m_objPages = new LinkedList<KeyValuePair<int, DataTable>>();

        #endregion

        public Cache(DataRetriever p_objRetriever, int p_iPageCount)
        {
            m_objRetriever = p_objRetriever;
            m_iPageCount = p_iPageCount;
        }

        public Cache(DataRetriever p_objRetriever, int p_iPageCount, FilterParams p_objFilterParams)
            : this(p_objRetriever, p_iPageCount)
        {
        }

        /// <summary> The value of one cell; null past the last row. </summary>
        public object RetrieveElement(int p_iRowIndex, int p_iColumnIndex, FilterParams p_objFilterParams)
        {
            int l_iLowerBoundary = p_iRowIndex / ROWS_PER_PAGE * ROWS_PER_PAGE;
            DataTable l_objPage = null;
            foreach (KeyValuePair<int, DataTable> l_objEntry in m_objPages)
            {
                if (l_objEntry.Key == l_iLowerBoundary)
                {
                    l_objPage = l_objEntry.Value;
                    m_objPages.Remove(l_objEntry);
                    break;
                }
            }
            if (l_objPage == null)
            {
                l_objPage = m_objRetriever.SupplyPageOfData(l_iLowerBoundary, ROWS_PER_PAGE, p_objFilterParams);
                if (m_objPages.Count >= m_iPageCount)
                {
                    m_objPages.RemoveLast();
                }
            }
            m_objPages.AddFirst(new KeyValuePair<int, DataTable>(l_iLowerBoundary, l_objPage));
            int l_iRow = p_iRowIndex - l_iLowerBoundary;
            return l_iRow < l_objPage.Rows.Count ? l_objPage.Rows[l_iRow][p_iColumnIndex] : null;
        }
    }
}
