/*
 * Reads and pages through SQLite records for the hex view. GetRecordsFromCurrentTable loads the
 * records of the current page. A BackgroundWorker's DoWork then steps forward page by page until
 * GetSpecifiedRecords finds records of the requested type, the user force-stops, or the next-page
 * button has been disabled. On completion the wait dialog is closed. The methods share state in
 * m_objViewDTO's hex view info (current page number, previous offset, table page index),
 * m_CurrentTablePageList and m_recordLengInfoList, and they use the next-page button's Enabled
 * flag as the end-of-data signal. The Enabled*Button helpers marshal button changes onto the UI
 * thread, and LoadResources fills the control texts from localized resources.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using SQLiteForensicExplorer.Presenter;
using FileItems;
using System.Runtime.CompilerServices;
using System.Text;
using DevComponents.DotNetBar.SuperGrid;
using System.Timers;
using NReco.PdfGenerator;
using System.Linq;
using SQLiteForensicExplorer.Common;
using Enumerators = SQLiteForensicExplorer.Common.Enumerators;
using System.Resources;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using SQLiteForensicExplorer.View;
using DevComponents.DotNetBar.Controls;

namespace SQLiteForensicExplorer
{
    /// <summary>
    /// Provides all record views of hex, tabular, deleted and secure delete.
    /// </summary>
    public partial class SysTabView : UserControl
    {
        /// <summary>
        /// Loads the records of the page shown in the hex view. m_iCurrentPageNo is zero-based, so
        /// one is added before it goes to the manager. The owning table is dropped when its type
        /// differs from the database type, and a null table is still passed on. Example: page size
        /// 4096 and current page 3 mean page 4 is requested and m_intPrevOffset becomes 12288.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetRecordsFromCurrentTable()
        {
            // Tables are looked up by the database ID of the selected tree node. The ReaderBase
            // branch of DoWork looks them up by NodeId instead.
            DataSet getTablesOfDBfile = m_objManager.GetTables(m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_objIDInfo.DataBaseID);
            SQLiteReader.DatabaseTable objTable = m_objManager.getTableObjectFromPageNo(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo + 1, getTablesOfDBfile);
            if (objTable != null)
            {
                // A primary database accepts only PRIMARY tables and anything else accepts only
                // WAL tables, so a page is never matched to a table of the other file type.
                if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.PRIMARY)
                {
                    if (objTable.m_objTableType != SQLiteReader.DatabaseTable.DatabaseTableTypes.PRIMARY)
                        objTable = null;
                }
                else
                {
                    if (objTable.m_objTableType != SQLiteReader.DatabaseTable.DatabaseTableTypes.WAL)
                        objTable = null;
                }
            }

            // Called even when objTable has been cleared to null.
            m_objManager.GetRecordsFromPage(objTable, m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath, m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo + 1);
            if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.PRIMARY)
            {
                // Resets the running offset to the byte start of the current page. DoWork's
                // non-table branch steps forward from this value.
                m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset = (UInt64)(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo * m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                // The table page index is resynced only when the page belongs to the current
                // table's page list. Otherwise it keeps its old value.
                if (this.m_CurrentTablePageList.Contains(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo + 1))
                {
                    m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentTablePageIndex = this.m_CurrentTablePageList.IndexOf(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo + 1);
                }
            }
        }

        #region Background workers
        /// <summary>
        /// It Invokes when background work done 
        ///  </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void objWorkerForReadData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The null check covers runs without a wait dialog. Any exception is logged and
            // swallowed.
            try
            {
                if (m_objSysWaitProgressView != null)
                {
                    m_objSysWaitProgressView.IsStopWorking = true;
                    m_objSysWaitProgressView.Close();
                }
            }
            catch (Exception eX)
            {
                LogClass.Instance.LogError("SysTabView", "objWorkerForReadData_RunWorkerCompleted", eX);
            }
        }

        /// <summary>
        /// Invokes when Background work started.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void objWorkerForReadData_DoWork(object sender, DoWorkEventArgs e)
        {
            // All errors are logged here and the worker still completes, so RunWorkerCompleted
            // still closes the wait dialog.
            try
            {
                // A local variable despite its m_ prefix. It holds the byte offset of the page
                // read in this pass.
                UInt64 m_iPageOffset = 0;
                // Starting with an empty dictionary makes the loop read at least one page.
                Dictionary<UInt64, RecordLengInfo> objRecordsList = new Dictionary<UInt64, RecordLengInfo>();

                // The worker argument must be a ReadHexThreadParams. Any other type fails the cast
                // and ends the work through the catch block.
                ReadHexThreadParams objInnerthreadParams = (ReadHexThreadParams)(e.Argument);

                // Each pass advances one page and queries for records, and the loop stops as soon
                // as a page yields any record of the requested type.
                while (objRecordsList.Count == 0)
                {
                    // The user's cancel request from the wait dialog is checked before each page.
                    if (m_objSysWaitProgressView.IsForceStop)
                        break;
                    // The Enabled flag of the next-page button acts as the end-of-data marker. The
                    // branches below clear it at the last page, which ends the loop on the next
                    // pass.
                    if (!PageNaviagatorHexView.btnNext.Enabled)
                        break;
                    {
                        // A table node walks only the pages in m_CurrentTablePageList, not
                        // consecutive pages of the file.
                        if (objInnerthreadParams.objPageNextInfo.SelectedNodeType == Enumerators.NodeTypes.TABLENODE)
                        {
                            if (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentTablePageIndex != m_CurrentTablePageList.Count - 1)
                            {

                                // Pre-increments the shared index, then maps it to a 1-based page
                                // number. Example: list [2,5,9], page size 4096 and index 0 give
                                // index 1, page 5 and offset 4 × 4096 = 16384.
                                int currentPosition = getTableDataPageNo(++m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentTablePageIndex);
                                m_iPageOffset = (UInt64)((currentPosition - 1) * m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);

                                // Reaching the table's last page rolls the index back by one and
                                // disables next-page, but that page is still read in this pass.
                                // Example: list [2,5,9] at index 1 moves to page 9, which is the
                                // last, so the index returns to 1.
                                int lastPage = (int)m_CurrentTablePageList[m_CurrentTablePageList.Count - 1];
                                if (lastPage == currentPosition)
                                {
                                    m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentTablePageIndex--;
                                    EnabledNextButton(false);
                                }
                            }
                            else
                            {
                                // The index already points at the last entry, so only next-page is
                                // disabled and the loop ends at its next check.
                                EnabledNextButton(false);
                            }
                        }
                        else
                        {
                            // A non-table node steps through the file from m_intPrevOffset, and
                            // the new offset is stored back at once for the next pass.
                            if (m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.NodeDatabaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.WAL)
                            {
                                // WAL stepping uses a fixed 516 from offset zero and then page
                                // size plus 8 for each later step. Example with page size 4096: 0,
                                // then 516, then 4620, then 8724.
                                if (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset == 0)
                                {
                                    m_iPageOffset = m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset + 516;
                                    m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset = m_iPageOffset;
                                }
                                else
                                {
                                    m_iPageOffset = m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset + (UInt64)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize + 8;
                                    m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset = m_iPageOffset;
                                }
                            }
                            else
                            {
                                // A main database file advances exactly one page per pass.
                                m_iPageOffset = m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset + (UInt64)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                                m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset += (UInt64)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                            }

                            if (m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.NodeDatabaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.WAL)
                            {
                                // WAL end test: next-page is disabled once the offset reaches the
                                // file size minus one page minus 4.
                                if (m_iPageOffset >= (UInt64)((long)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBSize - m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize - 4))
                                {
                                    EnabledNextButton(false);
                                }
                            }
                            else
                            {
                                // Landing exactly on the last page's start disables next-page but
                                // still reads that page. Example: size 40960 and page 4096 give a
                                // last start of 36864.
                                if (m_iPageOffset == (UInt64)(m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBSize - (ulong)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize))
                                {
                                    EnabledNextButton(false);
                                }
                                else if (m_iPageOffset > (UInt64)(m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBSize - (ulong)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize))
                                {
                                    EnabledNextButton(false);

                                    m_iPageOffset = m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset - (UInt64)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                                    m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset = m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset - (UInt64)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                                    return;
                                }
                            }
                        }

                        // Page size in bytes. The storage mode name must parse to
                        // Enumerators.StorageMode, or Enum.Parse throws and the work ends in the
                        // catch.
                        int intPage = m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                        switch ((Enumerators.StorageMode)Enum.Parse(typeof(Enumerators.StorageMode), MessageClass.StorageMode))
                        {
                            // DataBase and Dataset modes read the byte range from the page start
                            // to one page size beyond it.
                            case Enumerators.StorageMode.DataBase:
                            case Enumerators.StorageMode.Dataset:
                                GetRecordsInPage(m_iPageOffset, m_iPageOffset + (UInt64)intPage);
                                break;

                            case Enumerators.StorageMode.ReaderBase:
                                // Converts the byte offset back to a 1-based page number. Example:
                                // 16384 / 4096 + 1 = 5.
                                int pageno = (int)(m_iPageOffset / (UInt64)intPage + 1);
                                // Uses the table cached on the tree DTO when one is set. Otherwise
                                // it resolves the table by page number with the same type filter
                                // as GetRecordsFromCurrentTable.
                                SQLiteReader.DatabaseTable objTable = m_objViewDTO.m_objSysTreeViewDTO.m_objTable;
                                if (objTable == null)
                                {
                                    DataSet getTablesOfDBfile1 = m_objManager.GetTables(m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.NodeId);
                                    objTable = m_objManager.getTableObjectFromPageNo(pageno, getTablesOfDBfile1);

                                    if (objTable != null)
                                    {
                                        if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.PRIMARY)
                                        {
                                            if (objTable.m_objTableType != SQLiteReader.DatabaseTable.DatabaseTableTypes.PRIMARY)
                                                objTable = null;
                                        }
                                        else
                                        {
                                            if (objTable.m_objTableType != SQLiteReader.DatabaseTable.DatabaseTableTypes.WAL)
                                                objTable = null;
                                        }
                                    }
                                }
                                // The page's records are fetched through the presenter, and the
                                // next-record button is re-enabled from the worker thread via the
                                // marshalling helper.
                                DataTable objTablecontent = m_objSysTabViewPresenter.GetRecordsFromPage(objTable, m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath, pageno);
                                EnabledNextRecordButton(true);
                                break;
                        }
                        // Replaces the result with records of the requested type. An empty result
                        // keeps the loop going to the next page.
                        objRecordsList = GetSpecifiedRecords(objInnerthreadParams.m_strTableID, objInnerthreadParams.m_objIDInfo, objInnerthreadParams.m_enumRecordType);
                    }
                }
            }
            catch (Exception eX)
            {
                LogClass.Instance.LogError("SysTabView", "objWorkerForReadData_DoWork", eX);
            }
        }

        /// <summary>
        /// Enables or disables the next page button with thread safe.
        /// </summary>
        /// <param name="p_Flag"> Specifies that is enabled or not </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnabledNextButton(bool p_Flag)
        {
            // Invoke blocks the worker thread until the UI thread has applied the change, so later
            // reads of btnNext.Enabled in the loop see the new state. Callers on either thread can
            // use the helper.
            try
            {
                if (this.InvokeRequired)
                    this.Invoke((MethodInvoker)delegate { this.PageNaviagatorHexView.btnNext.Enabled = p_Flag; });
                else
                    this.PageNaviagatorHexView.btnNext.Enabled = p_Flag;

            }
            catch (Exception eX)
            {
                LogClass.Instance.LogError(this.GetType().Name, "EnabledNextButton", eX);
            }
        }

        /// <summary>
        /// Enables or disables the previous page button with thread safe.
        /// </summary>
        /// <param name="p_Flag">Specifies that is enabled or not</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnabledPreviousButton(bool p_Flag)
        {
            // Same marshalling as EnabledNextButton, applied to the previous-page button.
            try
            {
                if (this.InvokeRequired)
                    this.Invoke((MethodInvoker)delegate { this.PageNaviagatorHexView.btnPrevious.Enabled = p_Flag; });
                else
                    this.PageNaviagatorHexView.btnPrevious.Enabled = p_Flag;

            }
            catch (Exception eX)
            {
                LogClass.Instance.LogError(this.GetType().Name, "EnabledPreviousButton", eX);
            }
        }

        /// <summary>
        /// Enables or disables the previous record button with thread safe.
        /// </summary>
        /// <param name="p_Flag">Specifies that is enabled or not</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnabledPreviousRecordButton(bool p_Flag)
        {
            // Same marshalling pattern, applied to the previous-record button.
            try
            {
                if (this.InvokeRequired)
                    this.Invoke((MethodInvoker)delegate { this.btnPrevRecords.Enabled = p_Flag; });
                else
                    this.btnPrevRecords.Enabled = p_Flag;

            }
            catch (Exception eX)
            {
                LogClass.Instance.LogError(this.GetType().Name, "EnabledPreviousButton", eX);
            }
        }

        /// <summary>
        /// Enables or disables the next record button with thread safe.
        /// </summary>
        /// <param name="p_Flag">Specifies that is enabled or not</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnabledNextRecordButton(bool p_Flag)
        {
            // Same marshalling pattern, applied to the next-record button. DoWork uses it from the
            // worker thread.
            try
            {
                if (this.InvokeRequired)
                    this.Invoke((MethodInvoker)delegate { this.btnNextRecords.Enabled = p_Flag; });
                else
                    this.btnNextRecords.Enabled = p_Flag;
            }
            catch (Exception eX)
            {
                LogClass.Instance.LogError("SysTabView", "EnabledNextRecordButton", eX);
            }
        }

        /// <summary>
        /// It Get all the records with start offset and record length.
        /// </summary>
        /// <param name="p_strTableID">TableID</param>
        /// <param name="p_objIDInfo">Page ID</param>
        /// <param name="p_objRecordType">Deleted, Secured record</param>
        /// <returns>Returns list of Deleted or Secured Records</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Dictionary<UInt64, RecordLengInfo> GetSpecifiedRecords(string p_strTableID, IDInfo p_objIDInfo, FileItems.RECORD_TYPE p_objRecordType)
        {
            // Builds a map from each record's start offset to its length info, for the given
            // record type.
            ArrayList arrayListRecordItems = new ArrayList();
            DataSet dsRecordsDataset = null;
            UInt64 mStartOffset = 0;
            // The shared field is cleared and refilled on every call, and that same instance is
            // returned. A reference kept from an earlier call therefore sees the new contents.
            this.m_recordLengInfoList.Clear();
            RecordLengInfo objRecordLengInfo = new RecordLengInfo();
            try
            {
                // DataBase and Dataset modes filter by table and ID. ReaderBase filters by record
                // type only. Any other mode leaves the dataset null, the loop below throws, and
                // the list comes back empty.
                switch ((Enumerators.StorageMode)Enum.Parse(typeof(Enumerators.StorageMode), MessageClass.StorageMode))
                {
                    case Enumerators.StorageMode.DataBase:
                    case Enumerators.StorageMode.Dataset:
                        dsRecordsDataset = m_objManager.GetSpecifiedRecords(p_strTableID, p_objIDInfo, p_objRecordType);
                        break;

                    case Enumerators.StorageMode.ReaderBase:
                        dsRecordsDataset = m_objManager.GetSpecifiedRecords(p_objRecordType);
                        break;
                }

                // Rows from every table of the dataset go into one dictionary keyed by start
                // offset. Values are read as Int64 and then cast to UInt64.
                foreach (DataTable dt in dsRecordsDataset.Tables)
                {
                    foreach (DataRow drRecord in dt.Rows)
                    {
                        mStartOffset = (UInt64)Convert.ToInt64(drRecord["RecordItem_StartOffset"]);

                        objRecordLengInfo.RecordEndOffset = (UInt64)Convert.ToInt64(drRecord["RecordItem_EndOffset"]);

                        // Dictionary.Add throws on a start offset that is already present. The
                        // catch then logs it, and the list keeps only the rows added before that
                        // row.
                        m_recordLengInfoList.Add(mStartOffset, objRecordLengInfo);
                    }
                }
            }
            catch (Exception eX)
            {
                LogClass.Instance.LogError(this.GetType().Name, "GetSpecifiedRecords", eX);
            }
            // The field is returned even after an exception, holding whatever was added up to that
            // point.
            return this.m_recordLengInfoList;
        }

        /// <summary>
        /// Maps a table page index to its page number from m_CurrentTablePageList. An index out of
        /// range is logged and the method returns -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int getTableDataPageNo(int p_iIndex)
        {
            int p_iTablePageNo = -1;
            try
            {
                p_iTablePageNo = (int)m_CurrentTablePageList[p_iIndex];
            }
            catch (Exception eX)
            {
                LogClass.Instance.LogError(this.GetType().Name, "btnNextRecords_Click", eX);
            }
            return p_iTablePageNo;
        }
        #endregion

        /// <summary>
        /// To Load different resource in SysTabView.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadResources()
        {
            // Every text comes from the shared resource manager in ResourceMapper.APP_LANGUAGE. A
            // failure is logged and stops the remaining assignments.
            try
            {
                // The combo box holds four items in the order active, deleted, secured,
                // unallocated.
                string[] aryCombItems = { MessageClass.f_ClassResourceManager.GetString("HEXVIEW_MENUSTRIP_ACTIVE", ResourceMapper.APP_LANGUAGE), MessageClass.f_ClassResourceManager.GetString("HEXVIEW_MENUSTRIP_DELETED", ResourceMapper.APP_LANGUAGE), MessageClass.f_ClassResourceManager.GetString("HEXVIEW_MENUSTRIP_SECURED", ResourceMapper.APP_LANGUAGE), MessageClass.f_ClassResourceManager.GetString("HEXVIEW_MENUSTRIP_UNALLOCATE", ResourceMapper.APP_LANGUAGE) };
                this.combBoxRecordTypes.Items.AddRange(aryCombItems);
                // Selecting index 0 makes active records the default choice, and it can raise the
                // combo box's SelectedIndexChanged event during loading.
                this.combBoxRecordTypes.SelectedIndex = 0;

                lbl_legendsActive.Text = MessageClass.f_ClassResourceManager.GetString("LABEL_LEGENDS_ACTIVE", ResourceMapper.APP_LANGUAGE);
                lbl_legendsDeleted.Text = MessageClass.f_ClassResourceManager.GetString("LABEL_LEGENDS_DELETED", ResourceMapper.APP_LANGUAGE);
                lbl_legendsSecured.Text = MessageClass.f_ClassResourceManager.GetString("LABEL_LEGENDS_SECURED", ResourceMapper.APP_LANGUAGE);
                lbl_legendsUnallocated.Text = MessageClass.f_ClassResourceManager.GetString("LABEL_LEGENDS_UNALLOCTED", ResourceMapper.APP_LANGUAGE);
                lblResultGrid.Text = MessageClass.f_ClassResourceManager.GetString("LABEL_QUERYRESULT_GRID", ResourceMapper.APP_LANGUAGE);

                this.HexViewTabItem.Text = MessageClass.f_ClassResourceManager.GetString("TAB_HEX", ResourceMapper.APP_LANGUAGE);
                this.TabularTabItem.Text = MessageClass.f_ClassResourceManager.GetString("TAB_TABULER", ResourceMapper.APP_LANGUAGE);
                this.DeletedTabItem.Text = MessageClass.f_ClassResourceManager.GetString("TAB_DELETED", ResourceMapper.APP_LANGUAGE);
                this.SecureDeleteTabItem.Text = MessageClass.f_ClassResourceManager.GetString("TAB_SECUREDELETED", ResourceMapper.APP_LANGUAGE);
                this.QueryEditorTabItem.Text = MessageClass.f_ClassResourceManager.GetString("TAB_SQLEDITOR", ResourceMapper.APP_LANGUAGE);
                this.QueryTabItem.Text = MessageClass.f_ClassResourceManager.GetString("TAB_SUBQUERY", ResourceMapper.APP_LANGUAGE);


                // One ToolTip instance serves all four export buttons.
                ToolTip toolTip = new ToolTip();
                toolTip.SetToolTip(btnExportDeletePDF, MessageClass.f_ClassResourceManager.GetString("EXPORT_TOOLTIP_PDF", ResourceMapper.APP_LANGUAGE));
                toolTip.SetToolTip(btnExportDeleteCSV, MessageClass.f_ClassResourceManager.GetString("EXPORT_TOOLTIP_CSV", ResourceMapper.APP_LANGUAGE));
                toolTip.SetToolTip(btnExportTabulerPDF, MessageClass.f_ClassResourceManager.GetString("EXPORT_TOOLTIP_PDF", ResourceMapper.APP_LANGUAGE));
                toolTip.SetToolTip(btnExportTabulerCSV, MessageClass.f_ClassResourceManager.GetString("EXPORT_TOOLTIP_CSV", ResourceMapper.APP_LANGUAGE));
                // The hex export entry is a menu item, so its tooltip is set through its
                // ToolTipText property instead of the ToolTip component.
                this.Export_HexMenuItem.ToolTipText = MessageClass.f_ClassResourceManager.GetString("EXPORT_TOOLTIP_PDF", ResourceMapper.APP_LANGUAGE);
                this.ExcuteMenuItem.Text = MessageClass.f_ClassResourceManager.GetString("QUERYMENUITEMS_EXECUTE", ResourceMapper.APP_LANGUAGE);
                this.AddQueryMenuItem.Text = MessageClass.f_ClassResourceManager.GetString("QUERYMENUITEMS_ADD", ResourceMapper.APP_LANGUAGE);
                this.SaveQueryMenuItem.Text = MessageClass.f_ClassResourceManager.GetString("QUERYMENUITEMS_SAVEQUERY", ResourceMapper.APP_LANGUAGE);
                this.OpenQueryMenuItems.Text = MessageClass.f_ClassResourceManager.GetString("QUERYMENUITEMS_OPENQUERY", ResourceMapper.APP_LANGUAGE);
            }
            catch (Exception eX)
            {
                LogClass.Instance.LogError(this.GetType().Name, "LoadResources", eX);
            }
        }

        /// <summary>
        /// Returns false when the record position is already 0. When the previous-page button is
        /// also disabled, there is nothing earlier to show, so previous-record is disabled and
        /// next-record enabled. It sets these controls directly, so it must run on the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidatePrevOffset(ref int p_iPostion, Dictionary<UInt64, RecordLengInfo> p_objList, string p_strIterator)
        {
            bool p_enumResult = true;

            if (p_iPostion == 0)
            {
                p_enumResult = false;
            }
            if (!this.PageNaviagatorHexView.btnPrevious.Enabled && p_iPostion == 0)
            {
                p_enumResult = false;
                this.btnPrevRecords.Enabled = false;
                this.btnNextRecords.Enabled = true;
            }
            return p_enumResult;
        }

        /// <summary>
        /// Returns false when the position is at or past the end of the list, and then swaps the
        /// record buttons so only previous stays enabled. It also returns false for an empty list.
        /// Example: count 3 and position 3 give false. It must run on the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidateNextOffset(ref int p_iPostion, Dictionary<UInt64, RecordLengInfo> p_objList, string p_strIterator)
        {
            bool p_enumResult = true;

            if (p_iPostion >= p_objList.Count)
            {
                p_enumResult = false;
                this.btnPrevRecords.Enabled = true;
                this.btnNextRecords.Enabled = false;
            }
            if (!(p_objList.Count > 0))
                p_enumResult = false;
            return p_enumResult;
        }
    }
}
