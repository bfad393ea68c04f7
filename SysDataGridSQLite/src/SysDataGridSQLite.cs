/*
 * Keeps a caller's DataTable as the full row set and a working copy holding only the rows that
 * pass the current column filters, and drives a virtual SuperGrid whose row count is set from that
 * copy. SetVirtualDataSource loads a table. Header clicks on boolean, date and numeric columns
 * open dialogs whose results are stored as ready-made expressions in each column's FilterValue.
 * prepareFilter joins the non-empty FilterValues into one DataTable.Select expression that runs
 * against the full table. Each virtual row request first applies any pending header sort to the
 * working copy and then passes the request to subscribers of event_LoadVirtulRow_Gridview. Most
 * methods catch exceptions and log them through the shared static logger instead of rethrowing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using SysFramework.Tools.SysGridView2;
using DevComponents.DotNetBar.SuperGrid.Style;
using Logger;
using System.IO;
namespace SysDataGridSQLite
{
    /// <summary>
    /// Virtual-mode grid that displays the rows of a data table and supports
    /// column filtering by data type and sorting on the column headers.
    /// </summary>
    public class SysDataGridSQLite : SysDataGridView2
    {
        #region Members And Enums

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// One logger instance, created by the static constructor, is shared by every grid instance
        /// and written to from most catch blocks in this class.
        /// </summary>
        public static ExceptionLogger m_objLogFile;
        GridPanel panelMX;
        private object m_objAddRowLock;
        /// <summary>
        /// Multicast delegate behind event_LoadVirtulRow_Gridview. It is invoked from
        /// SysDataGridViewMX_LoadVirtualRow after any pending sort, and the bool values its
        /// handlers return are not used.
        /// </summary>
        LoadVirtulRowDelegate m_loadVirtualRowHandlers;
        /// <summary>
        /// Full table exactly as passed to SetVirtualDataSource. Filters always select from it, so
        /// it keeps every row while the filters narrow the view; ClearSysGridView empties its rows
        /// and columns in place.
        /// </summary>
        public DataTable m_dtCacheSource;
        /// <summary>
        /// Working table that virtual rows are counted from. It starts as a copy of the full table,
        /// is refilled with the matching rows on each filter, and is replaced by a sorted copy when
        /// a header sort runs.
        /// </summary>
        public DataTable m_dtFilteredSource;

        public delegate bool LoadVirtulRowDelegate(object sender, GridVirtualRowEventArgs e);

        /// <summary>
        /// Custom accessors store subscribers in m_loadVirtualRowHandlers, so they are called only
        /// after this control's own LoadVirtualRow handling has had a chance to sort the working
        /// table.
        /// </summary>
        public event LoadVirtulRowDelegate event_LoadVirtulRow_Gridview
        {
            add
            {
                m_loadVirtualRowHandlers += value;
            }
            remove
            {
                m_loadVirtualRowHandlers -= value;
            }
        }

        static SysDataGridSQLite()
        {
            m_objLogFile = new ExceptionLogger("");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FilterExprColors
            // 
            this.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.PrimaryGrid.ColumnHeader.FilterImageVisibility = DevComponents.DotNetBar.SuperGrid.ImageVisibility.Always;
            this.PrimaryGrid.EnableColumnFiltering = true;
            this.PrimaryGrid.EnableFiltering = true;
            this.PrimaryGrid.Filter.Visible = true;
            this.PrimaryGrid.ShowRowGridIndex = true;
            // 
            // SysDataGridSQLite
            // 
            this.ResumeLayout(false);

        }
        #endregion
        #region Properties
        /// <summary>
        /// gets the selected rows
        /// </summary>
        public GridRow[] SelectedRows
        {
            get
            {
                // The selection collection is cast through object with as, so the property yields
                // null unless the grid's SelectedRows really is a GridRow array.
                return (object)PrimaryGrid.SelectedRows as GridRow[];
            }
        }
        /// <summary>
        /// sets or get if the virtual for the grid
        /// </summary>
        public bool VirtualMode
        {
            get
            {
                return PrimaryGrid.VirtualMode;
            }
            set
            {
                PrimaryGrid.VirtualMode = value;
            }
        }
        public SysDataGridSQLite()
        {
            // Styling and all event wiring happen in SetGridProperties, which is called only here,
            // so the filter and virtual row handlers are attached once per instance.
            m_objAddRowLock = new object();
            SetGridProperties();
        }

        private void PrimaryGrid_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }
        /// <summary>
        /// Sets the row count in the super grid control
        /// </summary>
        public int RowCount
        {
            get
            {
                return PrimaryGrid.VirtualRowCount;
            }
            // Setting this count decides how many rows the grid asks for through LoadVirtualRow.
            // UpdateSysGridView overwrites it with the working table's row count.
            set
            {
                PrimaryGrid.VirtualRowCount = value;
            }
        }

        /// <summary>
        /// Gets the reference of all the items of the grid
        /// </summary>
        public DevComponents.DotNetBar.SuperGrid.GridItemsCollection Rows
        {
            get
            {
                return PrimaryGrid.Rows;
            }
        }


        #endregion Properties
        #region Methods
        /// <summary>
        /// Sets the various properites to the gridview
        /// </summary>
        private void SetGridProperties()
        {
            string methodName = "SetGridProperties";
            try
            {
                PrimaryGrid.GridLines = DevComponents.DotNetBar.SuperGrid.GridLines.None;
                PrimaryGrid.ShowRowHeaders = false;
                PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.Highlight;
                PrimaryGrid.GridPanel.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
                PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
                PrimaryGrid.EnableFiltering = true;
                // The filter row starts hidden; SetVirtualDataSource shows it only once a table
                // with at least one row is loaded.
                PrimaryGrid.Filter.Visible = false;
                PrimaryGrid.ColumnHeader.FilterImageVisibility = DevComponents.DotNetBar.SuperGrid.ImageVisibility.Always;
                PrimaryGrid.DefaultVisualStyles.FilterColumnHeaderStyles.Default.Background.Color1 = Color.White;
                // Hooking LoadVirtualRow here routes every virtual row request through the
                // sort-then-forward handler below.
                this.LoadVirtualRow += new EventHandler<GridVirtualRowEventArgs>(SysDataGridViewMX_LoadVirtualRow);
                PrimaryGrid.ColumnHeader.FilterImage = null;
                PrimaryGrid.GridPanel.RowHeaderWidth = 50;
                RegisterFilterEvents();
            }
            catch (Exception ex)
            {
                // A failure part-way leaves the remaining settings unapplied but still lets
                // construction finish, since the error is only logged.
                m_objLogFile.LogError("SysDataGridViewMX", methodName, ex);
            }
        }
        /// <summary>
        /// register the filter events of the super grid control
        /// </summary>
        private void RegisterFilterEvents()
        {
            // FilterEndEdit handles filters typed into the filter row, while FilterHeaderClick
            // opens the type-specific dialogs.
            this.FilterEndEdit += new EventHandler<GridFilterEndEditEventArgs>(SysDataGridViewMX_FilterEndEdit);
            this.FilterHeaderClick += new EventHandler<GridFilterHeaderClickEventArgs>(SysDataGridViewMX_FilterHeaderClick);
        }
       
        /// <summary>
        /// opens filter dialog box based on the datatype
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SysDataGridViewMX_FilterHeaderClick(object sender, GridFilterHeaderClickEventArgs e)
        {
            // Chooses what to do from the clicked column's data type name. Boolean, DateTime,
            // Double and Int64 are handled; for any other type this handler does nothing.
            string methodName = "SysDataGridViewMX_FilterHeaderClick";
            try
            {
                // No filter dialog opens while no table, or an empty table, is loaded.
                if (m_dtCacheSource == null)
                {
                    return;
                }
                if (m_dtCacheSource.Rows.Count == 0)
                {
                    return;
                }
                SuperGridControl objSender = (SuperGridControl)sender;

                if (objSender.ActiveFilterPanel == null)
                {
                    return;
                }
                FilterPanel objFilterPanel = objSender.ActiveFilterPanel;
                // For Boolean, a FilterValue of "checked" gives "Name = true" and "unchecked"
                // gives "Name = false", compared without case. This branch selects with only this
                // column's expression rather than the combined one from prepareFilter, and any
                // other FilterValue leaves the view unchanged.
                if (objSender.ActiveFilterPanel.GridColumn.DataType.Name.ToLower() == "boolean")
                {
                    string strFilterExpression = null;
                    GridColumn objGridColumn = objSender.ActiveFilterPanel.GridColumn;
                    if (objGridColumn.FilterValue != null && objGridColumn.FilterValue.ToString().ToLower() == "checked")
                        strFilterExpression = objGridColumn.Name + " = true";
                    else if (objGridColumn.FilterValue != null && objGridColumn.FilterValue.ToString().ToLower() == "unchecked")
                        strFilterExpression = objGridColumn.Name + " = false";
                    else
                        return;
                    DataRow[] filteredRows = m_dtCacheSource.Select(strFilterExpression);
                    if (filteredRows != null)
                    {
                        // Rows are copied by ItemArray, so the working table keeps its own schema
                        // and its rows stay separate from those of the full table.
                        m_dtFilteredSource.Rows.Clear();
                        foreach (DataRow row in filteredRows)
                        {
                            m_dtFilteredSource.Rows.Add(row.ItemArray);
                        }
                        // Clearing the cached virtual rows and zeroing the count before
                        // UpdateSysGridView makes the grid request every row again from the
                        // refilled table.
                        PrimaryGrid.VirtualRows.Clear();
                        PrimaryGrid.VirtualRowCount = 0;
                        UpdateSysGridView();
                    }
                }
                else if (objSender.ActiveFilterPanel.GridColumn.DataType.Name.ToLower() == "datetime")
                {
                    string strDateFilter = null;
                    FrmDateTimePicker objForm = new FrmDateTimePicker();
                    // ShowDialog blocks until the picker closes; its Canceled, m_FilterEnabled,
                    // m_FromDate and m_ToDate fields are read only after that.
                    objForm.ShowDialog();

                    if (objForm.Canceled == true)
                    {
                        return;
                    }

                    // Turning the filter off blanks this column's FilterValue so prepareFilter
                    // skips it, and then the filters still set on other columns are applied again.
                    if (objForm.m_FilterEnabled == false)
                    {
                        objFilterPanel.GridColumn.FilterValue = "";
                        objFilterPanel.GridColumn.FilterDisplayValue = "";
                        this.applyFilter(objFilterPanel.GridColumn);
                        this.Refresh();
                        return;
                    }
                    // The whole range expression becomes the FilterValue, which prepareFilter
                    // appends verbatim for DateTime columns. If the range is invalid, the
                    // expression is empty and the column ends up unfiltered.
                    strDateFilter = this.prepareDateFilter(objFilterPanel.GridColumn.Name, objForm.m_FromDate, objForm.m_ToDate);
                    string date1 = this.GetFormattedDate(objForm.m_FromDate, "yyyy-MM-dd");
                    string date2 = this.GetFormattedDate(objForm.m_ToDate, "yyyy-MM-dd");
                    objFilterPanel.GridColumn.FilterValue = strDateFilter;
                    // The displayed text shows only the date part, in the form "From yyyy-MM-dd To
                    // yyyy-MM-dd", while the stored expression keeps the time of day.
                    objFilterPanel.GridColumn.FilterDisplayValue = "From " + date1 + " To " + date2;
                    this.Refresh();
                    // applyFilter must run after FilterValue is set, because it rebuilds the
                    // expression from every column's current FilterValue.
                    this.applyFilter(objFilterPanel.GridColumn);
                }
                else if (objSender.ActiveFilterPanel.GridColumn.DataType.Name.ToLower() == "double")
                {
                    string strNumericFilter = null;
                    // For Double columns, the dialog result is turned into a comparison such as
                    // "PRICE > 10" and stored as both the filter and the displayed text.
                    NumericFilter objNumericFilter = new NumericFilter();
                    objNumericFilter.ShowDialog();

                    if (objNumericFilter.Canceled == true)
                    {
                        return;
                    }
                    if (objNumericFilter.m_FilterEnabled == false)
                    {
                        objFilterPanel.GridColumn.FilterValue = "";
                        objFilterPanel.GridColumn.FilterDisplayValue = "";
                        this.applyFilter(objFilterPanel.GridColumn);
                        this.Refresh();
                        return;
                    }
                    strNumericFilter = this.prepareNumericFilter(objFilterPanel.GridColumn, objNumericFilter);
                    objFilterPanel.GridColumn.FilterValue = strNumericFilter;
                    objFilterPanel.GridColumn.FilterDisplayValue = strNumericFilter;
                    this.Refresh();
                    this.applyFilter(objFilterPanel.GridColumn);
                }
                else if (objSender.ActiveFilterPanel.GridColumn.DataType.Name.ToLower() == "int64")
                {
                    // Int64 columns follow the same steps as Double columns.
                    string strNumericFilter = null;
                    NumericFilter objNumericFilter = new NumericFilter();
                    objNumericFilter.ShowDialog();

                    if (objNumericFilter.Canceled == true)
                    {
                        return;
                    }
                    if (objNumericFilter.m_FilterEnabled == false)
                    {
                        objFilterPanel.GridColumn.FilterValue = "";
                        objFilterPanel.GridColumn.FilterDisplayValue = "";
                        this.applyFilter(objFilterPanel.GridColumn);
                        this.Refresh();
                        return;
                    }
                    strNumericFilter = this.prepareNumericFilter(objFilterPanel.GridColumn, objNumericFilter);
                    objFilterPanel.GridColumn.FilterValue = strNumericFilter;
                    objFilterPanel.GridColumn.FilterDisplayValue = strNumericFilter;
                    this.Refresh();
                    this.applyFilter(objFilterPanel.GridColumn);
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("SysDataGridViewMX", methodName, ex);
            }
        }
        /// <summary>
        /// prepares filter for various funtions like between,>,<,!=,=,<=,=>
        /// </summary>
        /// <param name="p_column"></param>
        /// <param name="p_objNumericFilter"></param>
        /// <returns></returns>
        private string prepareNumericFilter(GridColumn p_column, NumericFilter p_objNumericFilter)
        {
            string methodName = "prepareNumericFilter";
            string strFilter = string.Empty;
            try
            {

                // BETWEEN with first value 10 and second value 20 on column PRICE gives "PRICE
                // >=10 AND PRICE <=20", inclusive at both ends; another operator such as ">" gives
                // "PRICE > 10". The numbers are inserted as typed, with no parsing or quoting, and
                // an error returns the empty string, which prepareFilter treats as no filter.
                string strFirst = p_objNumericFilter.m_FirstNumberValue;
                if (p_objNumericFilter.m_Operator.ToUpper() == "BETWEEN")
                {
                    string strSecond = p_objNumericFilter.m_SecondNumberValue;
                    strFilter = p_column.Name + " >=" + strFirst + " AND " + p_column.Name + " <=" + strSecond;

                }
                else
                {
                    strFilter = p_column.Name + " " + p_objNumericFilter.m_Operator + " " + strFirst;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("SysDataGridViewMX", methodName, ex);
            }
            return strFilter;
        }

        /// <summary>
        /// validate the dates from and to
        /// </summary>
        /// <param name="From_Date"></param>
        /// <param name="To_Date"></param>
        /// <returns></returns>
        private bool ValidateDates(string From_Date, string To_Date)
        {

            // Returns true when the from date is earlier than or equal to the to date. It returns
            // false when from is later or when either string fails to parse, in which case the
            // error is logged.
            string methodName = "ValidateDates";
            string message = string.Empty;
            try
            {
                DateTime fromDate = Convert.ToDateTime(From_Date);
                DateTime toDate = Convert.ToDateTime(To_Date);

                if (fromDate > toDate)
                {
                    return false;
                }
                else if (fromDate < toDate)
                {
                    return true;
                }
                //From and To date are same
                return true;

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("SysDataGridViewMX", methodName, ex);
            }
            return false;

        }

        /// <summary>
        /// returns the date filter
        /// </summary>
        /// <param name="ColumnName"></param>
        /// <param name="FromDate"></param>
        /// <param name="ToDate"></param>
        /// <returns></returns>
        private string prepareDateFilter(string ColumnName, string FromDate, string ToDate)
        {
            string methodName = "PrepareDateFilter";
            string strFromDate = string.Empty;
            string strToDate = string.Empty;
            string filter = string.Empty;

            try
            {
                // Both ends are normalised to "yyyy-MM-dd HH:mm:ss" so they can be compared as
                // strings and embedded between # marks, the way DataTable expressions read date
                // literals.
                strFromDate = GetFormattedDate(FromDate, "yyyy-MM-dd HH:mm:ss");
                strToDate = GetFormattedDate(ToDate, "yyyy-MM-dd HH:mm:ss");

                // If the dates are reversed or cannot be parsed, the filter stays empty.
                bool flag = ValidateDates(strFromDate, strToDate);
                if (flag)
                {
                    // Different values give an inclusive range on the upper-cased column name.
                    if (string.Compare(strFromDate, strToDate) != 0)
                    {
                        filter = ColumnName.ToUpper() + " >=#" + strFromDate + "#" + " AND " + ColumnName.ToUpper() + " <=#" + strToDate + "#";
                    }
                    else
                    {
                        // Equal values push the end forward by 23:59:59. For example, both at
                        // 00:00:00 give a window ending at 23:59:59 the same day, while a shared
                        // 10:00:00 gives an end at 09:59:59 the next day.
                        System.DateTime nextDayToDateTime = Convert.ToDateTime(strToDate);

                        //Setting Time to 23:59:59
                        nextDayToDateTime = nextDayToDateTime.AddHours(23);
                        nextDayToDateTime = nextDayToDateTime.AddMinutes(59);
                        nextDayToDateTime = nextDayToDateTime.AddSeconds(59);
                        // The round trip through ToString and GetFormattedDate applies the same
                        // format as the start value, so both literals have the same layout.
                        string nextDayToDate = this.GetFormattedDate(nextDayToDateTime.ToString(), "yyyy-MM-dd HH:mm:ss");
                        filter = ColumnName.ToUpper() + " >=#" + strFromDate + "#" + " AND " + ColumnName.ToUpper() + " <=#" + nextDayToDate + "#";
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("SysDataGridViewMX", methodName, ex);
            }
            return filter;
        }
        /// <summary>
        /// returns formatted date based on the format string
        /// </summary>
        /// <param name="Date_Time"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        private string GetFormattedDate(string Date_Time, string format)
        {
            string methodName = "GetFormattedDate";
            string strDate = string.Empty;
            try
            {
                // Parses with Convert.ToDateTime, using the current culture, then formats; input
                // that cannot be parsed is logged and gives the empty string.
                strDate = Convert.ToDateTime(Date_Time).ToString(format);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("SysDataGridViewMX", methodName, ex);
            }
            return strDate;
        }

        /// <summary>
        /// invokes the function to apply filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SysDataGridViewMX_FilterEndEdit(object sender, GridFilterEndEditEventArgs e)
        {
            // Runs when a filter cell edit ends and applies the combined filter of all columns
            // again, not only the edited one.
            string methodName = "SysDataGridViewMX_FilterEndEdit";
            try
            {
                if (m_dtCacheSource == null)
                {
                    return;
                }
                if (m_dtCacheSource.Rows.Count < 0)
                {
                    return;
                }
                SuperGridControl objSender = (SuperGridControl)sender;
                if (objSender.ActiveFilterPanel == null)
                {
                    return;
                }
                applyFilter(objSender.ActiveFilterPanel.GridColumn);

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("SysDataGridViewMX", methodName, ex);
            }
        }
        /// <summary>
        /// applies filter to the supergrid based on the column
        /// </summary>
        /// <param name="column"></param>
        private void applyFilter(GridColumn column)
        {
            string methodName = "applyFilter";
            try
            {
                string strFilter = null;
                // Column filters are joined with AND, so a row must match every active column
                // filter.
                strFilter = prepareFilter("AND");
                // Select always runs on the full table, so loosening one filter brings rows back.
                // An empty expression selects every row, so clearing all filters restores the
                // whole table.
                DataRow[] filteredRows = m_dtCacheSource.Select(strFilter);
                if (filteredRows != null && filteredRows.Length > 0)
                {
                    m_dtFilteredSource.Rows.Clear();
                    foreach (DataRow row in filteredRows)
                    {
                        m_dtFilteredSource.Rows.Add(row.ItemArray);
                    }
                    PrimaryGrid.VirtualRows.Clear();
                    PrimaryGrid.VirtualRowCount = 0;
                    UpdateSysGridView();
                }
                else
                {
                    // When nothing matches, the working table is emptied and the count drops to
                    // zero, leaving an empty grid.
                    m_dtFilteredSource.Rows.Clear();
                    PrimaryGrid.VirtualRows.Clear();
                    PrimaryGrid.VirtualRowCount = 0;
                    UpdateSysGridView();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("SysDataGridViewMX", methodName, ex);
            }
        }
        /// <summary>
        /// Preapare the filter for the supergrid control
        /// </summary>
        /// <param name="p_defConjunction"></param>
        /// <returns></returns>
        private string prepareFilter(string p_defConjunction)
        {
            string methodName = "PrepareFilter";
            StringBuilder sb = new StringBuilder(200);
            try
            {
                foreach (GridColumn c in PrimaryGrid.Columns)
                {
                    switch (c.DataType.Name.ToString().ToUpper())
                    {
                        // String columns become a contains-match with single quotes doubled. For
                        // example, FilterValue "o'k" on column NAME appends " NAME like '%o''k%'
                        // AND".
                        case "STRING":
                            if (c.FilterValue == null || string.IsNullOrEmpty(c.FilterValue.ToString()))
                            {
                                continue;
                            }
                            sb.Append(" " + c.Name.ToUpper() + " like " + "'%" + c.FilterValue.ToString().Trim().Replace("'", "''") + "%'" + " " + p_defConjunction);
                            continue;
                        case "DATETIME":
                            // DateTime, Double and Int64 FilterValues already hold a complete
                            // expression built by the dialogs, so they are appended as they are.
                            if (c.FilterValue == null || string.IsNullOrEmpty(c.FilterValue.ToString()))
                            {
                                continue;
                            }
                            sb.AppendFormat(" " + c.FilterValue.ToString().Trim() + " " + p_defConjunction);
                            continue;
                        case "BOOLEAN":
                            if (c.FilterValue == null || string.IsNullOrEmpty(c.FilterValue.ToString()))
                            {
                                continue;
                            }
                            // Boolean filters recognise "CHECKED" and "UNCHECKED" in any case; any
                            // other text adds no clause.
                            if (c.FilterValue.ToString().ToUpper() == "CHECKED")
                            {
                                sb.AppendFormat(" " + c.Name.ToUpper() + " = true " + p_defConjunction);
                            }
                            else if (c.FilterValue.ToString().ToUpper() == "UNCHECKED")
                            {
                                sb.AppendFormat(" " + c.Name.ToUpper() + " = false " + p_defConjunction);
                            }
                            continue;
                        case "DOUBLE":
                            if (c.FilterValue == null || string.IsNullOrEmpty(c.FilterValue.ToString()))
                            {
                                continue;
                            }
                            sb.AppendFormat(" " + c.FilterValue.ToString().Trim() + " " + p_defConjunction);
                            continue;
                        case "INT64":
                            if (c.FilterValue == null || string.IsNullOrEmpty(c.FilterValue.ToString()))
                            {
                                continue;
                            }
                            sb.AppendFormat(" " + c.FilterValue.ToString().Trim() + " " + p_defConjunction);
                            continue;
                        // Other data types fall out of the switch to the generic verbatim append
                        // below.
                        default:
                            break;
                    }
                    if (c.FilterValue != null && !string.IsNullOrEmpty(c.FilterValue.ToString()))
                    {
                        sb.AppendFormat(" " + c.FilterValue.ToString().Trim() + " " + p_defConjunction);
                    }
                }

                // Each clause ends with a space and then the conjunction, so the trailing
                // conjunction is cut: 2 characters for "OR" and 3 for "AND". For example, " NAME
                // like '%bob%' AND PRICE > 5 AND" becomes " NAME like '%bob%' AND PRICE > 5 ".
                if (sb.Length > 0 && p_defConjunction.ToUpper() == "OR")
                {
                    return sb.ToString().Substring(0, sb.Length - 2);
                }

                if (sb.Length > 0 && p_defConjunction == "AND")
                {
                    return sb.ToString().Substring(0, sb.Length - 3);
                }

            }
            catch (Exception p_e)
            {
                m_objLogFile.LogError("SysDataGridViewMX", methodName, p_e);
            }
            // With no active filters the builder stays empty and the empty string is returned.
            return sb.ToString();
        }

        /// <summary>
        /// Sorts the rows if needed and forwards the virtual row request to the subscribers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SysDataGridViewMX_LoadVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            string methodName = "SysDataGridViewMX_LoadVirtualRow";
            try
            {
                if (m_dtFilteredSource == null)
                {
                    return;
                }
                if (m_dtFilteredSource.Rows.Count < 0)
                {
                    return;
                }
                // Sorting runs before subscribers are called, so they see the working table
                // already reordered.
                SortSuperGridColumns(e);
                if (m_loadVirtualRowHandlers != null)
                { m_loadVirtualRowHandlers(sender, e); }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("SysDataGridViewMX", methodName, ex);
            }
        }

        /// <summary>
        /// sorts the data in the supergrid if sortcolumns are present.
        /// </summary>
        /// <param name="e"></param>
        private void SortSuperGridColumns(GridVirtualRowEventArgs e)
        {
            string methodName = "SortSuperGridColumns";
            try
            {
                GridPanel objPanel = e.GridPanel;
                // Clearing SortColumns at the end means a requested sort runs once, on the next
                // row request, rather than on every request.
                if (objPanel.SortColumns.Count > 0)
                {
                    // Cached virtual rows are dropped so the grid loads rows again in the new
                    // order.
                    PrimaryGrid.VirtualRows.Clear();
                    // Only the first sort column is applied.
                    GridColumn objGridColumn = objPanel.SortColumns[0];
                    if (objGridColumn.SortDirection == SortDirection.Descending)
                    {
                        // A descending sort on column index 0 clears the sort request and keeps
                        // the current order.
                        if (objGridColumn.ColumnIndex == 0)
                        {
                            objPanel.SortColumns.Clear();
                            return;
                        }
                        // DataView.ToTable yields a new table in sorted order, which replaces the
                        // working table. The full table is not reordered, so the next filter
                        // rebuilds rows in the full table's order.
                        DataView view = m_dtFilteredSource.DefaultView;
                        view.Sort = m_dtFilteredSource.Columns[objGridColumn.Name.ToUpper()].ColumnName + " DESC";
                        m_dtFilteredSource = view.ToTable();
                    }
                    else
                    {
                        DataView view = m_dtFilteredSource.DefaultView;
                        view.Sort = m_dtFilteredSource.Columns[objGridColumn.Name.ToUpper()].ColumnName;
                        m_dtFilteredSource = view.ToTable();
                    }
                    objPanel.SortColumns.Clear();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("SysDataGridViewMX", methodName, ex);
            }
        }
        /// <summary>
        /// Gets the image from byte array
        /// </summary>
        /// <param name="imageBytes"></param>
        /// <returns></returns>
        private Image GetImageFromByteArray(byte[] imageBytes)
        {
            Image objImage = null;
            try
            {
                // The stream is left open because an Image created from a stream needs it for the
                // image's lifetime. Null or unreadable bytes are logged and give a null image.
                MemoryStream memoryStream = new MemoryStream(imageBytes);
                objImage = Image.FromStream(memoryStream);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("SysDataGridViewMX", "GetImageFromByteArray", ex);
            }
            return objImage;
        }

        /// <summary>
        /// Clears the multipurpose grid components
        /// </summary>
        public void ClearSysGridView()
        {
            string methodName = "ClearSysGridView";
            try
            {
                // Both tables are emptied in place, rows and columns, so any other reference to
                // them, including one kept by the caller, sees empty tables.
                if (m_dtFilteredSource != null)
                {
                    m_dtFilteredSource.Rows.Clear();
                    m_dtFilteredSource.Columns.Clear();
                }
                if (m_dtCacheSource != null)
                {
                    m_dtCacheSource.Rows.Clear();
                    m_dtCacheSource.Columns.Clear();
                }
                if (PrimaryGrid.VirtualRows != null)
                {
                    PrimaryGrid.VirtualRows.Clear();
                }
                // With the working table now empty, UpdateSysGridView sets the row count to zero.
                UpdateSysGridView();
                this.Refresh();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("SysDataGridViewMX", methodName, ex);
            }

        }

        public void SetVirtualDataSource(DataTable p_objDataTable)
        {
            // This method is used to update virtual rows collection
            try
            {
                if (InvokeRequired)
                {
                    // Calls from other threads are passed to the UI thread with a blocking Invoke
                    // that runs this method again there.
                    this.Invoke((Action)(() => { SetVirtualDataSource(p_objDataTable); }));
                }
                else
                {
                    // Clear previous rows
                    if (ReferenceEquals(m_dtCacheSource, p_objDataTable))
                        m_dtCacheSource = null;
                    // If the same table is passed again, the cache reference is dropped first so
                    // that ClearSysGridView does not wipe the incoming table; any other previously
                    // loaded table is emptied in place.
                    this.ClearSysGridView();
                    // Set Full DataTable
                    m_dtCacheSource = p_objDataTable;
                    // The working copy is independent, so filtering and sorting never touch the
                    // caller's table. A null table throws here, and the error is logged after the
                    // grid has already been cleared.
                    m_dtFilteredSource = p_objDataTable.Copy();
                    // Turn on virtual mode
                    PrimaryGrid.VirtualMode = true;
                    panelMX = this.PrimaryGrid;
                    //filtering needed if only rows more than 0
                    if (p_objDataTable != null && p_objDataTable.Rows.Count > 0)
                    {
                        // The filter row is shown only when there are rows to filter.
                        PrimaryGrid.Filter.Visible = true;
                    }
                    else
                    {
                        PrimaryGrid.Filter.Visible = false;
                    }
                    // update virtual rows
                    UpdateSysGridView();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("SysDataGridViewMX", "SetVirtualDataSource", ex);
            }
        }
        /// <summary>
        /// Invokes the super grid creation based on the data types
        /// </summary>
        /// <param name="Columns"></param>
        protected override void SetColumnsOfGrid(DataColumnCollection Columns)
        {
            base.SetColumnsOfGrid(Columns);
        }

        protected override void GetCellElementOfSysGridView2(GridVirtualRowEventArgs e)
        {
            base.GetCellElementOfSysGridView2(e);
        }
        /// <summary>
        /// updates the gridview to resemble the latest updated data after grid view load ,filtering
        /// </summary>
        public void UpdateSysGridView()
        {
            try
            {
                if (m_dtFilteredSource != null && m_dtFilteredSource.Rows != null)
                {
                    // The row count comes from the working table, and the grid then requests that
                    // many rows through LoadVirtualRow.
                    PrimaryGrid.VirtualRowCount = m_dtFilteredSource.Rows.Count;
                    Refresh();
                    if (PrimaryGrid.FirstSelectableRow != null)
                    {
                        // Selecting the first selectable row after the refresh gives a freshly
                        // loaded or filtered view an initial selection.
                        PrimaryGrid.FirstSelectableRow.IsSelected = true;
                    }
                }
                else
                {
                    PrimaryGrid.VirtualRowCount = 0;
                }
            }
            catch (Exception)
            {
                // Any failure here only resets the count to zero, without logging.
                PrimaryGrid.VirtualRowCount = 0;
            }
        }
        #endregion

    }

}
