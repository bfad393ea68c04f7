/*
 * Loads the hex, tabular and deleted-record tabs of SysTabView for the node picked in the tree,
 * reading the current node, database and page from the shared view DTO. Each tab handler first
 * marks its own tab as the only selected one in m_objSysTabViewDTO. It then branches on the node
 * type and on the storage mode parsed from MessageClass.StorageMode. In ReaderBase mode the slow
 * record loads run on a BackgroundWorker while a modal SysWaitProgressView blocks the form; the
 * Dataset and DataBase modes ask the manager for records directly. The deleted tab keeps the last
 * loaded node id, so showing the same node again skips the reload.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SQLiteForensicExplorer.View;
using SQLiteForensicExplorer.Common;
using Enumerators = SQLiteForensicExplorer.Common.Enumerators;
using DevComponents.DotNetBar;
using HexViewer;
using DevComponents.DotNetBar.SuperGrid;
using SQLiteReader;

namespace SQLiteForensicExplorer
{
    public partial class SysTabView : UserControl
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadHexView()
        {
            try
            {
                // Called with 1 here, while the tabular and deleted loaders pass 2 and 3.
                if (dk != null)
                    dk(1);

                this.EnabledNextButton(true);
                this.btnNextRecords.Enabled = true;
                // Parsed before anything else is touched. A storage mode text that matches no enum
                // name throws here, so the whole load is skipped and only logged.
                SQLiteForensicExplorer.Common.Enumerators.StorageMode objStorageMode = (SQLiteForensicExplorer.Common.Enumerators.StorageMode)Enum.Parse(typeof(SQLiteForensicExplorer.Common.Enumerators.StorageMode), MessageClass.StorageMode);

                // Exactly one of these six flags ends up true. The other handlers in this file set
                // the same flags the same way, so code reading them can tell which tab is showing.
                m_objViewDTO.m_objSysTabViewDTO.IsHexTabSelected = true;
                m_objViewDTO.m_objSysTabViewDTO.IsDeletedTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.IsPropertyTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.IsSecuredDelTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.IsTabularTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.IsSearchTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.SelectedTabName = SQLiteForensicExplorer.Common.Enumerators.TabNames.HexTab;
                m_objManager.SetRecordViewPanel(false);


                SQLiteForensicExplorer.Presenter.StatusInfo objStatusInfo = null;
                // Status info is looked up by the id of the current tree node. Its hex view data
                // and database info supply the offset and page count used below.
                objStatusInfo = SQLiteForensicExplorer.Presenter.NodeStatusInfo.NodeStatusInfoInstance.GetNodeStatusInfo(m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.NodeId);


                m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo = objStatusInfo.m_objHexViewDTO;
                // A saved offset of zero on a JOURNAL database is moved to 516 and saved back as
                // the previous offset, so later loads start there too. Any other saved offset,
                // zero included for other types, is used as the start offset unchanged.
                if (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset == 0 && m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == DatabaseTable.DatabaseTableTypes.JOURNAL)
                {
                    m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset = 516;
                    m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset = m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset;
                }
                else
                    m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset = m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset;

                string strFilePath = m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;
                int iDBPageSize = m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                // The grid values are filled from the start offset before the node-type switch.
                // TABLENODE picks its own offset and fills them again. Example: start 4096 with
                // page size 4096 gives a start offset of 4096 and an end offset of 8192.
                m_objPageInfo.PAGE_N0 = CalculatePageNo(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset,iDBPageSize).ToString();
                m_objPageInfo.PAGE_SIZE = iDBPageSize.ToString();
                m_objPageInfo.PAGE_STARTOFFEST = m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset.ToString();
                m_objPageInfo.PAGE_ENDOFFSET = (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset + (ulong)iDBPageSize).ToString();

                // NONE, CASENODE and CUSTODIANNODE change nothing in the viewer, but they still
                // reach the navigator update below with the page number worked out above.
                switch (m_objViewDTO.m_objSysTreeViewDTO.m_NodeType)
                {
                    case Enumerators.NodeTypes.JOURNAL:
                        {
                            // Any highlight left from the last page is cleared before the new page
                            // is drawn.
                            hexView1.sysHexViewer1.RemoveHighlightPosition();
                            // Asks the hex viewer for one page of iDBPageSize bytes starting at
                            // the start offset of the node's file.
                            hexView1.sysHexViewer1.HexViewOfNode((long)m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset, iDBPageSize, HexViewer.STREAM_POSITION.SEQ_CURRENT, strFilePath);
                            hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                            hexView1.propertyGrid1.Update();
                            // The total page count is taken as text from the database info in the
                            // node status.
                            m_objViewDTO.m_objSysPageNavigatorViewDTO.m_strTotalPages = objStatusInfo.m_objDataBaseInfo.m_num_of_pages;

                            // Only ReaderBase loads anything more for a journal node. Dataset and
                            // DataBase stop once the hex dump and grid are shown, and they skip
                            // the unallocated region too.
                            switch (objStorageMode)
                            {
                                case Enumerators.StorageMode.ReaderBase:
                                    {
                                        // Pages are numbered from 1. Example: offset 8192 with
                                        // page size 4096 gives 8192 / 4096 + 1 = page 3.
                                        int iPageNo = (int)(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset / (ulong)iDBPageSize) + 1;
                                        
                                        HexViewLoadThreadParams objHexViewLoadThreadParams = new HexViewLoadThreadParams();
                                        objHexViewLoadThreadParams.m_objDatabaseTable = m_objViewDTO.m_objSysTreeViewDTO.m_objTable;
                                        objHexViewLoadThreadParams.m_iPageNo = iPageNo;
                                        // When the tree has no table object for this node, the
                                        // table that owns this page number is looked up among the
                                        // database's tables.
                                        if (objHexViewLoadThreadParams.m_objDatabaseTable == null)
                                        {
                                            DataSet objds = m_objManager.GetTables(m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_objIDInfo.DataBaseID);
                                            objHexViewLoadThreadParams.m_objDatabaseTable = m_objManager.getTableObjectFromPageNo(objHexViewLoadThreadParams.m_iPageNo, objds);
                                            if (objHexViewLoadThreadParams.m_objDatabaseTable != null)
                                            {
                                                // A found table is kept only if its type fits the
                                                // database. A FILEPLAN database needs a FILEPLAN
                                                // table, and any other database needs a JOURNAL
                                                // table. If it does not fit, the worker gets a null
                                                // table.
                                                if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == DatabaseTable.DatabaseTableTypes.FILEPLAN)
                                                {
                                                    if (objHexViewLoadThreadParams.m_objDatabaseTable.m_objTableType != DatabaseTable.DatabaseTableTypes.FILEPLAN)
                                                        objHexViewLoadThreadParams.m_objDatabaseTable = null;
                                                }
                                                else
                                                {
                                                    if (objHexViewLoadThreadParams.m_objDatabaseTable.m_objTableType != DatabaseTable.DatabaseTableTypes.JOURNAL)
                                                        objHexViewLoadThreadParams.m_objDatabaseTable = null;
                                                }
                                            }
                                        }
                                        // The dialog is built and its three captions set before
                                        // the worker starts. ShowDialog then blocks this method
                                        // until the dialog closes, so the step after it runs only
                                        // once the page load has finished.
                                        m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
                                        m_objSysWaitProgressView.Text = SQLiteForensicExplorer.Common.MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", SQLiteForensicExplorer.Common.ResourceMapper.APP_LANGUAGE);
                                        m_objSysWaitProgressView.lblHeader.Text = SQLiteForensicExplorer.Common.MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", SQLiteForensicExplorer.Common.ResourceMapper.APP_LANGUAGE);
                                        m_objSysWaitProgressView.lblMessage.Text = SQLiteForensicExplorer.Common.MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", SQLiteForensicExplorer.Common.ResourceMapper.APP_LANGUAGE);
                                        // The parameters carry the page number and the table,
                                        // which may be null, to the worker's DoWork handler.
                                        m_objBgForPrevPage.RunWorkerAsync(objHexViewLoadThreadParams);
                                        m_objSysWaitProgressView.ShowDialog();

                                        // Called with the same start offset and one page size
                                        // later as the end. Example: start 4096, size 4096 gives
                                        // the range 4096 to 8192.
                                        GetUnAllocatedRegionOfPage(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset, m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset + (ulong)iDBPageSize);
                                    }
                                    break;
                                case Enumerators.StorageMode.Dataset:
                                case Enumerators.StorageMode.DataBase:
                                    break;
                            }
                        }
                        break;
                    case Enumerators.NodeTypes.DATABASENODE:
                        {
                            hexView1.sysHexViewer1.RemoveHighlightPosition();
                            // The page count text is turned into a number for the hex view state.
                            // Text that is not numeric throws, and the rest of the load is skipped
                            // and logged.
                            m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iNoOfPages = Convert.ToInt32(objStatusInfo.m_objDataBaseInfo.m_num_of_pages);
                            m_objViewDTO.m_objSysPageNavigatorViewDTO.m_strTotalPages = objStatusInfo.m_objDataBaseInfo.m_num_of_pages;

                            hexView1.sysHexViewer1.HexViewOfNode((long)m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset, iDBPageSize, HexViewer.STREAM_POSITION.SEQ_CURRENT, strFilePath);
                            hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                            hexView1.propertyGrid1.Update();

                            switch (objStorageMode)
                            {
                                case Enumerators.StorageMode.ReaderBase:
                                    {
                                        // Same numbering as the journal branch: offset divided by
                                        // page size, plus 1.
                                        int iPageNo = (int)(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset / (ulong)iDBPageSize) + 1;

                                        // Page 1 of a FILEPLAN database means offsets 0 up to one
                                        // page size. For it the record property table is cleared,
                                        // and the navigator gets the page number at once. The
                                        // return skips the worker, the unallocated region and the
                                        // final navigator call.
                                        if (iPageNo == 1 && m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == DatabaseTable.DatabaseTableTypes.FILEPLAN)
                                        {
                                            m_objManager.ClearRecordInfoPropertyTable();
                                            m_objManager.SetPageNoIntoNavigator(m_objPageInfo.PAGE_N0);
                                            return;
                                        }

                                        HexViewLoadThreadParams objHexViewLoadThreadParams = new HexViewLoadThreadParams();
                                        objHexViewLoadThreadParams.m_objDatabaseTable = m_objViewDTO.m_objSysTreeViewDTO.m_objTable;
                                        objHexViewLoadThreadParams.m_iPageNo = iPageNo;

                                        // Without a tree table, a non-FILEPLAN database looks up
                                        // the owning table only at offsets of 516 or more. Below
                                        // that the worker gets a null table. A FILEPLAN database
                                        // always does the lookup.
                                        if (objHexViewLoadThreadParams.m_objDatabaseTable == null)
                                        {
                                            if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType != DatabaseTable.DatabaseTableTypes.FILEPLAN)
                                            {
                                                if (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset >= 516)
                                                {
                                                    DataSet objds = m_objManager.GetTables(m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_objIDInfo.DataBaseID);
                                                    objHexViewLoadThreadParams.m_objDatabaseTable = m_objManager.getTableObjectFromPageNo(objHexViewLoadThreadParams.m_iPageNo, objds);
                                                    // The found table is dropped unless its type matches
                                                    // the database: FILEPLAN with FILEPLAN, and anything
                                                    // else with JOURNAL.
                                                    if (objHexViewLoadThreadParams.m_objDatabaseTable != null)
                                                    {
                                                        if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == DatabaseTable.DatabaseTableTypes.FILEPLAN)
                                                        {
                                                            if (objHexViewLoadThreadParams.m_objDatabaseTable.m_objTableType != DatabaseTable.DatabaseTableTypes.FILEPLAN)
                                                                objHexViewLoadThreadParams.m_objDatabaseTable = null;
                                                        }
                                                        else
                                                        {
                                                            if (objHexViewLoadThreadParams.m_objDatabaseTable.m_objTableType != DatabaseTable.DatabaseTableTypes.JOURNAL)
                                                                objHexViewLoadThreadParams.m_objDatabaseTable = null;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                DataSet objds = m_objManager.GetTables(m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_objIDInfo.DataBaseID);
                                                objHexViewLoadThreadParams.m_objDatabaseTable = m_objManager.getTableObjectFromPageNo(objHexViewLoadThreadParams.m_iPageNo, objds);
                                                if (objHexViewLoadThreadParams.m_objDatabaseTable != null)
                                                {
                                                    if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == DatabaseTable.DatabaseTableTypes.FILEPLAN)
                                                    {
                                                        if (objHexViewLoadThreadParams.m_objDatabaseTable.m_objTableType != DatabaseTable.DatabaseTableTypes.FILEPLAN)
                                                            objHexViewLoadThreadParams.m_objDatabaseTable = null;
                                                    }
                                                    else
                                                    {
                                                        if (objHexViewLoadThreadParams.m_objDatabaseTable.m_objTableType != DatabaseTable.DatabaseTableTypes.JOURNAL)
                                                            objHexViewLoadThreadParams.m_objDatabaseTable = null;
                                                    }
                                                }
                                            }
                                        }
                                        // Same wait-dialog pattern as the journal branch: the
                                        // worker starts, and ShowDialog blocks until it closes.
                                        m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
                                        m_objSysWaitProgressView.Text = SQLiteForensicExplorer.Common.MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", SQLiteForensicExplorer.Common.ResourceMapper.APP_LANGUAGE);
                                        m_objSysWaitProgressView.lblHeader.Text = SQLiteForensicExplorer.Common.MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", SQLiteForensicExplorer.Common.ResourceMapper.APP_LANGUAGE);
                                        m_objSysWaitProgressView.lblMessage.Text = SQLiteForensicExplorer.Common.MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", SQLiteForensicExplorer.Common.ResourceMapper.APP_LANGUAGE);
                                        m_objBgForPrevPage.RunWorkerAsync(objHexViewLoadThreadParams);
                                        m_objSysWaitProgressView.ShowDialog();
                                    }
                                    break;
                                case Enumerators.StorageMode.Dataset:
                                case Enumerators.StorageMode.DataBase:
                                    {
                                        // In Dataset and DataBase modes the records stored for the
                                        // byte range of this page are loaded at once, without a
                                        // worker.
                                        GetRecordsInPage(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset, m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset + (ulong)iDBPageSize);
                                    }
                                    break;
                            }
                            // Unlike the journal branch, this runs after every storage mode, and
                            // after the modal dialog has closed in ReaderBase mode.
                            GetUnAllocatedRegionOfPage(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset, m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset + (ulong)iDBPageSize);
                        }
                        break;
                    case Enumerators.NodeTypes.TABLENODE:
                        {
                            // Both stay zero if the page list query returns no rows. The table
                            // then opens at offset 0.
                            ulong iTableOffset = 0;
                            ulong iTOffset = 0;
                            /*parses the pagenumbers appeared in the page.*/
                            string strNodeID = m_objViewDTO.m_objSysTreeViewDTO.m_strNodeID;
                            // The table's page list is fetched by node id, id info and database
                            // type.
                            IDInfo objTblIDInfo = m_objViewDTO.m_objSysTreeViewDTO.m_objIdInfo;
                            DataSet objPageNoDataSet = m_objManager.GetTablePageNoList(strNodeID, objTblIDInfo, m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType);
                            // A new list for every load, so pages from the last table never carry
                            // over.
                            m_CurrentTablePageList = new ArrayList();
                            if (objPageNoDataSet != null)
                            {
                                // Every row of every table overwrites the page list and start
                                // offset, so the last row wins. If no rows come back, the page
                                // list stays empty.
                                foreach (DataTable dt in objPageNoDataSet.Tables)
                                {
                                    // When the data set has more than one row, each row overwrites
                                    // the last, so only the last row's page list and start offset
                                    // are used.
                                    foreach (DataRow dr in dt.Rows)
                                    {
                                        // The page list is stored as bytes and turned back into an
                                        // ArrayList. A null result is allowed, since the count
                                        // check below treats null like an empty list.
                                        m_CurrentTablePageList = (ArrayList)m_objManager.GetObjectFromByte((byte[])(dr["Table_DataPageNoList"]));
                                        iTOffset = System.Convert.ToUInt64(dr["Table_StartOffset"]);
                                    }
                                }
                            }

                            hexView1.sysHexViewer1.RemoveHighlightPosition();
                            // Only a FILEPLAN database with a non-empty page list walks the list.
                            // An empty list, or any other database type, opens the table's start
                            // offset and reports a single page.
                            if (m_CurrentTablePageList != null && m_CurrentTablePageList.Count > 0)
                            {
                                if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == DatabaseTable.DatabaseTableTypes.FILEPLAN)
                                {
                                    // The current page index picks an entry from the list, which
                                    // holds 1-based page numbers. Example: entry 5 with page size
                                    // 4096 gives (5 - 1) * 4096 = 16384. An index outside the list
                                    // throws, and the load is logged and stops.
                                    iTableOffset = (ulong)(((Convert.ToInt64(m_CurrentTablePageList[m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentTablePageIndex]))-1) * iDBPageSize);
                                    // In FILEPLAN mode the navigator's total is the number of
                                    // pages the table owns, not the page count of the database.
                                    m_objViewDTO.m_objSysPageNavigatorViewDTO.m_strTotalPages =(m_CurrentTablePageList.Count).ToString();
                                }
                                else
                                {
                                    iTableOffset = iTOffset;
                                    m_objViewDTO.m_objSysPageNavigatorViewDTO.m_strTotalPages = (1).ToString();
                                }
                            }
                            else
                            {
                                iTableOffset = iTOffset;
                                m_objViewDTO.m_objSysPageNavigatorViewDTO.m_strTotalPages = (1).ToString();
                            }
                            //shows the start offset of the page requested.
                            m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset = iTableOffset;
                            // The previous offset is set too, so a later hex load of a node that
                            // shares this state starts from the table's page.
                            m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset = iTableOffset;
                            // Configure Page Properties View , PropertyGrid
                            m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = CalculatePageNo(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset,iDBPageSize);
                            m_objPageInfo.PAGE_N0 = CalculatePageNo(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset,iDBPageSize).ToString();
                            m_objPageInfo.PAGE_SIZE = iDBPageSize.ToString();
                            m_objPageInfo.PAGE_STARTOFFEST = m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset.ToString();
                            m_objPageInfo.PAGE_ENDOFFSET = (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intStartOffset + (ulong)iDBPageSize).ToString();

                            // Load hexview from the start offset.
                            hexView1.sysHexViewer1.HexViewOfNode((long)iTableOffset, iDBPageSize, HexViewer.STREAM_POSITION.SEQ_CURRENT, strFilePath);
                            hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                            hexView1.propertyGrid1.Update();

                            switch (objStorageMode)
                            {
                                case Enumerators.StorageMode.Dataset:
                                case Enumerators.StorageMode.DataBase:
                                    {
                                        // Records for one page are loaded straight from the stored
                                        // data, as in the database node branch.
                                        GetRecordsInPage(iTableOffset, iTableOffset + (ulong)iDBPageSize);
                                    }
                                    break;
                                case Enumerators.StorageMode.ReaderBase:
                                    {
                                        // Here the tree's table is passed to the worker as it is,
                                        // with no lookup by page number. Example: offset 16384
                                        // with page size 4096 gives page 5.
                                        int iPageNo = (int)(iTableOffset / (ulong)iDBPageSize) + 1;
                                        HexViewLoadThreadParams objHexViewLoadThreadParams = new HexViewLoadThreadParams();
                                        objHexViewLoadThreadParams.m_objDatabaseTable = m_objViewDTO.m_objSysTreeViewDTO.m_objTable;
                                        objHexViewLoadThreadParams.m_iPageNo = iPageNo;
                                        m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
                                        m_objSysWaitProgressView.Text = SQLiteForensicExplorer.Common.MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", SQLiteForensicExplorer.Common.ResourceMapper.APP_LANGUAGE);
                                        m_objSysWaitProgressView.lblHeader.Text = SQLiteForensicExplorer.Common.MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", SQLiteForensicExplorer.Common.ResourceMapper.APP_LANGUAGE);
                                        m_objSysWaitProgressView.lblMessage.Text = SQLiteForensicExplorer.Common.MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", SQLiteForensicExplorer.Common.ResourceMapper.APP_LANGUAGE);
                                        // The worker runs while the modal dialog blocks the form,
                                        // as in the other ReaderBase branches.
                                        m_objBgForPrevPage.RunWorkerAsync(objHexViewLoadThreadParams);
                                        m_objSysWaitProgressView.ShowDialog();
                                    }
                                    break;
                            }
                            // Runs for every storage mode, using the table offset chosen above and
                            // not the saved previous offset.
                            GetUnAllocatedRegionOfPage(iTableOffset, iTableOffset + (ulong)iDBPageSize);
                        }
                        break;
                    case Enumerators.NodeTypes.NONE:
                        break;
                    case Enumerators.NodeTypes.CASENODE:
                        break;
                    case Enumerators.NodeTypes.CUSTODIANNODE:
                        break;
                }

                // Reached by every node type except a FILEPLAN page 1, which returned early after
                // doing this itself. For TABLENODE it holds the page number worked out again from
                // the table's offset.
                m_objManager.SetPageNoIntoNavigator(m_objPageInfo.PAGE_N0);
            }
            catch (Exception ex)
            {
                // Anything thrown in the steps above is only logged. Flags, grid values and viewer
                // contents already changed stay as they are.
                LogClass.Instance.LogError("SysTabView", "LoadHexView", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TabularTabItem_Click(object sender, EventArgs e)
        {
            DataSet objDataSet = null;
            try
            {
                // Called with 2 on this tab.
                if (dk != null)
                    dk(2);

                m_objManager.ClearRecordView();

                // CSV and PDF export are on only when the tree has been filled. Otherwise they are
                // turned off, so the buttons never keep the state left from another node.
                if (m_objViewDTO.m_objSysTreeViewDTO.IsTreeViewFilled)
                {
                    this.btnExportTabulerCSV.Enabled = true;
                    this.btnExportTabulerPDF.Enabled = true;
                }
                else
                {
                    this.btnExportTabulerCSV.Enabled = false;
                    this.btnExportTabulerPDF.Enabled = false;
                }

                m_objViewDTO.m_objSysTabViewDTO.IsHexTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.IsDeletedTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.IsPropertyTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.IsSecuredDelTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.IsTabularTabSelected = true;
                m_objViewDTO.m_objSysTabViewDTO.IsSearchTabSelected = false;

                m_objViewDTO.m_objSysTabViewDTO.SelectedTabName = SQLiteForensicExplorer.Common.Enumerators.TabNames.TabularTab;
                m_objManager.SetRecordViewPanel(false);
                if (m_objViewDTO.m_objSysTreeViewDTO.m_NodeType == SQLiteForensicExplorer.Common.Enumerators.NodeTypes.TABLENODE)
                {
                    // The grid is made visible only for table nodes. It is not hidden here for
                    // other node types.
                    this.sysDotNetBarDataGridView1.Visible = true;
                    //Get a dataset for node of selected treenode and pass it to the tabviewdatagridview

                    SQLiteForensicExplorer.Common.Enumerators.StorageMode objStorageMode = (SQLiteForensicExplorer.Common.Enumerators.StorageMode)Enum.Parse(typeof(SQLiteForensicExplorer.Common.Enumerators.StorageMode), MessageClass.StorageMode);
                    // An unknown storage mode text throws in the parse above. The grid is then
                    // left as it was and the error is logged.
                    switch (objStorageMode)
                    {
                        case SQLiteForensicExplorer.Common.Enumerators.StorageMode.DataBase:
                        case SQLiteForensicExplorer.Common.Enumerators.StorageMode.Dataset:
                            {
                                // Dataset and DataBase modes fetch all records of the table and
                                // hand the data set to the manager for the tabular view.
                                objDataSet = m_objManager.GetRecords(m_objViewDTO.m_objSysTreeViewDTO.m_strNodeID, m_objViewDTO.m_objSysTreeViewDTO.m_objIdInfo, m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType);
                                m_objManager.setDataSetForTabulerView(objDataSet);
                            }
                            break;
                        case SQLiteForensicExplorer.Common.Enumerators.StorageMode.ReaderBase:
                            {
                                // The table starts with no ticked records, as the DataBase mode's load does.
                                m_objViewDTO.m_objRecordList.m_objRecordList.Clear();
                                chBoxTabuler.Checked = false;
                                // The record context is set before GetRecords, so the manager
                                // knows the records are for the tabular view. Its return value is
                                // not used here.
                                m_objManager.m_RecordContext = Common.Enumerators.RecordContext.Tabuler;
                                m_objManager.GetRecords(m_objViewDTO.m_objSysTreeViewDTO.m_objTable, m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("SysTabView", "TabularTabItem_Click", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DeletedTabItem_Click(object sender, EventArgs e)
        {
            // The view comes back from the secure-deleted tab, and loads again for this tab.
            if (tlpDeletedTab.Parent != DeletedPnl)
            {
                // Clearing the last loaded id makes DeletedTabItemClick reload, even when the same
                // node was shown in the secure-deleted tab.
                DeletedPnl.Controls.Add(tlpDeletedTab);
                m_objViewDTO.m_objSysTreeListViewDTO.m_strlastLoadNodeId = null;
            }
            DeletedTabItemClick();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void objBackgroundWorker_DoWork(Object sender, DoWorkEventArgs e)
        {
            try
            {
                DeletedTabItemClick();
            }
            catch (Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("SysTabView", "objBackgroundWorker_DoWork", ex);
            }
        }

        /// <param name="p_blIsSecured">true for the secure-deleted tab, which shares this view</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DeletedTabItemClick(bool p_blIsSecured = false)
        {
            try
            {
                // Called with 3 here, whether or not the tab is the secure one.
                if (dk != null)
                    dk(3);
                m_objManager.ClearRecordView();
                // Export to PDF and CSV follows the same rule as the tabular tab: on only when the
                // tree is filled.
                if (m_objViewDTO.m_objSysTreeViewDTO.IsTreeViewFilled)
                {
                    this.btnExportDeletePDF.Enabled = true;
                    this.btnExportDeleteCSV.Enabled = true;
                }
                else
                {
                    this.btnExportDeletePDF.Enabled = false;
                    this.btnExportDeleteCSV.Enabled = false;
                }

                m_objViewDTO.m_objSysTabViewDTO.IsHexTabSelected = false;
                // The two flags are always opposite, so only one of the deleted and secure-deleted
                // tabs counts as selected.
                m_objViewDTO.m_objSysTabViewDTO.IsDeletedTabSelected = !p_blIsSecured;
                m_objViewDTO.m_objSysTabViewDTO.IsPropertyTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.IsSecuredDelTabSelected = p_blIsSecured;
                m_objViewDTO.m_objSysTabViewDTO.IsTabularTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.IsSearchTabSelected = false;

                m_objViewDTO.m_objSysTabViewDTO.SelectedTabName = p_blIsSecured ? Enumerators.TabNames.SecuredDeleteTab : Enumerators.TabNames.DeletedTab;
                m_objManager.SetRecordViewPanel(false);

                switch (m_objViewDTO.m_objSysTreeViewDTO.m_NodeType)
                {
                    case Enumerators.NodeTypes.DATABASENODE:
                        {
                            // Showing the same database node again returns at once, so its tables
                            // are not loaded a second time. The id is saved only after GetTables,
                            // so a throw there leaves the cache unchanged.
                            if (m_objViewDTO.m_objSysTreeListViewDTO.m_strlastLoadNodeId == m_objViewDTO.m_objSysTreeViewDTO.m_strNodeID)
                            {
                                return;
                            }
                            // The tree list's root is set to this node before GetTables, which is
                            // called with no arguments.
                            m_objViewDTO.m_objSysTreeListViewDTO.m_strRootNodeID = m_objViewDTO.m_objSysTreeViewDTO.m_strNodeID;
                            m_objViewDTO.m_objSysTreeListViewDTO.m_strRootNodeName = m_objViewDTO.m_objSysTreeViewDTO.m_strNodeName;
                            GetTables();
                            m_objViewDTO.m_objSysTreeListViewDTO.m_strlastLoadNodeId = m_objViewDTO.m_objSysTreeViewDTO.m_strNodeID;
                        }
                        break;
                    case Enumerators.NodeTypes.TABLENODE:
                        {
                            // Same check for table nodes. The return skips the worker and the wait
                            // dialog.
                            if (m_objViewDTO.m_objSysTreeListViewDTO.m_strlastLoadNodeId == m_objViewDTO.m_objSysTreeViewDTO.m_strNodeID)
                            {
                                return;
                            }

                            BackgroundWorker objBWTableDeletedRecords;
                            objBWTableDeletedRecords = new System.ComponentModel.BackgroundWorker();
                            objBWTableDeletedRecords.DoWork += new System.ComponentModel.DoWorkEventHandler(objBWTableDeletedRecords_DoWork);
                            objBWTableDeletedRecords.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(objBWTableDeletedRecords_RunWorkerCompleted);
                            // The worker starts before the dialog exists. Its completion is posted
                            // back to the thread that started it; on the UI thread it runs only
                            // once ShowDialog pumps messages, when m_objSysWaitProgressView
                            // already holds this dialog.
                            objBWTableDeletedRecords.RunWorkerAsync();
                            m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
                            m_objSysWaitProgressView.Text = SQLiteForensicExplorer.Common.MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", SQLiteForensicExplorer.Common.ResourceMapper.APP_LANGUAGE);
                            m_objSysWaitProgressView.lblHeader.Text = SQLiteForensicExplorer.Common.MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", SQLiteForensicExplorer.Common.ResourceMapper.APP_LANGUAGE);
                            m_objSysWaitProgressView.lblMessage.Text = SQLiteForensicExplorer.Common.MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", SQLiteForensicExplorer.Common.ResourceMapper.APP_LANGUAGE);
                            m_objSysWaitProgressView.ShowDialog();
                            // Set after the dialog closes, that is after the worker has finished,
                            // whether or not records were found.
                            m_objViewDTO.m_objSysTreeListViewDTO.m_strlastLoadNodeId = m_objViewDTO.m_objSysTreeViewDTO.m_strNodeID;
                        }
                        break;
                    case Enumerators.NodeTypes.DELETED:
                        {
                            // The extra null check means a null last id never counts as a match
                            // for this node type.
                            if (m_objViewDTO.m_objSysTreeListViewDTO.m_strlastLoadNodeId != null && m_objViewDTO.m_objSysTreeListViewDTO.m_strlastLoadNodeId == m_objViewDTO.m_objSysTreeViewDTO.m_strNodeID)
                            {
                                return;
                            }
                            m_objViewDTO.m_objSysTreeListViewDTO.m_strRootNodeID = m_objViewDTO.m_objSysTreeViewDTO.m_strNodeID;
                            m_objViewDTO.m_objSysTreeListViewDTO.m_strRootNodeName = m_objViewDTO.m_objSysTreeViewDTO.m_strNodeName;
                            GetTables();
                            m_objViewDTO.m_objSysTreeListViewDTO.m_strlastLoadNodeId = m_objViewDTO.m_objSysTreeViewDTO.m_strNodeID;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("SysTabView", "DeletedTabItemClick", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void objBWTableDeletedRecords_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (m_objSysWaitProgressView != null)
            {
                m_objSysWaitProgressView.IsStopWorking = true;
                m_objSysWaitProgressView.Close();
            }
        }
         
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void objBWTableDeletedRecords_DoWork(Object sender, DoWorkEventArgs e)
        {
            DataSet objDataSet = null;
            try
            {
                // The root of the tree list becomes the database id, not the node id, so the table
                // shows under its database.
                m_objViewDTO.m_objSysTreeListViewDTO.m_strRootNodeID = m_objViewDTO.m_objSysTreeViewDTO.m_objIdInfo.DataBaseID;
                m_objViewDTO.m_objSysTreeListViewDTO.m_strNodeID = m_objViewDTO.m_objSysTreeViewDTO.m_strNodeID;
                m_objViewDTO.m_objSysTreeListViewDTO.m_strNodeName = m_objViewDTO.m_objSysTreeViewDTO.m_strNodeName;

                // The database type is copied first because the Dataset and DataBase branch reads
                // it back from the tree list DTO.
                m_objViewDTO.m_objSysTreeListViewDTO.m_DataBaseType = m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType;
                SQLiteForensicExplorer.Common.Enumerators.StorageMode objStorageMode = (SQLiteForensicExplorer.Common.Enumerators.StorageMode)Enum.Parse(typeof(SQLiteForensicExplorer.Common.Enumerators.StorageMode), MessageClass.StorageMode);
                switch (objStorageMode)
                {
                    
                    case SQLiteForensicExplorer.Common.Enumerators.StorageMode.DataBase:
                    case SQLiteForensicExplorer.Common.Enumerators.StorageMode.Dataset:
                        {
                            // Deleted records are fetched by node id, database id and database
                            // type.
                            objDataSet = m_objManager.GetDeletedRecords(m_objViewDTO.m_objSysTreeViewDTO.m_strNodeID, m_objViewDTO.m_objSysTreeViewDTO.m_objIdInfo.DataBaseID, m_objViewDTO.m_objSysTreeListViewDTO.m_DataBaseType);
                        }
                        break;
                    case SQLiteForensicExplorer.Common.Enumerators.StorageMode.ReaderBase:
                        {
                            // The record context is set to Delete before the call, so the manager
                            // treats the records as deleted ones. The table comes from the current
                            // node info, not from the tree DTO's table field.
                            m_objManager.m_RecordContext = Common.Enumerators.RecordContext.Delete;
                            objDataSet = m_objManager.GetDeletedRecords(m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.objTable, m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath);
                        }
                        break;
                }
                // A null data set, including an unknown storage mode that matched no case, leaves
                // the manager's data set unchanged.
                if (objDataSet != null)
                    m_objManager.SetDataSet(objDataSet);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the completion handler still runs and closes
                // the wait dialog.
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("SysTabView", "objBWTableDeletedRecords_DoWork", ex);
            }
        }
    }
}
