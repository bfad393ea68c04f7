/*
 * This partial class opens saved queries as styled editor tabs, exports the filtered result grid
 * to CSV or PDF, and pages query results forward and backward. Each long operation follows one
 * sequence on the UI thread: create a BackgroundWorker, create a SysWaitProgressView and store it
 * in m_objSysWaitProgressView, start the worker, then show that view modally. The matching
 * RunWorkerCompleted handler sets IsStopWorking and closes the view, which ends the modal wait.
 * Inputs such as query text, tab name, destination folder and database path come from
 * m_objViewDTO, and m_objManager does the querying and file writing. Exceptions are logged through
 * LogClass and not rethrown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;

using System.Windows.Forms;

using SQLiteForensicExplorer.Common;
using Enumerators = SQLiteForensicExplorer.Common.Enumerators;
using SQLiteForensicExplorer.Presenter;

using FileItems;
using DevComponents.DotNetBar.SuperGrid;
using SysDataGridSQLite;
using SQLiteForensicExplorer.View;
using DevComponents.DotNetBar;


namespace SQLiteForensicExplorer
{
    public partial class SysTabView : UserControl
    {
        /// <summary>
        /// Opens one editor tab per selected row: cell 0 supplies the tab title and cell 1 the
        /// query text, each read with "as string", so a non-string value becomes null. Each tab
        /// gets a flat single-colour scheme for every state and hosts an editable QueryEditorCntrl
        /// filled with the text. The tab is selected as soon as it is built, so after the loop the
        /// tab from the last row is the one shown. An exception ends the loop, but tabs created
        /// before it stay open.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void objSysOpenQuery_OnSelectedRows(DataGridViewSelectedRowCollection p_objSelectedRowsCol)
        {
            
            DataGridViewRow objSelectedRow = null;
            DevComponents.DotNetBar.SuperTabItem objSuperTabItem = null;
            Color[] colors = null;
            DataGridViewCell objDgvCell = null;
            string strQueryName = string.Empty;
            string strQueryText = string.Empty;
            try
            {
                for (int iCounter = 0; iCounter < p_objSelectedRowsCol.Count; iCounter++)
                {
                    objSelectedRow = p_objSelectedRowsCol[iCounter];
                    objDgvCell = objSelectedRow.Cells[0];
                    strQueryName = objDgvCell.Value as string;
                    objDgvCell = objSelectedRow.Cells[1];
                    strQueryText = objDgvCell.Value as string;
                    objSuperTabItem = this.QueryTabControl.CreateTab(strQueryName);
                    //{'238','238','238'}
                    colors = objSuperTabItem.TabColor.Default.Disabled.Background.Colors;
                    // A one-element array gives this state a single background colour, which is
                    // written into index 0 below.
                    colors = new Color[1];
                    objSuperTabItem.TabColor.Default.Disabled.Background.Colors = colors;
                    // The string is read as comma-separated red, green and blue values, so this
                    // gives a light grey fill and inner border, with a darker grey outer border.
                    objSuperTabItem.TabColor.Default.Disabled.Background.Colors[0] = ColorTranslator.FromHtml("238,238,238");
                    objSuperTabItem.TabColor.Default.Disabled.InnerBorder = ColorTranslator.FromHtml("238,238,238");
                    objSuperTabItem.TabColor.Default.Disabled.OuterBorder = ColorTranslator.FromHtml("183, 183, 183");
                    //{'201','201','201'}
                    colors = objSuperTabItem.TabColor.Default.MouseOver.Background.Colors;
                    colors = new Color[1];
                    objSuperTabItem.TabColor.Default.MouseOver.Background.Colors = colors;
                    objSuperTabItem.TabColor.Default.MouseOver.Background.Colors[0] = ColorTranslator.FromHtml("201,201,201");
                    objSuperTabItem.TabColor.Default.MouseOver.InnerBorder = ColorTranslator.FromHtml("201,201,201");
                    objSuperTabItem.TabColor.Default.MouseOver.OuterBorder = ColorTranslator.FromHtml("183, 183, 183");
                    //{'238','238','238'}
                    colors = objSuperTabItem.TabColor.Default.Normal.Background.Colors;
                    colors = new Color[1];
                    objSuperTabItem.TabColor.Default.Normal.Background.Colors = colors;
                    objSuperTabItem.TabColor.Default.Normal.Background.Colors[0] = ColorTranslator.FromHtml("238,238,238");
                    objSuperTabItem.TabColor.Default.Normal.InnerBorder = ColorTranslator.FromHtml("238,238,238");
                    objSuperTabItem.TabColor.Default.Normal.OuterBorder = ColorTranslator.FromHtml("183, 183, 183");
                    //{'1','168','236'}
                    colors = objSuperTabItem.TabColor.Default.Selected.Background.Colors;
                    colors = new Color[1];
                    objSuperTabItem.TabColor.Default.Selected.Background.Colors = colors;
                    // In the selected states the fill and both borders share one blue, and the
                    // selected text is white so it stays readable on that blue.
                    objSuperTabItem.TabColor.Default.Selected.Background.Colors[0] = ColorTranslator.FromHtml("1,168,236");
                    objSuperTabItem.TabColor.Default.Selected.InnerBorder = ColorTranslator.FromHtml("1,168,236");
                    objSuperTabItem.TabColor.Default.Selected.OuterBorder = ColorTranslator.FromHtml("1,168,236");
                    objSuperTabItem.TabColor.Default.Selected.Text = Color.White;
                    //{'1','168','236'}
                    colors = objSuperTabItem.TabColor.Default.SelectedMouseOver.Background.Colors;
                    colors = new Color[1];
                    objSuperTabItem.TabColor.Default.SelectedMouseOver.Background.Colors = colors;
                    objSuperTabItem.TabColor.Default.SelectedMouseOver.Background.Colors[0] = ColorTranslator.FromHtml("1,168,236");
                    objSuperTabItem.TabColor.Default.SelectedMouseOver.InnerBorder = ColorTranslator.FromHtml("1,168,236");
                    objSuperTabItem.TabColor.Default.SelectedMouseOver.OuterBorder = ColorTranslator.FromHtml("1,168,236");

                    // The editor shares this view's manager and navigator. Clearing ReadOnly lets
                    // the loaded query be edited, and DockStyle.Fill makes it cover the tab's
                    // attached panel.
                    QueryEditorCntrl objQueryEditorCntrl = new QueryEditorCntrl(m_objManager, m_objNavigator);
                    objQueryEditorCntrl.BackColor = Color.White;
                    objQueryEditorCntrl.pnlExecuteQuery.BackColor = Color.White;
                    objQueryEditorCntrl.txtbxQuery.BackColor = Color.White;
                    objQueryEditorCntrl.txtbxQuery.ReadOnly = false;
                    objQueryEditorCntrl.txtbxQuery.Text = strQueryText;
                    objQueryEditorCntrl.Dock = DockStyle.Fill;
                    objSuperTabItem.AttachedControl.Controls.Add(objQueryEditorCntrl);
                    
                    // Selecting the tab after the editor is added means it opens with its content
                    // already in place.
                    this.QueryTabControl.SelectedTab = objSuperTabItem;
                }
            }
            catch (Exception objException)
            {
                LogClass.Instance.LogError("SysTabView", "OpenQueryMenuItems_Click", objException);
            }
        }

        /// <summary>
        /// Turns a DataRow into a Record with one Column per item, in column order, holding the
        /// table column name and the value as a string. Convert.ToString turns null and DBNull into
        /// an empty string and formats numbers with the current culture. For example, a row id=7,
        /// name="a" becomes ("id","7") and ("name","a"). If an exception occurs, the record is
        /// returned as far as it was filled, or null if the exception came before it was created.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Record CreateRecordObjectFromDgvRow(DataRow p_objDataRow)
        {
            Record objRecord = null;
            try
            { 
                 objRecord = new Record();
                 objRecord.m_ColumnList = new Column[p_objDataRow.ItemArray.Length];

                 for (int iCounter = 0; iCounter < p_objDataRow.ItemArray.Length; iCounter++)
                 {
                     objRecord.m_ColumnList[iCounter] = new Column();
                     objRecord.m_ColumnList[iCounter].m_strColumnName =p_objDataRow.Table.Columns[iCounter].ColumnName;
                     objRecord.m_ColumnList[iCounter].m_strColumnValue =Convert.ToString(p_objDataRow.ItemArray[iCounter]);
                 }
            }
            catch (Exception objException)
            { 
                LogClass.Instance.LogError("SysTabView", "CreateRecordFrmDataBaseInfo", objException);
            }
            return objRecord;
        }

        /// <summary>
        /// Exports the filtered grid to CSV. The worker and wait view are prepared first, then the
        /// export dialog is shown with the shared m_objViewDTO, and the background export reads its
        /// destination folder from that object. If the dialog is not confirmed with OK, the worker
        /// is never started and the wait view is never shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnCSV_Click(object sender, EventArgs e)
        {
            try
            {
                BackgroundWorker objBgExportQueryResult= new BackgroundWorker();
                objBgExportQueryResult.DoWork += new DoWorkEventHandler(objBgExportQueryResult_DoWork);
                objBgExportQueryResult.RunWorkerCompleted += new RunWorkerCompletedEventHandler(objBgExportQueryResult_RunWorkerCompleted);
                m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
                m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                ContextExport objContextExport= new ContextExport(m_objViewDTO);
                if (objContextExport.ShowDialog() == DialogResult.OK)
                {
                    // The worker must be started before ShowDialog because ShowDialog blocks this
                    // handler. The completion handler then closes the view while the modal loop is
                    // running, and control returns here.
                    objBgExportQueryResult.RunWorkerAsync(Enumerators.ExportType.CSV);
                    m_objSysWaitProgressView.ShowDialog();
                }

            }
            catch (Exception objException)
            {
                LogClass.Instance.LogError("SysTabView", "btnCSV_Click", objException);
            }
        }

        /// <summary>
        /// Shared completion handler for CSV and PDF export. IsStopWorking is set before Close,
        /// which ends the modal ShowDialog in the click handler. The null check skips the view when
        /// the field was never assigned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void objBgExportQueryResult_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                
                if (this.m_objSysWaitProgressView != null)
                {
                    this.m_objSysWaitProgressView.IsStopWorking = true;
                    this.m_objSysWaitProgressView.Close();
                }
            }
            catch (Exception objException)
            {
                LogClass.Instance.LogError("SysTabView", "objBgExportQueryResult_RunWorkerCompleteds", objException);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It builds the output path, opens the manager's writer for the
        /// requested type, saves each row of the filtered grid source as a Record, commits the
        /// writer and then shows a success message. Any exception is logged, and the success
        /// message is shown only when every step completed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void objBgExportQueryResult_DoWork(object sender, DoWorkEventArgs e)
        {
            string strConfirmationMsg = string.Empty;
            DataRow objDataRow = null;
            Record objRecord = null;

            try
            {
                Enumerators.ExportType enumExportType = (Enumerators.ExportType)e.Argument;
                string strTableName = m_objManager.RemoveInvalidCharsFromFileName(m_objViewDTO.m_objAddQueryViewDTO.m_strQueryTabName);
                // The file name is the cleaned query tab name plus the lower-cased enum name as
                // extension. For example, tab "Q1" with destination C:\Exports and CSV gives
                // C:\Exports\Q1.csv. The path is then passed to getNewFileSequence, and its return
                // value is the path that is actually written.
                string strCreateDtlFile = m_objViewDTO.m_objExportViewDTO.m_strDestPath + "\\" + strTableName + "." + enumExportType.ToString().ToLower();
                strCreateDtlFile = m_objManager.getNewFileSequence(strCreateDtlFile);
                m_objManager.InitializeWriterObject(strCreateDtlFile, enumExportType);

                // Rows come from m_dtFilteredSource, so the export matches the grid's current
                // filter rather than the full result. An empty table still opens and commits the
                // writer, with no records saved.
                for (int iCounter = 0; iCounter < this.sysDataGridSQLite1.m_dtFilteredSource.Rows.Count; iCounter++)
                {
                    objDataRow = this.sysDataGridSQLite1.m_dtFilteredSource.Rows[iCounter];
                    objRecord = CreateRecordObjectFromDgvRow(objDataRow);
                    // Each row is converted and saved one at a time with the same export type that
                    // opened the writer.
                    m_objManager.SaveItem(objRecord, enumExportType);
                }

                // The writer is finalised only here, after the last row has been saved.
                m_objManager.CommitWriterObject();
                strConfirmationMsg = MessageClass.f_ClassResourceManager.GetString("EXPORT_SUCCESSFULLY", ResourceMapper.APP_LANGUAGE);
                ShowMessage(strConfirmationMsg);
            }
            catch (Exception objException)
            {
                LogClass.Instance.LogError("SysTabView", "objBgExportQueryResult_DoWork", objException);
            }
        }

        /// <summary>
        /// Same flow as the CSV button, but the worker is started with the PDF export type. Setup
        /// and dialog errors are caught by the inner handler, and the outer one covers anything
        /// that escapes it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnPDF_Click(object sender, EventArgs e)
        {
            Enumerators.ExportType enumExportType;
            DataRow objDataRow = null;
            Record objRecord = null;
            string strConfirmationMsg = string.Empty;
            try
            {
                try
                {
                    BackgroundWorker objBgExportQueryResult = new BackgroundWorker();
                    objBgExportQueryResult.DoWork += new DoWorkEventHandler(objBgExportQueryResult_DoWork);
                    objBgExportQueryResult.RunWorkerCompleted += new RunWorkerCompletedEventHandler(objBgExportQueryResult_RunWorkerCompleted);
                    m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
                    m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                    m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                    m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                    ContextExport objContextExport = new ContextExport(m_objViewDTO);
                    if (objContextExport.ShowDialog() == DialogResult.OK)
                    {
                        objBgExportQueryResult.RunWorkerAsync(Enumerators.ExportType.PDF);
                        m_objSysWaitProgressView.ShowDialog();
                    }

                }
                catch (Exception objException)
                {
                    // Any exception during setup is logged, and the click ends without starting an
                    // export.
                    LogClass.Instance.LogError("SysTabView", "btnCSV_Click", objException);
                }
            }
            catch (Exception objException)
            {
                LogClass.Instance.LogError("SysTabView", "btnCSV_Click", objException);
            }
        }

        /// <summary>
        /// Runs when the query editor tab is clicked. If dk is set, it is invoked with
        /// QUERY_TAB_CHANGE. The SQL editor is then recorded as the selected tab in the shared view
        /// state before ExecuteSelectedQuery runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void QueryEditorTabItem_Click(object sender, EventArgs e)
        {

            try
            {
                if (this.dk != null)
                {
                    this.dk(EventCommands.QUERY_TAB_CHANGE);
                }
                
                m_objViewDTO.m_objSysTabViewDTO.SelectedTabName = Enumerators.TabNames.SQLEditorTab;
                ExecuteSelectedQuery();

            }
            catch (Exception objException)
            {
                // An exception from the notification or the query run is logged, so the click has
                // no further effect.
                LogClass.Instance.LogError("SysTabView", "QueryEditorTabItem_Click", objException);
            }
         
        }

        /// <summary>
        /// Fetches the next page of the current query in the background behind the modal wait view.
        /// The grid is cleared first, so the old page is gone while the fetch runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnNextPageRecord_Click(object sender, EventArgs e)
        {
           DataTable objDataTable = null;
           try
           {
               BackgroundWorker objBgNextQueryExecution = new BackgroundWorker();
               objBgNextQueryExecution.DoWork += new DoWorkEventHandler(objBgNextQueryExecution_DoWork);
               objBgNextQueryExecution.RunWorkerCompleted += new RunWorkerCompletedEventHandler(objBgNextQueryExecution_RunWorkerCompleted);
               // Columns are cleared as well as rows, so the next page can bring its own column
               // set.
               this.sysDataGridSQLite1.ClearSysGridView();
               this.sysDataGridSQLite1.PrimaryGrid.Columns.Clear();

               // The query text and the database path of the current tree node are captured here
               // on the UI thread and passed as the worker argument, so the worker does not read
               // the shared view state.
               string strQueryText = m_objViewDTO.m_objAddQueryViewDTO.m_strQueryText.Trim();
               ExecuteQueryThreadParams objExecuteQueryThreadParams = new ExecuteQueryThreadParams();
               objExecuteQueryThreadParams.m_strQueryText = strQueryText;
               objExecuteQueryThreadParams.m_strDBFilePath = m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;

               m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
               m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
               m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
               m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
               // The worker is started before the blocking ShowDialog, and the completion handler
               // closes the view.
               objBgNextQueryExecution.RunWorkerAsync(objExecuteQueryThreadParams);
               m_objSysWaitProgressView.ShowDialog();

           }
           catch (Exception objException)
           {
               LogClass.Instance.LogError("SysTabView", "btnNextPageRecord_Click", objException);
           }
        }

        /// <summary>
        /// Closes the wait view and updates the paging buttons from the size of the fetched page. A
        /// non-empty page is loaded and enables Prev. Under 500 rows, for example 120, it is
        /// treated as the last page and disables Next, while a full 500-row page leaves Next as it
        /// was. An empty or null result disables Next and enables Prev, so the user can go back to
        /// data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void objBgNextQueryExecution_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DataTable objDataTable = null;
            try
            {
                // The result is null when DoWork caught and logged an exception, because e.Result
                // was never set. That case is handled as an empty page below.
                objDataTable = (DataTable)e.Result;
                if (this.m_objSysWaitProgressView != null)
                {
                    this.m_objSysWaitProgressView.IsStopWorking = true;
                    this.m_objSysWaitProgressView.Close();
                }
                if (objDataTable != null && objDataTable.Rows.Count > 0)
                {
                    this.loadSysGridView(objDataTable);
                    this.btnPrevPageRecords.Enabled = true;
                    if (objDataTable.Rows.Count < 500)
                    {
                        this.btnNextPageRecord.Enabled = false;
                    }
                }
                else
                {
                    // Nothing came back, so there is nothing further forward, but going back stays
                    // possible.
                    this.btnNextPageRecord.Enabled = false;
                    this.btnPrevPageRecords.Enabled = true;
                }
                
            }
            catch (Exception objException)
            {
                LogClass.Instance.LogError("SysTabView", "objBgNextQueryExecution_RunWorkerCompleted", objException);
            }
        }

        /// <summary>
        /// Runs on the worker thread and passes the fetched table to the completion handler through
        /// e.Result. No page number is passed, so which page comes back is decided by m_objManager,
        /// not by this view.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void objBgNextQueryExecution_DoWork(object sender, DoWorkEventArgs e)
        {
            DataTable objDataTable = null;
            ExecuteQueryThreadParams objExecuteQueryThreadParams = null;
            try
            {
                objExecuteQueryThreadParams = (ExecuteQueryThreadParams)e.Argument;
                objDataTable = m_objManager.GetNextPageQueryResult(objExecuteQueryThreadParams.m_strDBFilePath, objExecuteQueryThreadParams.m_strQueryText);
                e.Result = objDataTable;
            }
            catch (Exception objException)
            {
                LogClass.Instance.LogError("SysTabView", "objBgNextQueryExecution_RunWorkerCompleted", objException);
            }
        }

        /// <summary>
        /// Mirror of the next-page button: it clears the grid and columns, captures the query and
        /// database path, and fetches the previous page behind the wait view.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnPrevPageRecords_Click(object sender, EventArgs e)
        {
            DataTable objDataTable = null;
            try
            {
                BackgroundWorker objBgPrevQueryExecution = new BackgroundWorker();
                objBgPrevQueryExecution.DoWork += new DoWorkEventHandler(objBgPrevQueryExecution_DoWork);
                objBgPrevQueryExecution.RunWorkerCompleted += new RunWorkerCompletedEventHandler(objBgPrevQueryExecution_RunWorkerCompleted);
                this.sysDataGridSQLite1.ClearSysGridView();
                this.sysDataGridSQLite1.PrimaryGrid.Columns.Clear();

                // The trimmed query text and the current node's file path travel to the worker as
                // ExecuteQueryThreadParams.
                string strQueryText = m_objViewDTO.m_objAddQueryViewDTO.m_strQueryText.Trim();
                ExecuteQueryThreadParams objExecuteQueryThreadParams = new ExecuteQueryThreadParams();
                objExecuteQueryThreadParams.m_strQueryText = strQueryText;
                objExecuteQueryThreadParams.m_strDBFilePath = m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;

                m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
                m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                objBgPrevQueryExecution.RunWorkerAsync(objExecuteQueryThreadParams);
                m_objSysWaitProgressView.ShowDialog();
            }
            catch (Exception objException)
            {
                LogClass.Instance.LogError("SysTabView", "btnPrevPageRecords_Click", objException);
            }
        }

        /// <summary>
        /// Closes the wait view, then sets the paging buttons from the previous page that came
        /// back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void objBgPrevQueryExecution_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DataTable objDataTable = null;
            try
            {
                objDataTable = (DataTable)e.Result;
                if (this.m_objSysWaitProgressView != null)
                {
                    this.m_objSysWaitProgressView.IsStopWorking = true;
                    this.m_objSysWaitProgressView.Close();
                    // Clearing the field after closing makes later null checks skip this view
                    // until a new one is created.
                    this.m_objSysWaitProgressView = null;
                }
                // A full 500-row page enables Next, as moving back always leaves a page ahead, and
                // leaves Prev as it was. A page under 500 rows disables both. An empty or null
                // result, which is also how a failed fetch arrives, disables Prev and enables Next.
                if (objDataTable != null && objDataTable.Rows.Count > 0)
                {
                    this.loadSysGridView(objDataTable);
                    this.btnNextPageRecord.Enabled = true;
                    if (objDataTable.Rows.Count < 500)
                    {
                        this.btnPrevPageRecords.Enabled = false;
                        this.btnNextPageRecord.Enabled = false;
                    }
                }
                else
                {
                    this.btnPrevPageRecords.Enabled = false;
                    this.btnNextPageRecord.Enabled = true;
                }

            }
            catch (Exception objException)
            {
                LogClass.Instance.LogError("SysTabView", "objBgNextQueryExecution_RunWorkerCompleted", objException);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It asks m_objManager for the previous page of the same query
        /// and database and hands the table to the completion handler through e.Result. On an
        /// exception, the result stays null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void objBgPrevQueryExecution_DoWork(object sender, DoWorkEventArgs e)
        {
            DataTable objDataTable = null;
            ExecuteQueryThreadParams objExecuteQueryThreadParams = null;
            try
            {
                objExecuteQueryThreadParams = (ExecuteQueryThreadParams)e.Argument;
                objDataTable = m_objManager.GetPrevPageQueryResult(objExecuteQueryThreadParams.m_strDBFilePath, objExecuteQueryThreadParams.m_strQueryText);
                e.Result = objDataTable;
            }
            catch (Exception objException)
            {
                LogClass.Instance.LogError("SysTabView", "objBgNextQueryExecution_RunWorkerCompleted", objException);
            }
        }

        #region Cleanup

        /// <summary>
        /// Perform cleanup of any unmanaged resources we are using.
        /// </summary>
        /// <param name="disposing">Is the object being directly disposed, i.e. not by the CRL?</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not when disposing is
            // false.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // The base control is disposed last, after the designer components, on either path.
            base.Dispose(disposing);
        }
        #endregion

    }

}
