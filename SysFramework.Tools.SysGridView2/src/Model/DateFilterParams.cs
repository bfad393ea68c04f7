/*
 * Holds the column name, the start and end of a date range, and the date format, which the grid
 * uses to build a date filter.
 */
namespace SysFramework.Tools.SysGridView2.Model
{
    internal class DateFilterParams
    {

        public string ColumnName, From_Date, To_Date, DateFormat;

        public DateFilterParams()
        {
            ColumnName = string.Empty;
            From_Date = string.Empty;
            To_Date = string.Empty;
            DateFormat = string.Empty;
        }
    }
}
