/*
 * Presents decoded SQLite records in the tab view: it listens to events from the shared Manager
 * singleton and fills or clears the tabular grid and the search grid, shows, hides and switches
 * tabs, and passes page-record requests on to the Manager. Event data arrives as DataSets whose
 * rows carry serialized records; getRecordDataset turns each one back into a record object and
 * flattens them into a single string-column table, with an extra RecordInfo column that holds the
 * offsets. Ticked-record state in the shared ViewDTO is cleared whenever a grid is reloaded or the
 * search view is left. Only setTabulerView and setDataSet marshal themselves onto the UI thread;
 * the other handlers touch controls on whatever thread raised the event.
 */
using System;
using System.Windows.Forms;
using System.Data;

using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.View;
using Enumerators = SQLiteForensicExplorer.Common.Enumerators;
using TabNames = SQLiteForensicExplorer.Common.Enumerators.TabNames;
using RecordContext = SQLiteForensicExplorer.Common.Enumerators.RecordContext;
using ViewNames = SQLiteForensicExplorer.Common.Enumerators.ViewNames;
using DevComponents.DotNetBar.Controls ;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace SQLiteForensicExplorer.Presenter
{
    class SysTabViewPresenter
    {
        /// <summary>
        /// Shared view state: selected tab flags, the tree-view fill flag and the list of ticked
        /// records.
        /// </summary>
        private ViewDTO m_objViewDTO;
        /// <summary>
        /// Used only to look up the tree views that are swapped when the back button is clicked.
        /// </summary>
        private Navigator m_objNavigator;
        private Manager m_objManager;
        SysTabView m_objSysTabView;
        
        #region Constructor

        /// <summary>
        /// Assigned All Required Arguments
        /// Registers Event from Manager class
        /// </summary>
        /// <param name="p_objViewDTO"></param>
        /// <param name="p_objNavigator"></param>
        public SysTabViewPresenter(ViewDTO p_objViewDTO, Navigator p_objNavigator, SysTabView p_objSysTabView)
        {
            m_objViewDTO = p_objViewDTO;
            m_objNavigator = p_objNavigator;
            // The Manager is a process-wide singleton, so the handlers below receive events raised
            // from any caller of that instance.
            m_objManager = Manager.Instance;
            m_objSysTabView = p_objSysTabView; 

            // The view must be assigned before this, since the handlers dereference
            // m_objSysTabView directly.
            RegisterManagerEvents();
        }

        #endregion

        #region Helping Function

        /// <summary>
        /// Registers all Events from Manager class
        /// </summary>
        private void RegisterManagerEvents()
        {
            try
            {
                m_objManager.OnUpdateTabulerView += new Manager.UpdateTabulerView(m_objManager_OnUpdateTabulerView);
                m_objManager.OnUpdateTabulerViewWithDataSet += new Manager.UpdateTabulerViewWithDataSet(m_objManager_OnUpdateTabulerViewWithDataSet);

                m_objManager.OnShowTabulerTab += new Manager.ShowTabulerTab(m_objManager_OnShowTabulerTab);
                m_objManager.OnUpdateSearchView += new Manager.UpdateSearchView(m_objManager_OnUpdateSearchView);
                m_objManager.OnClearSearchPreview += new Manager.ClearSearchPreview(m_objManager_ClearSearchPreview);
                m_objManager.OnClearTabulerView += new Manager.ClearTabulerView(m_objManager_OnClearTabulerView);
                m_objManager.OnSelectTabControl += new Manager.SelectTabControl(m_objManager_OnSelectTabControl);
                m_objManager.OnAssignDataTableToDS += new Manager.AssignDataTableToDS(m_objManager_OnAssignDataTableToDS);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabViewPresenter", "RegisterManagerEvents", ex);
            }
        }

        /// <summary>
        /// Clears view grid
        /// </summary>
        void m_objManager_OnClearTabulerView()
        {
            string strFunctionName = "m_objManager_OnClearTabulerView";

            try
            {
                // Data, then columns, then rows are cleared so that the next load starts with an
                // empty schema.
                m_objSysTabView.sysDotNetBarDataGridView1.m_dtCacheSource.Clear();
                m_objSysTabView.sysDotNetBarDataGridView1.m_dtCacheSource.Columns.Clear();
                m_objSysTabView.sysDotNetBarDataGridView1.m_dtCacheSource.Rows.Clear();

                m_objSysTabView.sysDotNetBarDataGridView1.Refresh();
                m_objSysTabView.sysDotNetBarDataGridView1.Update();
                // The grid stays hidden until OnShowTabulerTab(true) or OnUpdateTabulerView makes
                // it visible again.
                m_objSysTabView.sysDotNetBarDataGridView1.Visible = false;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabViewPresenter", strFunctionName, ex);
            }
        }

        /// <summary>
        /// used for deleted record
        /// </summary>
        /// <param name="p_objDataSet"></param>
        void m_objManager_OnAssignDataTableToDS(DataTable p_objDataSet)
        {
            try
            {
                    // This table is bound as a virtual source directly, without the merge done by
                    // getRecordDataset.
                    m_objSysTabView.sysDotNetBarDataGridView1.SetVirtualDataSource(p_objDataSet);
                    m_objSysTabView.addTextBoxHeader();
                    // The RecordInfo column is hidden by name without a Contains check, unlike the
                    // other loaders.
                    m_objSysTabView.sysDotNetBarDataGridView1.Columns["RecordInfo"].Visible = false;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabViewPresenter", "m_objManager_OnAssignDataTableToDS", ex);

            }
        }

        void m_objManager_OnUpdateTabulerViewWithDataSet(DataTable p_objDataSet)
        {
          setDataSet(p_objDataSet);
        }

        void m_objManager_OnSelectTabControl(Enumerators.TabNames p_TabNames)
        {
            try
            {
                switch (p_TabNames)
                {
                    case Enumerators.TabNames.DeletedTab:
                        // The requested tab is matched against the selected tab's Tag by enum
                        // name; e.g. a HexTab request while Tag is "DeletedTab" selects
                        // HexViewTabItem. A request for the tab already selected raises its click
                        // instead, so its click handling runs again.
                        if (!m_objSysTabView.tabControl.SelectedTab.Tag.ToString().Equals(TabNames.DeletedTab.ToString()))
                        {
                            m_objSysTabView.tabControl.SelectedTab = m_objSysTabView.DeletedTabItem;
                        }
                        else
                            m_objSysTabView.DeletedTabItem.RaiseClick();
                        break;
                    case Enumerators.TabNames.HexTab:
                        if (!m_objSysTabView.tabControl.SelectedTab.Tag.ToString().Equals(TabNames.HexTab.ToString()))
                        {
                            m_objSysTabView.tabControl.SelectedTab = m_objSysTabView.HexViewTabItem;
                        }
                        else
                            m_objSysTabView.HexViewTabItem.RaiseClick();
                        break;
                    case Enumerators.TabNames.TabularTab:

                        if (!m_objSysTabView.tabControl.SelectedTab.Tag.ToString().Equals(TabNames.TabularTab.ToString()))
                        {
                            // Goes through setTabulerView rather than a plain assignment, because
                            // the tabular tab may have been hidden and this call may come from
                            // another thread.
                            setTabulerView();
                        }
                        else
                            m_objSysTabView.TabularTabItem.RaiseClick();
                        break;
                    case Enumerators.TabNames.SearchResultTab:
                        if (!m_objSysTabView.tabControl.SelectedTab.Tag.ToString().Equals(TabNames.SearchResultTab.ToString()))
                        {
                            m_objSysTabView.tabControl.SelectedTab = m_objSysTabView.SearchTabItem;
                        }
                        else
                            m_objSysTabView.SearchTabItem.RaiseClick();
                        break; 

                }

                
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabViewPresenter", "m_objManager_OnSelectTabControl", ex);
            }
        }

        private void setTabulerView()
        {
            
            // Re-enters itself through Invoke so that the visibility and selection changes always
            // run on the control's UI thread.
            if (m_objSysTabView.tabControl.InvokeRequired)
            {
                m_objSysTabView.tabControl.Invoke((MethodInvoker)delegate
                {
                    setTabulerView();
                });
            }
            else
            {
                m_objSysTabView.TabularTabItem.Visible = true;
                m_objSysTabView.tabControl.SelectedTab = m_objSysTabView.TabularTabItem;

            }
        }

       /// <summary>
        /// Clears view grid
       /// </summary>
        void m_objManager_ClearSearchPreview()
        {
            try
            {
                // Unbinding the source empties the search grid without touching the record data.
                m_objSysTabView.dataGridViewForSearch.DataSource = null;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabViewPresenter", "m_objManager_ClearSearchPreview", ex);
            }
        }

        /// <summary>
        /// Updates View grid
        /// </summary>
        /// <param name="p_objDataSet"></param>
        void m_objManager_OnUpdateSearchView(object p_objDataSet)
        {
            // The cast and the merge happen before the try block, so a non-DataSet argument is not
            // caught by this handler.
            DataSet p_objTempDataSet = (DataSet)p_objDataSet;
            DataTable dt = getRecordDataset(p_objTempDataSet);

            try
            {
                m_objSysTabView.dataGridViewForSearch.Visible = true;
                // Ticks made against the previous result set no longer match the new rows, so both
                // the list and the select-all box are reset.
                m_objViewDTO.m_objRecordList.m_objRecordList.Clear();
                m_objSysTabView.chBoxSearch.Checked = false;

                m_objSysTabView.dataGridViewForSearch.DataSource = dt;

                m_objSysTabView.dataGridViewForSearch.AutoSize = true;
                // With many columns, Fill would squeeze each column too narrow; e.g. 13 columns
                // size to their headers, while 5 columns share the full width.
                if (m_objSysTabView.dataGridViewForSearch.ColumnCount > 12)
                {
                    m_objSysTabView.dataGridViewForSearch.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
                }
                else
                    m_objSysTabView.dataGridViewForSearch.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                
                // The RecordInfo column, which getRecordDataset adds, is found by name. It is
                // hidden only when at least one other column exists.
                if(m_objSysTabView.dataGridViewForSearch.ColumnCount>1 && m_objSysTabView.dataGridViewForSearch.Columns.Contains("RecordInfo"))
                m_objSysTabView.dataGridViewForSearch.Columns["RecordInfo"].Visible = false;

                m_objSysTabView.dataGridViewForSearch.Update();
                m_objSysTabView.dataGridViewForSearch.Refresh();
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabViewPresenter", "m_objManager_OnUpdateSearchView", ex);
            }
        }

        /// <summary>
        /// Shows and clears view grid
        /// </summary>
        /// <param name="IsShowTabuler"> shows view grid</param>
        void m_objManager_OnShowTabulerTab(bool IsShowTabuler )
        {
            if (!IsShowTabuler)
            {
                // Hiding the tabular tab moves the selection to the hex tab and records that in
                // the DTO, so the stored state matches what is on screen.
                m_objSysTabView.TabularTabItem.Visible = false;
                m_objSysTabView.tabControl.SelectedTab = m_objSysTabView.HexViewTabItem;
                m_objViewDTO.m_objSysTabViewDTO.IsHexTabSelected = true;
                m_objViewDTO.m_objSysTabViewDTO.SelectedTabName = TabNames.HexTab;
            }
            else
            {
                m_objSysTabView.TabularTabItem.Visible = IsShowTabuler;
                m_objSysTabView.sysDotNetBarDataGridView1.Visible = IsShowTabuler;
            }
        }
        /// <summary>
        /// Updates View grid
        /// </summary>
        /// <param name="p_objDataSet">DataSet</param>
        void m_objManager_OnUpdateTabulerView(object p_objDataSet)
        {
            DataSet p_objTempDataSet = (DataSet)p_objDataSet;
            // The merged table is built here, but setDataSet refreshes the grid through
            // UpdateSysGridView rather than binding this table.
            DataTable dt = getRecordDataset(p_objTempDataSet);

            m_objSysTabView.sysDotNetBarDataGridView1.Visible = true;
            try
            {
                setDataSet(dt);

                // These run after setDataSet, so both export buttons end up enabled whatever
                // setDataSet chose from the tree-view flag.
                m_objSysTabView.btnExportTabulerCSV.Enabled = true;
                m_objSysTabView.btnExportTabulerPDF.Enabled = true;
                m_objViewDTO.m_objRecordList.m_objRecordList.Clear();
                m_objSysTabView.chBoxTabuler.Checked = false;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabViewPresenter", "m_objManager_OnUpdateTabulerView", ex);
            }
        }
       
        private void setDataSet(DataTable f_objDataTable)
        {
            try
            {
                if (m_objSysTabView.sysDotNetBarDataGridView1.InvokeRequired)
                {
                    // Marshals the call to the grid's UI thread with the same argument,
                    // re-entering this method where InvokeRequired is false.
                    var d = new OnTabulerGridUpdate(setDataSet);
                    m_objSysTabView.sysDotNetBarDataGridView1.Invoke(d, new object[] { f_objDataTable });
                }
                else
                {
                    // Exporting is offered only once the tree view has been filled.
                    if (m_objViewDTO.m_objSysTreeViewDTO.IsTreeViewFilled)
                    {
                        m_objSysTabView.btnExportTabulerCSV.Enabled = true;
                        m_objSysTabView.btnExportTabulerPDF.Enabled = true;
                    }
                    else
                    {
                        m_objSysTabView.btnExportTabulerCSV.Enabled = false;
                        m_objSysTabView.btnExportTabulerPDF.Enabled = false;
                    }
                    m_objSysTabView.sysDotNetBarDataGridView1.UpdateSysGridView();
                    m_objSysTabView.sysDotNetBarDataGridView1.AutoSize = false;
                    if (m_objSysTabView.sysDotNetBarDataGridView1.Columns.Contains("RecordInfo"))
                        m_objSysTabView.sysDotNetBarDataGridView1.Columns["RecordInfo"].Visible = false;
                }
            }
            catch (Exception ex)
            {
               
                LogClass.Instance.LogError("SysTabViewPresenter", "setDataSet", ex);
            }
        }

        #endregion

        /// <summary>
        /// called when record found
        /// </summary>
        /// <param name="p_databaseTable"></param>
        /// <param name="p_strFilePath"></param>
        /// <param name="p_FirstTablePageNo"></param>
        internal DataTable GetRecordsFromPage(SQLiteReader.DatabaseTable p_databaseTable, string p_strFilePath, int p_FirstTablePageNo)
        {
            DataTable dt = null;
            try
            {
                // The context is set to Hex before the lookup, so the Manager treats these records
                // as coming from the hex view.
                m_objManager.m_RecordContext = RecordContext.Hex;
                dt = m_objManager.GetRecordsFromPage(p_databaseTable, p_strFilePath, p_FirstTablePageNo);
               
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabViewPresenter", "GetRecordsFromPage", ex);
            }
            // Returns null when the Manager call throws; the error is logged instead of being
            // propagated.
            return dt;
        }

        /// <summary>
        /// called from addtional fumctionalty button
        /// on back clicked swichs to treeview
        /// </summary> 
        internal void SwichOnBackClicked()
        {
             // Reverses the switch to search mode: the search tree is hidden, the normal tree is
             // shown again, and the search tab and its flag are turned off.
             var v = (SysSearchTreeView)m_objNavigator.GetViewObject(ViewNames.SysSearchTreeView);
            v.Hide();
            var v1 = (SysTreeView)m_objNavigator.GetViewObject(ViewNames.SysTreeView);
            v1.Show();
            m_objSysTabView.setTabVisibility(true);
            m_objSysTabView.SearchTabItem.Visible = false;
            m_objViewDTO.m_objSysTabViewDTO.IsSearchTabSelected = false;
            // The search tab's ticked records are not carried to the tabs shown again.
            m_objViewDTO.m_objRecordList.m_objRecordList.Clear();
        }

        /// <summary>
        /// Returns Record DataSet so that can view in data grid by binding
        /// </summary>
        /// <param name="p_objDataSet"></param>
        /// <returns></returns>
        private DataTable getRecordDataset(DataSet p_objDataSet)
        {
            // Rows from every input table are merged into one table, and that merged table is
            // returned. The merged table is added to the data set only once.
            DataSet dsData = new DataSet();
            DataTable dtRecordList = new DataTable();
            FileItems.Record objSQLiteRecord = null;
            try
            {

                // Every row of every input table must hold a serialized record as a byte array in
                // "RecordItem_Object".
                foreach (DataTable dt in p_objDataSet.Tables)
                {
                   
                    foreach (DataRow dr in dt.Rows)
                    {

                        DataRow drNewRow = dtRecordList.NewRow();
                        // The bytes are deserialized back into a FileItems.Record through the
                        // Manager.
                        objSQLiteRecord = (FileItems.Record)m_objManager.GetObjectFromByte((byte[])dr["RecordItem_Object"]);
                        RecordLengInfo m_objRecordLengInfo = new RecordLengInfo();
                        m_objRecordLengInfo.RecordStartOffset = objSQLiteRecord.m_iRecordStartOffset;
                        m_objRecordLengInfo.RecordEndOffset = objSQLiteRecord.m_iRecordEndOffset;
                        m_objRecordLengInfo.m_objSQLiteRecord = objSQLiteRecord;

                        // Columns are added as they are first met and are always typed string. A
                        // record without a given column leaves that cell DBNull. For example,
                        // records {id,name} then {id,age} give the column order id, name,
                        // RecordInfo, age.
                        foreach (FileItems.Column objColumn in objSQLiteRecord.m_ColumnList)
                        {

                            if (!dtRecordList.Columns.Contains(objColumn.m_strColumnName))
                                dtRecordList.Columns.Add(objColumn.m_strColumnName, typeof(string));
                            drNewRow[objColumn.m_strColumnName] = objColumn.m_strColumnValue;

                        }
                        // RecordInfo carries the record's start and end offsets and the record
                        // object itself, which the grids keep hidden.
                        if (!dtRecordList.Columns.Contains("RecordInfo"))
                            dtRecordList.Columns.Add(new System.Data.DataColumn("RecordInfo", typeof(RecordLengInfo)));

                        drNewRow["RecordInfo"] = m_objRecordLengInfo;
                        dtRecordList.Rows.Add(drNewRow);
                    }
                   
                    if (dtRecordList.DataSet == null)
                        dsData.Tables.Add(dtRecordList);
                }

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabViewPresenter", "getRecordDataset", ex);
            }
            // On an exception, the rows merged before the failing row are still returned.
            return dtRecordList;

        }

        /// <summary>
        /// Signature used by setDataSet to pass its DataTable through Control.Invoke.
        /// </summary>
        public delegate void OnTabulerGridUpdate(DataTable p_dataset);
    }
}
