using System;
using System.Data;
using System.Data.SQLite;

namespace SysFramework.Tools.SysGridView2.Model
{
    /// <summary>
    /// Reads one table of a SQLite database for the grid in database mode: its columns, the
    /// number of rows that pass the filter, and one page of those rows at a time.
    /// </summary>
    public class DataRetriever
    {
        #region Members

        private readonly string m_strConnectionString;
        private readonly FilterParams m_objFilterParams;
        private DataColumnCollection m_objColumns;

        #endregion

        public DataRetriever(string p_strConnectionString, FilterParams p_objFilterParams)
        {
            m_strConnectionString = p_strConnectionString;
            m_objFilterParams = p_objFilterParams;
        }

        #region Properties

        /// <summary> The table's columns, read once. </summary>
        public DataColumnCollection Columns
        {
            get
            {
                if (m_objColumns == null)
                {
                    m_objColumns = Read("SELECT * FROM " + m_objFilterParams.TableName + " LIMIT 0", 0, 0).Columns;
                }
                return m_objColumns;
            }
        }

        /// <summary> The number of rows that pass the current filter. </summary>
        public int RowCount
        {
            get
            {
                DataTable l_objCount = Read("SELECT COUNT(*) FROM " + m_objFilterParams.TableName + Where(m_objFilterParams), 0, 0);
                return Convert.ToInt32(l_objCount.Rows[0][0]);
            }
        }

        #endregion

        /// <summary>
        /// One page of rows, from p_iLowerPageBoundary on, filtered and sorted as p_objFilterParams
        /// says.
        /// </summary>
        public DataTable SupplyPageOfData(int p_iLowerPageBoundary, int p_iRowsPerPage, FilterParams p_objFilterParams)
        {
            string l_strOrder = string.IsNullOrEmpty(p_objFilterParams.Sort_Columns.ColumnName) ? string.Empty
                : " ORDER BY " + p_objFilterParams.Sort_Columns.ColumnName + " " + p_objFilterParams.Sort_Columns.sortorder;
            return Read("SELECT * FROM " + p_objFilterParams.TableName + Where(p_objFilterParams) + l_strOrder + " LIMIT @Limit OFFSET @Offset",
                p_iRowsPerPage, p_iLowerPageBoundary);
        }

        private static string Where(FilterParams p_objFilterParams)
        {
            return string.IsNullOrEmpty(p_objFilterParams.Filter) ? string.Empty : " WHERE " + p_objFilterParams.Filter;
        }

        private DataTable Read(string p_strQuery, int p_iLimit, int p_iOffset)
        {
            DataTable l_objTable = new DataTable();
            using (SQLiteConnection l_objConnection = new SQLiteConnection(m_strConnectionString))
            using (SQLiteCommand l_objCommand = new SQLiteCommand(p_strQuery, l_objConnection))
            {
                l_objCommand.Parameters.AddWithValue("@Limit", p_iLimit);
                l_objCommand.Parameters.AddWithValue("@Offset", p_iOffset);
                l_objConnection.Open();
                new SQLiteDataAdapter(l_objCommand).Fill(l_objTable);
            }
            return l_objTable;
        }
    }
}
