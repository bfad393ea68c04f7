/*
 * A SuperGrid control that, in database mode, shows a table in virtual mode: rows are not loaded
 * up front but filled cell by cell from a Cache over a DataRetriever as the grid asks for them.
 * Initialization, filtering and sorting each run their query on a BackgroundWorker while a modal
 * progress dialog blocks the caller; the worker's completion handler closes the dialog, and grid
 * changes go back to the UI thread through Invoke. Filter and sort choices from grid events are
 * turned into SQL-style text and written into one shared FilterParams object, which each requery
 * hands to a new Cache whose row count resets VirtualRowCount. InitializeDatabaseMode must run
 * before the filter and row-load handlers, which throw while the connection string or table name
 * is empty.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using SysFramework.Tools.SysGridView2.Enumerators;
using SysFramework.Tools.SysGridView2.Model;
using SysFramework.Tools.SysUtils;

namespace SysFramework.Tools.SysGridView2
{
    public class SysDataGridView2 : SuperGridControl
    {
        #region Members

        private Mode mGridMode;

        /// <summary>
        /// Points to PrimaryGrid once InitializeGrid has run and is null again after
        /// DeInitializeGrid; GetCellElementOfSysGridView2 reads its column count for each row.
        /// </summary>
        protected GridPanel panel;

        /// <summary>
        /// The progress dialog currently shown, or null; Hide_SysSuperGridProgresEvent closes it
        /// and clears the field.
        /// </summary>
        private SysSuperGridProgress m_progress;

        private readonly BackgroundWorker m_backGroundWorker_InitialProgress;

        /// <summary>
        /// Runs every requery after a filter or sort change; its IsBusy flag is checked in some
        /// callers so that a second query doesn't start while one is running.
        /// </summary>
        private readonly BackgroundWorker m_backGroundWorker_FilterProgress;

        /// <summary>
        /// Last filter text built by prepareFilter or PrepareDateFilter; the date branch checks it
        /// for empty to decide whether to requery.
        /// </summary>
        private string filter;

        private DataRetriever m_retriever;

        /// <summary>
        /// The single FilterParams object that filter and sort handlers edit in place and that
        /// every requery receives, so a new filter keeps the current sort column and a new sort
        /// keeps the current filter.
        /// </summary>
        private FilterParams m_objFilterParams;

        private Cache memoryCache;

        private string connectionString;

        private string mTableName;

        /// <summary>
        /// Set by InitializeGrid when loading fails, and read by InitializeDatabaseMode after the
        /// progress dialog closes to produce its return value.
        /// </summary>
        private Exception mInitError;

        #endregion

        #region Public_Methods_N_Properties

        /// <summary>
        /// Defines Grid Mode Type, DataBase Mode or DataTable Mode
        /// </summary>
        /// <remarks></remarks>
        public Mode GridMode
        {
            get
            {
                return mGridMode;
            }
            set
            {
                mGridMode = value;
                // DATABASE attaches the virtual-row, filter and header handlers; DATATABLE
                // detaches them and empties the grid. Any other value is only stored.
                if (mGridMode == Mode.DATABASE)
                {
                    RegisterEvents();
                }
                else if (mGridMode == Mode.DATATABLE)
                {
                    UnRegisterEvents();
                    DeInitializeGrid();
                }
            }
        }


        /// <summary>
        /// Used to DeInitialize Grid Mode
        /// </summary>
        /// <remarks></remarks>
        void DeInitializeGrid()
        {
            // Drops the filter settings, retriever and cache and removes all columns and rows, so
            // a later InitializeDatabaseMode builds the grid from scratch; any exception during
            // the clearing is swallowed.
            try
            {
                m_objFilterParams = null;
                m_retriever = null;
                memoryCache = null;
                this.PrimaryGrid.Columns.Clear();
                this.PrimaryGrid.Rows.Clear();
                this.PrimaryGrid.VirtualMode = false;
                panel = null;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Used to Initialize Database connectivity
        /// inorder to bind data to grid
        /// </summary>
        /// <param name="dbType">Database type e.g. MsSql, MySql, OleDb, Oracle, SQLite</param>
        /// <param name="ConnectionString">ConnectionString</param>
        /// <param name="TableName">Name of Table</param>
        /// <returns>True/False</returns>
        public bool InitializeDatabaseMode(StoreType dbType, string ConnectionString, String TableName)
        {
            // Switching the mode first attaches the event handlers, so that LoadVirtualRow is
            // served as soon as InitializeGrid sets the row count.
            if (GridMode != Mode.DATABASE)
            {
                GridMode = Mode.DATABASE;
            }

            connectionString = ConnectionString;
            mTableName = TableName;
            mInitError = null;
            // The worker loads the data off the UI thread while ShowDialog blocks here; the
            // dialog's message loop still runs the Invoke calls from InitializeGrid and then the
            // completion handler that closes the dialog.
            m_backGroundWorker_InitialProgress.RunWorkerAsync();
            Show_SysSuperGridProgresEvent();
            // By this point the worker has finished, so mInitError holds any exception from
            // InitializeGrid, and a failed load returns false instead of throwing.
            return mInitError == null;
        }
        #endregion

        /// <summary>
        /// Initlize Members
        /// </summary>
        /// <remarks></remarks>
        /// 
        public SysDataGridView2()
        {
            m_backGroundWorker_InitialProgress = new BackgroundWorker();
            m_backGroundWorker_FilterProgress = new BackgroundWorker();
            SetSysGridProperties();

            // Removing each handler before adding it keeps exactly one subscription per worker
            // event.
            m_backGroundWorker_InitialProgress.DoWork -= m_backGroundWorker_Progress_DoWork;
            m_backGroundWorker_InitialProgress.DoWork += m_backGroundWorker_Progress_DoWork;
            m_backGroundWorker_InitialProgress.RunWorkerCompleted -= m_backGroundWorker_Progress_RunWorkerCompleted;
            m_backGroundWorker_InitialProgress.RunWorkerCompleted += m_backGroundWorker_Progress_RunWorkerCompleted;

            m_backGroundWorker_FilterProgress.DoWork -= this.m_backGroundWorker_FilterProgress_DoWork;
            m_backGroundWorker_FilterProgress.DoWork += this.m_backGroundWorker_FilterProgress_DoWork;
            m_backGroundWorker_FilterProgress.RunWorkerCompleted -= m_backGroundWorker_FilterProgress_RunWorkerCompleted;
            m_backGroundWorker_FilterProgress.RunWorkerCompleted += m_backGroundWorker_FilterProgress_RunWorkerCompleted;
        }

        /// <summary>
        /// Set properties of the Sys Super Grid
        /// </summary>
        /// <remarks></remarks>
        private void SetSysGridProperties()
        {
            try
            {
                this.PrimaryGrid.EnableColumnFiltering = true;
                this.PrimaryGrid.EnableFiltering = true;
                this.LicenseKey = "YOUR-SUPERGRID-LICENSE-KEY";
                // Shows the filter row whose edits and header clicks raise the FilterEndEdit and
                // FilterHeaderClick events handled below.
                this.PrimaryGrid.Filter.Visible = true;
                this.PrimaryGrid.ShowRowGridIndex = true;
                this.ForeColor = Color.FromArgb(190, 218, 255);
                this.Dock = DockStyle.None;
                this.BackColor = Color.White;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Used to Initialize Grid
        /// </summary>
        /// <remarks></remarks>
        private void InitializeGrid()
        {
            // Runs on the worker thread: the retriever and cache are built and Columns and
            // RowCount are read off the UI thread, and only the grid changes are sent back through
            // Invoke. Any exception, including one raised inside the Invoke, is stored in
            // mInitError rather than thrown.
            try
            {
                // A new FilterParams starts with an empty filter and an ascending sort on no
                // column; the same object is later edited by the filter and sort handlers.
                m_objFilterParams = new FilterParams();
                m_objFilterParams.TableName = mTableName;
                m_retriever = new DataRetriever(connectionString, m_objFilterParams);
                memoryCache = new Cache(m_retriever, 16);
                var columns = m_retriever.Columns;
                var rowCount = m_retriever.RowCount;
                this.Invoke((MethodInvoker)delegate
                {
                    panel = this.PrimaryGrid;
                    panel.VirtualMode = true;

                    SetColumnsOfGrid(columns);
                    //Setting Row Count
                    this.BeginUpdate();
                    // Setting VirtualRowCount makes the grid raise LoadVirtualRow for the rows it
                    // needs to show; BeginUpdate and EndUpdate wrap the change.
                    this.PrimaryGrid.VirtualRowCount = rowCount;
                    this.EndUpdate();
                });
            }
            catch (Exception ex) { mInitError = ex; }

        }

        /// <summary>
        /// Used to Set Columns of Grid
        /// </summary>
        /// <param name="Columns"></param>
        /// <remarks></remarks>
        protected virtual void SetColumnsOfGrid(DataColumnCollection Columns)
        {
            try
            {
                GridColumn objGridColumn;
                // Columns are added in the retriever's column order, which lets
                // GetCellElementOfSysGridView2 use the column index as the cache's column index.
                foreach (DataColumn dcColumn in Columns)
                {
                    // The grid column takes the data column's name, which prepareFilter later puts
                    // into the filter text and the context menu uses to find the column.
                    objGridColumn = new GridColumn(dcColumn.ColumnName);
                    objGridColumn.FilterAutoScan = true;
                    objGridColumn.DataType = dcColumn.DataType;
                    objGridColumn.ColumnSortMode = ColumnSortMode.Single;
                    if (objGridColumn.DataType.Name == "Boolean")
                    {
                        objGridColumn.EditorType = typeof(GridCheckBoxXEditControl);
                    }

                    // DateTime columns get a Custom filter edit type, and their filtering goes
                    // through FilterHeaderClick and a date-range form.
                    if (objGridColumn.DataType.Name == "DateTime")
                    {
                        objGridColumn.EditorType = typeof(GridDateTimePickerEditControl);
                        objGridColumn.FilterEditType = FilterEditType.Custom;
                    }
                    panel.Columns.Add(objGridColumn);
                }

            }
            catch (Exception throwEx)
            {
                throw throwEx;
            }
        }

        /// <summary>
        /// Used to RegisterEvents
        /// </summary>
        /// <remarks></remarks>
        private void RegisterEvents()
        {
            // Each handler is removed before it is added, so calling this again, for example by
            // setting GridMode to DATABASE twice, does not attach the first four handlers twice.
            this.FilterEndEdit -= superGrid_FilterEndEdit;
            this.FilterHeaderClick -= superGrid_FilterHeaderClick;
            this.ColumnHeaderClick -= SysSuperGridControl_ColumnHeaderClick;
            this.LoadVirtualRow -= superGrid_LoadVirtualRow;

            this.FilterEndEdit += superGrid_FilterEndEdit;
            this.FilterHeaderClick += superGrid_FilterHeaderClick;
            this.ColumnHeaderClick += SysSuperGridControl_ColumnHeaderClick;
            this.LoadVirtualRow += superGrid_LoadVirtualRow;
            this.FilterCancelEdit += SysSuperGridControl_FilterCancelEdit;
        }

        private void SysSuperGridControl_FilterCancelEdit(object sender, GridFilterCancelEditEventArgs e)
        {
            
        }

        /// <summary>
        /// Used to UnRegisterEvents
        /// </summary>
        /// <remarks></remarks>
        private void UnRegisterEvents()
        {
            // ColumnHeaderClick and FilterCancelEdit are not removed here, so the right-click
            // column menu still works after switching to DATATABLE mode.
            this.FilterEndEdit -= superGrid_FilterEndEdit;
            this.FilterHeaderClick -= superGrid_FilterHeaderClick;
            this.LoadVirtualRow -= superGrid_LoadVirtualRow;
        }

        /// <summary>
        /// Used to get data from DataBase Asynchrounosly 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void m_backGroundWorker_Progress_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread; InitializeGrid catches its own exceptions, so this
            // worker's Error result stays empty and failures reach the caller only through
            // mInitError.
            InitializeGrid();
        }

        /// <summary>
        /// Used to Hide Progress Form on Completion
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void m_backGroundWorker_Progress_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Closing the dialog ends the ShowDialog call in InitializeDatabaseMode so that method
            // can return.
            Hide_SysSuperGridProgresEvent();
        }

        /// <summary>
        /// Used to Show Context Menu on ColumnHeaderClick
        /// </summary>
        /// <remarks></remarks>
        private void SysSuperGridControl_ColumnHeaderClick(object sender, GridColumnHeaderClickEventArgs e)
        {
            try
            {
                // Only a right click opens the menu; other clicks are left to the grid's own
                // handling.
                if (e.MouseEventArgs.Button == MouseButtons.Right)
                {
                    ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
                    // The first item's text is the column name, which ConntextMenu_ItemClicked
                    // uses to look up and hide that column.
                    contextMenuStrip.Items.Add(e.GridColumn.Name);
                    contextMenuStrip.Items.Add("More...");
                    contextMenuStrip.ItemClicked += ConntextMenu_ItemClicked;
                    contextMenuStrip.Show(this, e.MouseEventArgs.Location);

                }
            }
            catch (Exception throwEx)
            {
                throw throwEx;
            }
        }

        /// <summary>
        /// Used to Show Progress Bar
        /// </summary>
        /// <remarks></remarks>
        private void Show_SysSuperGridProgresEvent()
        {
            try
            {
                // FilterEndEdit is detached while the modal dialog is open and attached again once
                // ShowDialog returns. ShowDialog blocks until the worker's completion handler
                // closes the dialog.
                this.FilterEndEdit -= superGrid_FilterEndEdit;
                m_progress = new SysSuperGridProgress();
                m_progress.ShowDialog();
                this.FilterEndEdit += superGrid_FilterEndEdit;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Used to Hide Progress Bar
        /// </summary>
        /// <remarks></remarks>
        private void Hide_SysSuperGridProgresEvent()
        {
            try
            {
                // m_progress is null if no dialog is open; the finally clears it, so a second call
                // does nothing.
                if (m_progress != null)
                {
                    m_progress.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                m_progress = null;
            }
        }

        /// <summary>
        /// Used to Let User choose Coulmns to be ShowimiInvisible
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void ConntextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                string strColumnText = e.ClickedItem.Text;

                // Any item other than "More..." is taken as a column name, and that column is
                // hidden.
                if (string.Compare(strColumnText, "More...") != 0)
                {
                    this.PrimaryGrid.Columns[strColumnText].Visible = false;
                    return;
                }

            }
            catch (Exception throwEx)
            {
                throw throwEx;
            }
        }

        /// <summary>
        /// Used to Respond to Filtering
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void superGrid_FilterEndEdit(object sender, GridFilterEndEditEventArgs e)
        {
            try
            {
                // Throws until InitializeDatabaseMode has stored both the connection string and
                // the table name.
                if (string.IsNullOrEmpty(connectionString) || string.IsNullOrEmpty(mTableName))
                {
                    throw new Exception("Database mode not intialized");
                }

                SuperGridControl objSuperGridControl = (SuperGridControl)sender;

                if (objSuperGridControl.ActiveFilterPanel == null)
                {
                    return;
                }

                // Only String columns are handled here; Boolean and DateTime filters are applied
                // from FilterHeaderClick.
                if (objSuperGridControl.ActiveFilterPanel != null && objSuperGridControl.ActiveFilterPanel.GridColumn.DataType.Name == "String")
                {
                    filter = prepareFilter(objSuperGridControl.ActiveFilterPanel.GridColumn);
                    m_objFilterParams.Filter = filter;
                    // If a query is already running, the new filter is still written into the
                    // shared FilterParams, but no query starts now; the next requery picks it up.
                    if (!m_backGroundWorker_FilterProgress.IsBusy)
                    {
                        m_backGroundWorker_FilterProgress.RunWorkerAsync(m_objFilterParams);
                        Show_SysSuperGridProgresEvent();
                    }
                }
            }
            catch (Exception throwEx)
            {
                throw throwEx;
            }
        }

        /// <summary>
        /// Used to Respond to FilterByDateFromDate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void superGrid_FilterHeaderClick(object sender, GridFilterHeaderClickEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(connectionString) || string.IsNullOrEmpty(mTableName))
                {
                    throw new Exception("Database mode not intialized");
                }

                SuperGridControl objSuperGridControl = (SuperGridControl)sender;
                if (objSuperGridControl.ActiveFilterPanel == null)
                {
                    return;
                }

                // A DateTime column opens a modal from/to date form, and the chosen range is
                // turned into a filter and applied.
                if (objSuperGridControl.ActiveFilterPanel.GridColumn.DataType.Name.ToLower() == "datetime")
                {
                    DateFilterParams objParams = new DateFilterParams();
                    var picker = objSuperGridControl.ActiveFilterPanel;
                    objParams.ColumnName = objSuperGridControl.ActiveFilterPanel.GridColumn.Name;

                    if (objSuperGridControl.ActiveFilterPanel != null)
                    {
                        FrmDateTimePicker objForm = new FrmDateTimePicker();
                        objForm.ShowDialog();
                        objParams.DateFormat = "yyyy-MM-dd";

                        // Cancelling the form leaves the filter settings and the grid unchanged.
                        if (objForm.Canceled)
                        {
                            return;
                        }
                        // Both dates are turned into "yyyy-MM-dd" text; PrepareDateFilter parses
                        // and formats them again in the same format.
                        objParams.From_Date = GetFormattedDate(objForm.m_FromDate, objParams.DateFormat);
                        objParams.To_Date = GetFormattedDate(objForm.m_ToDate, objParams.DateFormat);


                        // The column's filter cell shows the range as "from To to", where both
                        // ends are "yyyy-MM-dd" text.
                        picker.GridColumn.FilterDisplayValue = objParams.From_Date + " To " + objParams.To_Date;
                        picker.GridColumn.FilterValue = objParams.From_Date + " To " + objParams.To_Date;
                        filter = PrepareDateFilter(objParams);
                    }

                    // An empty result means ValidateDates rejected the range and an alert was
                    // shown, so no query is run.
                    if (string.IsNullOrEmpty(filter))
                    {
                        return;
                    }

                    m_objFilterParams.Filter = filter;
                    m_backGroundWorker_FilterProgress.RunWorkerAsync(m_objFilterParams);
                    Show_SysSuperGridProgresEvent();
                }
                else if (objSuperGridControl.ActiveFilterPanel.GridColumn.DataType.Name.ToLower() == "boolean")
                {
                    if (objSuperGridControl.ActiveFilterPanel != null)
                    {
                        // Builds "= 1" or "= 0" from the "Checked" or "Unchecked" filter value;
                        // any other value gives null, which is stored and sent to the query as it
                        // is.
                        filter = prepareFilter(objSuperGridControl.ActiveFilterPanel.GridColumn);
                    }

                    m_objFilterParams.Filter = filter;
                    m_backGroundWorker_FilterProgress.RunWorkerAsync(m_objFilterParams);
                    Show_SysSuperGridProgresEvent();
                }
            }
            catch (Exception throwEx)
            {
                throw throwEx;
            }
        }

        /// <summary>
        /// Used to Load Virtual Row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void superGrid_LoadVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            try
            {
                GridPanel objGridPanel = e.GridPanel;

                if (string.IsNullOrEmpty(connectionString) || string.IsNullOrEmpty(mTableName))
                {
                    throw new Exception("Database mode not intialized");
                }

                // Sorting is checked first, so a pending sort change starts its requery before
                // this row's cells are read from the current cache.
                SortSuperGridColumns(e);
                GetCellElementOfSysGridView2(e);
            }
            catch (Exception throwEx)
            {
                throw throwEx;
            }
        }

        /// <summary>
        /// Get Cell Element From SysGridView2
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected virtual void GetCellElementOfSysGridView2(GridVirtualRowEventArgs e)
        {
            try
            {
                GridRow objGridRow = e.GridRow;
                // Each cell is filled by asking the cache for the value at this row index and
                // column index under the current filter settings.
                for (int i = 0; i < panel.Columns.Count; i++)
                {
                    try
                    {
                        // A null value is shown as an empty string. For a non-null value
                        // RetrieveElement is called twice, and an exception in one cell is
                        // swallowed so the remaining cells are still filled.
                        e.GridRow.Cells[i].Value = (memoryCache.RetrieveElement(objGridRow.Index, i, m_objFilterParams) == null) ? string.Empty : memoryCache.RetrieveElement(objGridRow.Index, i, m_objFilterParams);
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception throwEx)
            {
                throw throwEx;
            }
        }

        /// <summary>
        /// Preserver the Sorting Order of SuperGrid on Every Re-Query
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void SortSuperGridColumns(GridVirtualRowEventArgs e)
        {
            try
            {
                GridPanel objGridPanel = e.GridPanel;

                // LoadVirtualRow fires for every row, so the sort is acted on only while
                // SortColumns is non-empty. Clearing it at the end means one header click causes
                // one requery, not one per row.
                if (objGridPanel.SortColumns.Count > 0)
                {
                    // The loaded virtual rows are cleared so that they are loaded again from the
                    // re-sorted query.
                    PrimaryGrid.VirtualRows.Clear();
                    // Only the first sort column is used, and the database query does the sorting;
                    // the grid's own sort list is cleared below.
                    GridColumn orderColumn = objGridPanel.SortColumns[0];
                    if (orderColumn.SortDirection == SortDirection.Descending)
                    {
                        m_objFilterParams.Sort_Columns.ColumnName = orderColumn.Name;
                        m_objFilterParams.Sort_Columns.sortorder = Enumerators.SortOrder.desc;
                        if (!m_backGroundWorker_FilterProgress.IsBusy)
                        {
                            m_backGroundWorker_FilterProgress.RunWorkerAsync(m_objFilterParams);
                            Show_SysSuperGridProgresEvent();
                        }
                    }
                    else
                    {
                        m_objFilterParams.Sort_Columns.ColumnName = orderColumn.Name;
                        m_objFilterParams.Sort_Columns.sortorder = Enumerators.SortOrder.asc;
                        if (!m_backGroundWorker_FilterProgress.IsBusy)
                        {
                            m_backGroundWorker_FilterProgress.RunWorkerAsync(m_objFilterParams);
                            Show_SysSuperGridProgresEvent();
                        }

                    }
                    objGridPanel.SortColumns.Clear();
                }
            }
            catch (Exception throwEx)
            {
                throw throwEx;
            }
        }

        /// <summary>
        /// Perform Actions After Filtering Is Completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void m_backGroundWorker_FilterProgress_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                Hide_SysSuperGridProgresEvent();
            }
            catch (Exception throwEx)
            {
                throw throwEx;
            }
        }

        private void m_backGroundWorker_FilterProgress_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                FilterParams p_objFilterParams;
                // The argument is the shared m_objFilterParams object passed by every caller of
                // RunWorkerAsync.
                p_objFilterParams = e.Argument as FilterParams;
                UpdateSysGridControl(p_objFilterParams);
            }
            catch (Exception throwEx)
            {
                throw throwEx;
            }
        }

        /// <summary>
        /// Used To Update SysGridControl with Data
        /// </summary>
        /// <param name="p_objFilterParams"></param>
        /// <remarks></remarks>
        private void UpdateSysGridControl(FilterParams p_objFilterParams)
        {
            try
            {

                Cache objCache;
                // The retriever is kept between queries; it is built here only if DeInitializeGrid
                // or a failed InitializeGrid left it null. Each query gets a new Cache built with
                // the current filter settings.
                if (m_retriever != null)
                {
                    objCache = new Cache(m_retriever, 16, m_objFilterParams);
                }
                else
                {
                    m_retriever = new DataRetriever(connectionString, m_objFilterParams);
                    objCache = new Cache(m_retriever, 16, m_objFilterParams);
                }

                // The row count is read on the worker thread. The new cache and row count are then
                // applied together on the UI thread, so LoadVirtualRow reads from the new cache
                // once the count changes.
                var rowCount = m_retriever.RowCount;
                this.Invoke((MethodInvoker)delegate
                {
                    memoryCache = objCache;
                    this.BeginUpdate();
                    this.PrimaryGrid.VirtualRowCount = rowCount;
                    this.EndUpdate();
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Used to prepare filters Except Date
        /// </summary>
        /// <param name="gridColumn"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private string prepareFilter(GridColumn gridColumn)
        {
            string strFilter = null;

            try
            {
                // Only String and Boolean columns produce a filter; DateTime and other types
                // return null, and date filters come from PrepareDateFilter instead.
                switch (gridColumn.DataType.Name)
                {
                    case "DateTime":
                        break;
                    case "String":
                        // Matches the value anywhere in the column, with single quotes doubled;
                        // for example, a filter value of it's gives: Name like '%it''s%'.
                        strFilter = gridColumn.Name + " like '%" + Convert.ToString(gridColumn.FilterValue).Replace("'", "''") + "%'";
                        break;
                    case "Boolean":
                        // A null filter value, or one other than "Checked" or "Unchecked", leaves
                        // the result null.
                        if (gridColumn.FilterValue != null)
                            if (gridColumn.FilterValue.ToString() == "Checked")
                            {
                                strFilter = gridColumn.Name + " = 1";
                            }
                            else if (gridColumn.FilterValue.ToString() == "Unchecked")
                            {
                                strFilter = gridColumn.Name + " = 0";
                            }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception throwEx)
            {
                throw throwEx;
            }

            return strFilter;
        }

        /// <summary>
        /// Used to prepare Date Filter
        /// </summary>
        /// <param name="p_FilterParams"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private string PrepareDateFilter(DateFilterParams p_FilterParams)
        {
            string strFormattedFromDate = string.Empty;
            string strFormattedToDate = string.Empty;
            string strFilter = string.Empty;

            try
            {

                // Both dates are reformatted as "yyyy-MM-dd" so they compare as dates in
                // ValidateDates and go into the filter text in one fixed form.
                strFormattedFromDate = GetFormattedDate(p_FilterParams.From_Date, "yyyy-MM-dd");
                strFormattedToDate = GetFormattedDate(p_FilterParams.To_Date, "yyyy-MM-dd");

                bool isValid = ValidateDates(strFormattedFromDate, strFormattedToDate);

                if (isValid)
                {
                    // Different dates give a BETWEEN range with both ends included. The same date
                    // on both sides gives an equality test, for example "strftime(OrderDate) =
                    // strftime('<date>') ".
                    if (string.Compare(strFormattedFromDate, strFormattedToDate) != 0)
                    {
                        strFilter = "strftime(" + p_FilterParams.ColumnName + ") BETWEEN strftime('" + strFormattedFromDate + "') AND strftime('" + strFormattedToDate + "')";
                    }
                    else
                    {
                        strFilter = "strftime(" + p_FilterParams.ColumnName + ") = strftime('" + strFormattedFromDate + "') ";
                    }
                }
                else
                {
                    // An invalid range shows an alert and returns an empty string, which
                    // FilterHeaderClick takes as a reason not to requery.
                    SysUtil.ShowAlert("", "Please select valid dates");
                }
            }
            catch (Exception throwEx)
            {
                throw throwEx;
            }

            return strFilter;
        }

        /// <summary>
        /// Used to Validate Dates
        /// </summary>
        /// <param name="From_Date"></param>
        /// <param name="To_Date"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool ValidateDates(string From_Date, string To_Date)
        {
            string filter = string.Empty;


            try
            {
                // Unparsable text throws here, and the exception is passed on to the caller.
                DateTime objFromDate = Convert.ToDateTime(From_Date);
                DateTime objToDate = Convert.ToDateTime(To_Date);

                // A start date after the end date is invalid; equal or increasing dates are valid.
                if (objFromDate > objToDate)
                {
                    return false;
                }
                else if (objFromDate < objToDate)
                {
                    return true;
                }
                else if (objFromDate == objToDate)
                {
                    return true;
                }

            }
            catch (Exception throwEx)
            {
                throw throwEx;
            }

            return false;
        }

        /// <summary>
        /// Used to Get Formatted Date
        /// </summary>
        /// <param name="Date_Time"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private string GetFormattedDate(string Date_Time, string format)
        {
            string strDate = string.Empty;

            try
            {

                // Parses the text with Convert.ToDateTime and writes it back in the given format;
                // text that cannot be parsed throws to the caller.
                strDate = Convert.ToDateTime(Date_Time).ToString(format);
            }
            catch (Exception throwEx)
            {
                throw throwEx;
            }

            return strDate;
        }

    }
}
