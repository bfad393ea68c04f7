/*
 * Handles the SysTabView control's UI events: checkbox clicks on the tabular and search grids,
 * export buttons, record-type selection, row navigation and tab switching. The checkbox handlers
 * keep m_objViewDTO.m_objRecordList.m_objRecordList, the list of selected SQLite records, matched
 * to the ticked rows, and tick or untick the header boxes chBoxTabuler and chBoxSearch. Export
 * buttons show a localized warning through ShowMessage when their source is empty. Otherwise
 * search exports go through a ContextExport dialog and then ExportSearchRecords, which writes
 * through m_objManager in initialize, save, commit order. Tab changes stop any running
 * table-record processing behind a wait dialog before clearing views and raising the new tab's
 * click. Most event handlers log exceptions through LogClass instead of letting them escape.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Common.Enumerators;
using SQLiteForensicExplorer.Presenter;
using SQLiteForensicExplorer.View;
using System.Runtime.CompilerServices;
using SQLiteRecords = FileItems.Record;
using System.Runtime.Serialization.Formatters.Binary;

namespace SQLiteForensicExplorer
{
    public partial class SysTabView : System.Windows.Forms.UserControl
    {

        #region EventHandlers

        /// <summary>
        /// Toggles the checkbox in column 0 of sysDotNetBarDataGridView1 itself, then updates the
        /// record list to match. Unlike sysDotNetBarDataGridView1_CellClick, it does not rely on
        /// the grid having toggled the cell first, so a null or false value counts as unticked and
        /// becomes true. Clicks on header rows (RowIndex -1) or other columns do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void dataGridViewForTabuler_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            SQLiteRecords row = null;
            RecordLengInfo item = null;
            int iColumns = 0;
            try
            {
                if (e.ColumnIndex == 0 && e.RowIndex >= 0)
                {
                    if (sysDotNetBarDataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || !(bool)sysDotNetBarDataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)
                    {
                        sysDotNetBarDataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = true;

                        iColumns = sysDotNetBarDataGridView1.Columns.Count;

                        // The last column of each row holds the RecordLengInfo for that row; its
                        // m_objSQLiteRecord is the object kept in the selection list.
                        item = (RecordLengInfo)sysDotNetBarDataGridView1.Rows[e.RowIndex].Cells[iColumns - 1].Value;

                        row = item.m_objSQLiteRecord;

                        // The Contains check keeps a record from being listed twice when its row
                        // is ticked again, so the count below stays one per ticked record.
                        if (!m_objViewDTO.m_objRecordList.m_objRecordList.Contains(row))
                            m_objViewDTO.m_objRecordList.m_objRecordList.Add(row);

                        // With 3 grid rows, ticking the third one makes the list count 3, equal to
                        // RowCount, so the header box shows everything is ticked.
                        if (m_objViewDTO.m_objRecordList.m_objRecordList.Count == sysDotNetBarDataGridView1.RowCount)
                        {
                            chBoxTabuler.Checked = true;
                        }
                    }
                    else
                    {
                        iColumns = sysDotNetBarDataGridView1.Columns.Count;
                        item = (RecordLengInfo)sysDotNetBarDataGridView1.Rows[e.RowIndex].Cells[iColumns - 1].Value;
                        row = item.m_objSQLiteRecord;
                        sysDotNetBarDataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = false;
                        // Unticking any single row means not all rows are ticked, so the header
                        // box is cleared before the record is taken out of the list.
                        chBoxTabuler.Checked = false;
                        m_objViewDTO.m_objRecordList.m_objRecordList.Remove(row);
                    }
                }
                else
                {
                }
            }
            catch (Exception ee)
            {
                LogClass.Instance.LogError("SysTabView", "dataGridViewForTabuler_CellClick", ee);
            }
        }

        /// <summary>
        /// Always shows the localized EXPORT_WARNING text; it starts no export.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Export_Click(object sender, EventArgs e)
        {
            string strMessage = string.Empty;
            try
            {
                bool flag = false;
                strMessage = MessageClass.f_ClassResourceManager.GetString("EXPORT_WARNING", ResourceMapper.APP_LANGUAGE);
                ShowMessage(strMessage);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "Export_Click", ex);
            }
        }

        /// <summary>
        /// Takes the RecordLengInfo from the "RecordInfo" cell of the row that holds the grid's
        /// current cell. If no cell is current, the index lookup throws and the exception is only
        /// logged; dl is called only when it is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void dataGridViewForSearch_Click(object sender, EventArgs e)
        {
            try
            {


                DevComponents.DotNetBar.Controls.DataGridViewX dgView = (DevComponents.DotNetBar.Controls.DataGridViewX)sender;

                RecordLengInfo item = (RecordLengInfo)dgView.Rows[dgView.CurrentCell.RowIndex].Cells["RecordInfo"].Value;
                if (dl != null)
                    dl(item);

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "dataGridViewForSearch_Click", ex);
            }
        }

        /// <summary>
        /// Keeps the selection list in step with the checkbox in column 0 of
        /// sysDotNetBarDataGridView1. Convert.ToBoolean turns a null cell value into false, so a
        /// never-set cell takes the untick path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void sysDotNetBarDataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            SQLiteRecords row = null;
            RecordLengInfo item = null;
            int iColumns = 0;
            try
            {
                if (e.ColumnIndex == 0 && e.RowIndex >= 0)
                {
                    // The grid's own click handler has toggled the box already; the record list
                    // follows the box.
                    if (Convert.ToBoolean(sysDotNetBarDataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value))
                    {
                        iColumns = sysDotNetBarDataGridView1.Columns.Count;

                        item = (RecordLengInfo)sysDotNetBarDataGridView1.Rows[e.RowIndex].Cells[iColumns - 1].Value;

                        row = item.m_objSQLiteRecord;

                        if (!m_objViewDTO.m_objRecordList.m_objRecordList.Contains(row))
                            m_objViewDTO.m_objRecordList.m_objRecordList.Add(row);

                        if (m_objViewDTO.m_objRecordList.m_objRecordList.Count == sysDotNetBarDataGridView1.RowCount)
                        {
                            chBoxTabuler.Checked = true;
                        }
                    }
                    else
                    {
                        iColumns = sysDotNetBarDataGridView1.Columns.Count;
                        item = (RecordLengInfo)sysDotNetBarDataGridView1.Rows[e.RowIndex].Cells[iColumns - 1].Value;
                        row = item.m_objSQLiteRecord;
                        chBoxTabuler.Checked = false;
                        m_objViewDTO.m_objRecordList.m_objRecordList.Remove(row);
                    }
                }
                else
                { }

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "sysDotNetBarDataGridView1_CellClick", ex);
            }
        }



        /// <summary>
        /// Same add-and-remove rules as the tabular handler, for dataGridViewForSearch. The record
        /// is found by the "RecordInfo" column name instead of the last column, and the header box
        /// here is chBoxSearch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void dataGridViewForSearch_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            SQLiteRecords row = null;
            RecordLengInfo item = null;
            try
            {
                if (e.ColumnIndex == 0 && e.RowIndex >= 0)
                {
                    // The grid's own click has toggled the box already; the record list follows
                    // the box.
                    if (Convert.ToBoolean(dataGridViewForSearch.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue))
                    {
                        item = (RecordLengInfo)dataGridViewForSearch.Rows[e.RowIndex].Cells["RecordInfo"].Value;

                        row = item.m_objSQLiteRecord;

                        if (!m_objViewDTO.m_objRecordList.m_objRecordList.Contains(row))
                            m_objViewDTO.m_objRecordList.m_objRecordList.Add(row);

                        if (m_objViewDTO.m_objRecordList.m_objRecordList.Count == dataGridViewForSearch.RowCount)
                            chBoxSearch.Checked = true;
                    }
                    else
                    {
                        item = (RecordLengInfo)dataGridViewForSearch.Rows[e.RowIndex].Cells["RecordInfo"].Value;
                        row = item.m_objSQLiteRecord;
                        chBoxSearch.Checked = false;
                        m_objViewDTO.m_objRecordList.m_objRecordList.Remove(row);
                    }
                }


            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "dataGridViewForTabuler_CellClick", ex);
            }
        }

        /// <summary> Set by ExportSearchRecords once its file is written. </summary>
        private bool m_bSearchExportSucceeded;

        /// <summary>
        /// Shows the ContextExport dialog over the shared view DTO; nothing is exported unless the
        /// user confirms with OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SearchExport(ExportType p_ExportType)
        {
            string strMessage;
            ContextExport contextView = new ContextExport(m_objViewDTO);
            if (contextView.ShowDialog() == DialogResult.OK)
            {
                // The export type is stored after the dialog closes, so the button's format
                // replaces any type already in the export DTO before ExportSearchRecords reads it.
                m_objViewDTO.m_objExportViewDTO.m_objExportType = p_ExportType;
                ExportSearchRecords();
                // The success message shows once the export returns. ExportSearchRecords logs its
                // own failures and does not rethrow them, so the message shows only when the
                // export completed.
                if (m_bSearchExportSucceeded)
                {
                    strMessage = MessageClass.f_ClassResourceManager.GetString("EXPORT_SUCCESSFULLY", ResourceMapper.APP_LANGUAGE);
                    ShowMessage(strMessage);
                }
            }
        }



        /// <summary>
        /// Shows a modal warning box on the UI thread, also when a worker calls it, and blocks
        /// until the user closes it. Failures are logged and not thrown back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ShowMessage(string message)
        {
            SysWarningBox obj = null;
            try
            {
                // On a worker thread, Invoke re-enters this method on the UI thread, where
                // InvokeRequired is false and the box is shown. The return keeps the worker from
                // showing a second box.
                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)delegate { ShowMessage(message); });
                    return;
                }
                obj = new SysWarningBox(false);
                obj.lblMessage.Text = message;
                obj.ShowDialog();
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "ShowMessage", ex);
            }
            finally
            {
                // On the Invoke path obj is still null here, so only the call that created the box
                // disposes it.
                if (obj != null)
                    obj.Dispose();
            }
        }

        /// <summary>
        /// Writes every record in the selection list to one new file through m_objManager. Records
        /// are written in list order, which is the order they were ticked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExportSearchRecords()
        {
            SQLiteRecords row = null;
            // The flag is reset first so a success from an earlier export cannot make SearchExport
            // report this one as successful.
            m_bSearchExportSucceeded = false;
            try
            {
                ExportType objExportType = m_objViewDTO.m_objExportViewDTO.m_objExportType;

                // Each export gets a new GUID file name in the chosen folder, with the lower-cased
                // enum name as extension. For example, ExportType.CSV gives "<dest>\<guid>.csv",
                // so repeated exports do not overwrite each other.
                string strPath = m_objViewDTO.m_objExportViewDTO.m_strDestPath + "\\" + Guid.NewGuid() + "." + objExportType.ToString().ToLower();
                // The writer must be initialized with the path and type before any SaveItem call,
                // and committed once after the last record.
                m_objManager.InitializeWriterObject(strPath, objExportType);
                for (int iIndex = 0; iIndex < m_objViewDTO.m_objRecordList.m_objRecordList.Count; iIndex++)
                {

                    row = m_objViewDTO.m_objRecordList.m_objRecordList[iIndex];
                    m_objManager.SaveItem(row, objExportType);
                }
                m_objManager.CommitWriterObject();
                // Reached only if the initialize, save and commit calls all returned without
                // throwing; any exception skips it and leaves the flag false.
                m_bSearchExportSucceeded = true;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "ExportActiveRecords", ex);
            }
        }

        /// <summary>
        /// Re-enables both record paging buttons and maps the combo box position to a record
        /// category.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void combBoxRecordTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                btnNextRecords.Enabled = true;
                btnPrevRecords.Enabled = true;
                EnabledNextButton(true);
                // Only indexes 0 to 3 are mapped. Any other index, such as -1 when the selection
                // is cleared, leaves objSelectedMenuItem as it was.
                switch (combBoxRecordTypes.SelectedIndex)
                {
                    case 0:
                        {
                            objSelectedMenuItem = SelectedMenuItem.NORMAL; break;
                        }
                    case 1:
                        {
                            objSelectedMenuItem = SelectedMenuItem.DELETED; break;
                        }
                    case 2:
                        {
                            objSelectedMenuItem = SelectedMenuItem.SECURRED; break;
                        }
                    case 3:
                        {
                            objSelectedMenuItem = SelectedMenuItem.UNALLOCATED; break;
                        }
                }
            }

            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "combBoxRecordTypes_SelectedIndexChanged", ex);
            }
        }



        #endregion

        #region Tabular Export Panel

        /// <summary>
        /// Starts a CSV export of the ticked tabular records, or shows the EXPORT_WARNING text when
        /// none are ticked. This handler has no try block, so an exception from ExportTabuler is
        /// not logged here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void btnExportTableCSV_Click(object sender, EventArgs e)
        {
            string strMessage;
            bool flag = false;
            if (m_objViewDTO.m_objRecordList.m_objRecordList.Count > 0)
                ExportTabuler(ExportType.CSV);
            else
            {
                strMessage = MessageClass.f_ClassResourceManager.GetString("EXPORT_WARNING", ResourceMapper.APP_LANGUAGE);
                ShowMessage(strMessage);
            }

        }

        /// <summary>
        /// Same as the CSV button, with PDF as the output format.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void btnExportTablePDF_Click(object sender, EventArgs e)
        {
            string strMessage;
            bool flag = false;
            if (m_objViewDTO.m_objRecordList.m_objRecordList.Count > 0)
                ExportTabuler(ExportType.PDF);
            else
            {
                strMessage = MessageClass.f_ClassResourceManager.GetString("EXPORT_WARNING", ResourceMapper.APP_LANGUAGE);
                ShowMessage(strMessage);
            }
        }

        #endregion

        #region Deleted Panel

        /// <summary>
        /// Asks the tree view from the navigator to collect its checked nodes, starting at
        /// nodeDataBase, into a new queue. Export proceeds only when the tree view DTO's record
        /// dictionary holds at least one entry; otherwise the warning is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void btnExportDeletePDF_Click(object sender, EventArgs e)
        {
            SysTreeListView treeView = null;
            Queue StackObject = null;
            try
            {
                string strMessage;
                bool flag = false;
                StackObject = new Queue();
                treeView = (SysTreeListView)m_objNavigator.GetViewObject(ViewNames.SysTreeListView);
                treeView.getCheckedNode(treeView.nodeDataBase, ref StackObject);
                if (m_objViewDTO.m_objSysTreeListViewDTO.m_objDicRecords.Count > 0)
                    ExportDelete(ExportType.PDF);
                else
                {
                    strMessage = MessageClass.f_ClassResourceManager.GetString("EXPORT_WARNING", ResourceMapper.APP_LANGUAGE);
                    ShowMessage(strMessage);
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "btnExportDeletePDF_Click", ex);
            }
        }

        /// <summary>
        /// Same steps as the deleted-panel PDF button, with CSV as the output format.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void btnExportDeleteCSV_Click(object sender, EventArgs e)
        {
            SysTreeListView treeView = null;
            Queue StackObject = null;
            try
            {
                string strMessage;
                bool flag = false;
                StackObject = new Queue();
                treeView = (SysTreeListView)m_objNavigator.GetViewObject(ViewNames.SysTreeListView);
                treeView.getCheckedNode(treeView.nodeDataBase, ref StackObject);
                if (m_objViewDTO.m_objSysTreeListViewDTO.m_objDicRecords.Count > 0)
                    ExportDelete(ExportType.CSV);
                else
                {
                    strMessage = MessageClass.f_ClassResourceManager.GetString("EXPORT_WARNING", ResourceMapper.APP_LANGUAGE);
                    ShowMessage(strMessage);
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "btnExportDeleteCSV_Click", ex);
            }
        }

        #endregion
        #region Search Panel

        /// <summary>
        /// Search CSV export needs at least one ticked record; SearchExport then asks for export
        /// settings before writing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void btnExportSearchCSV_Click(object sender, EventArgs e)
        {
            if (m_objViewDTO.m_objRecordList.m_objRecordList.Count > 0)
                SearchExport(ExportType.CSV);
            else
            {
                string strMessage = MessageClass.f_ClassResourceManager.GetString("EXPORT_WARNING", ResourceMapper.APP_LANGUAGE);
                ShowMessage(strMessage);
            }
        }

        /// <summary>
        /// Same as the search CSV button, with PDF as the output format.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void btnExportSearchPDF_Click(object sender, EventArgs e)
        {

            if (m_objViewDTO.m_objRecordList.m_objRecordList.Count > 0)
                SearchExport(ExportType.PDF);
            else
            {
                string strMessage = MessageClass.f_ClassResourceManager.GetString("EXPORT_WARNING", ResourceMapper.APP_LANGUAGE);
                ShowMessage(strMessage);
            }
        }

        #endregion

        /// <summary>
        /// Each time a row of the tabular grid becomes current, its RecordLengInfo from the last
        /// column is passed to dl when dl is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void dataGridViewForTabuler_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                var dgView = (DevComponents.DotNetBar.Controls.DataGridViewX)sender;

                RecordLengInfo item = (RecordLengInfo)dgView.Rows[e.RowIndex].Cells[dgView.ColumnCount - 1].Value;
                if (dl != null)
                    dl(item);

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "dataGridViewForTabuler_RowEnter", ex);
            }
        }

        /// <summary>
        /// Handles a tab switch in two stages: it first waits out any table-record processing, then
        /// resets the shared views and raises the new tab's click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void tabControl_SelectedTabChanged(object sender, DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs e)
        {

            bool SuccessFlag = true;
            try
            {

                bool flag = m_objManager.CheckTableRecordsProcessing();
                if (flag)
                {
                    // Processing is stopped before the wait dialog opens. ShowDialog blocks, so
                    // the tab work below runs only after that dialog is closed.
                    m_objManager.StopProcess();
                    m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
                    m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                    m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                    m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                    m_objSysWaitProgressView.ShowDialog();
                }
                if (SuccessFlag)
                {
                    // The tab's Tag text must match a TabNames member name exactly. Enum.Parse is
                    // case-sensitive, so a mismatch throws and is logged, and no tab handling
                    // runs.
                    TabNames objTabNames = (TabNames)Enum.Parse(typeof(TabNames), e.NewValue.Tag.ToString());
                    // Both the tabular view and the SQLite grid are cleared on every tab change,
                    // whichever tab is chosen.
                    m_objManager.ClearTabulerview();
                    sysDataGridSQLite1.ClearSysGridView();
                    switch (objTabNames)
                    {
                        case TabNames.HexTab:
                            {
                                // Ticked records are cleared when moving to the hex or deleted tab;
                                // the tabular tab clears them as it loads its table.
                                m_objViewDTO.m_objRecordList.m_objRecordList.Clear();
                                m_objViewDTO.m_objSysTabViewDTO.SelectedTabName = TabNames.HexTab;
                                HexViewTabItem.RaiseClick();
                                break;
                            }
                        case TabNames.DeletedTab:
                            {
                                m_objViewDTO.m_objRecordList.m_objRecordList.Clear();
                                m_objViewDTO.m_objSysTabViewDTO.SelectedTabName = TabNames.DeletedTab;
                                DeletedTabItem.RaiseClick();
                                break;
                            }
                        case TabNames.TabularTab:
                            {
                                m_objViewDTO.m_objSysTabViewDTO.SelectedTabName = TabNames.TabularTab;
                                TabularTabItem.RaiseClick();
                                break;
                            }
                        // The SQL editor tab also clears the record view but leaves
                        // SelectedTabName as it was.
                        case TabNames.SQLEditorTab:
                            {
                                m_objManager.ClearRecordView();
                                QueryEditorTabItem.RaiseClick();
                                break;
                            }
                        // Apart from the common clearing above, the secured-delete tab triggers
                        // nothing here.
                        case TabNames.SecuredDeleteTab:
                            {
                                break;
                            }
                    }
                }

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "tabControl_SelectedTabChanged", ex);
            }

        }

        #region SQLEditor events
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txtbxQuery_TextChanged(object sender, EventArgs e)
        {
        }

        #endregion


        /// <summary>
        /// Serializes an object graph with BinaryFormatter into a byte array, or returns null for
        /// null input. The object's types must be serializable, or Serialize throws and the
        /// exception reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Byte[] ObjectToByteArray(Object obj)
        {
            if (obj == null)
                return null;

            BinaryFormatter bf = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                bf.Serialize(ms, obj);
                // ToArray copies every byte written, whatever the stream position, and is called
                // before the using block disposes the stream.
                return ms.ToArray();
            }
        }
    }
}
