/*
 * Carries the table name, a filter text and one sort column with its direction, as the settings
 * for a data query; every field defaults to an empty string or to ascending order.
 */
using SysFramework.Tools.SysGridView2.Enumerators;

namespace SysFramework.Tools.SysGridView2.Model
{
    public class FilterParams
    {
        public string TableName, Filter;
        public SortColumns Sort_Columns;

        public FilterParams()
        {
            TableName = string.Empty;
            Filter = string.Empty;
            Sort_Columns = new SortColumns();
        }
    }

    public class SortColumns
    {
        public string ColumnName;
        /// <summary>
        /// Set from the grid's first sort column before each requery; ascending unless the user
        /// sorted descending.
        /// </summary>
        public SortOrder sortorder;

        public SortColumns()
        {
            ColumnName = string.Empty;
            ColumnName = string.Empty;
            sortorder = SortOrder.asc;
        }
    }
}
