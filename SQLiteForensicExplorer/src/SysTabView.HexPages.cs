/*
 * Drives the hex tab's page-by-page navigation and the switch to the secure-deleted tab. The
 * Previous and Next handlers work out a new byte offset and then show that page in the hex viewer
 * and property grid and load the records in it. For a table node the offset comes from the table's
 * page list; otherwise it steps one page size, plus header adjustments for index tables, from the
 * last offset stored in objHexViewInfo. In ReaderBase storage mode the records are read by the
 * m_objBgForPrevPage worker while a modal wait dialog blocks the form, and the worker's completion
 * closes that dialog so the handler can go on. m_intPrevOffset, m_iCurrentTablePageIndex and the
 * Previous/Next button states are shared by both handlers, so each step depends on the one before
 * it.
 */
using System;
using System.Windows.Forms;
using SQLiteForensicExplorer.View;
using SQLiteForensicExplorer.Common;
using Enumerators = SQLiteForensicExplorer.Common.Enumerators;
using System.Data;
using SQLiteReader;
using SQLiteForensicExplorer.Presenter;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Text;
using SysDataGridSQLite;
using HexViewer;

namespace SQLiteForensicExplorer
{
    public partial class SysTabView : UserControl
    {
        #region TabView

        /// <summary>
        /// Switches the view to the secure-deleted tab by raising dk with that tab's index, marking
        /// it as the only selected tab and reusing the deleted tab's layout panel. Any exception is
        /// logged rather than shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SecureDeleteTabItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The flags are kept so that exactly one of them is true.
                if (dk != null)
                    dk((int)Common.Enumerators.TabNames.SecuredDeleteTab);
                m_objViewDTO.m_objSysTabViewDTO.IsHexTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.IsDeletedTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.IsPropertyTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.IsSecuredDelTabSelected = true;
                m_objViewDTO.m_objSysTabViewDTO.IsTabularTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.IsSearchTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.SelectedTabName = Enumerators.TabNames.SecuredDeleteTab;
                // The deleted tab's view, loaded again with the secure-deleted records.
                SecuredDeletePnl.Controls.Add(tlpDeletedTab);
                // The last loaded node id is cleared just before DeletedTabItemClick(true) runs.
                m_objViewDTO.m_objSysTreeListViewDTO.m_strlastLoadNodeId = null;
                DeletedTabItemClick(true);
            }
            catch (Exception obEx)
            {
                Common.LogClass.Instance.LogError("SysTabView", "SecureDeleteTabItem_Click", obEx);
            }
        }
        /// <summary>
        /// Moves the hex view back one page. Table nodes walk backwards through
        /// m_CurrentTablePageList; database and journal nodes step back from m_intPrevOffset. The
        /// new page is then displayed and its records and unallocated region are loaded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void PageNaviagatorHexView_OnLoadPrevView(PageNextInfo p_objNextView)
        {
            // Stays 0 unless one of the branches below sets it; the node-type test further down
            // uses it to decide whether any page is shown.
            ulong currentHexOffset = 0;
            // Going back always leaves a page after the current one, so Next is re-enabled up
            // front.
            PageNaviagatorHexView.btnNext.Enabled = true;
            try
            {

                if (p_objNextView.SelectedNodeType == Common.Enumerators.NodeTypes.TABLENODE)
                {
                    // At index 0 the first page of the table is already shown, so Previous is
                    // disabled and nothing is loaded.
                    if (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentTablePageIndex != 0)
                    {
                        // The index is decremented in the shared DTO before the page number is
                        // looked up, so Next continues from the new position.
                        int tableIndex = --m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentTablePageIndex;
                        int tablePageNo = getTableDataPageNo(tableIndex);
                        // Page numbers start at 1. For example, page 3 with a 4096-byte page size
                        // starts at offset (3 - 1) * 4096 = 8192.
                        currentHexOffset = (ulong)(tablePageNo - 1) * (ulong)(m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                        int tableFirstPageNo = (int)m_CurrentTablePageList[0];
                        // Reaching the table's first listed page turns Previous off so the next
                        // click cannot go below index 0.
                        if (tableFirstPageNo == tablePageNo)
                        {
                            PageNaviagatorHexView.btnPrevious.Enabled = false;
                        }
                    }
                    else
                    {
                        PageNaviagatorHexView.btnPrevious.Enabled = false;
                        return;
                    }
                }
                else
                {
                    // Index tables step back by the page size plus 8, which mirrors the +8 step in
                    // the Next handler. For example, with 4096-byte pages, 4620 goes back to 4620
                    // - 4104 = 516, where the next click stays at 516.
                    if (m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.NodeDatabaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.INDEX_TABLE)
                    {
                        /*Conditions are added as offsets 516 and 0 represent starting
                         *of database and journel respectively.*/
                        if (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset != 516 && m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset != 0)
                            currentHexOffset = (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset) - ((ulong)(m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize) + 8);
                        else
                            currentHexOffset = (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset);
                    }
                    else
                    {
                        /*Conditions are added as offsets 516 and 0 represent starting
                         *of database and journel respectively.*/
                        if (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset != 0)
                            currentHexOffset = (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset) - ((ulong)(m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize));
                        else
                            currentHexOffset = (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset);
                    }

                    // Because currentHexOffset is unsigned, "<= 0" only matches 0. Any offset of
                    // 516 or less disables Previous, but that page is still displayed below.
                    if (currentHexOffset <= 0 || m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset == 0 || currentHexOffset <= 516)
                    {
                        PageNaviagatorHexView.btnPrevious.Enabled = false;
                    }
                }
                int hexSize = m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                // For a database node the ">= 0" test holds for every unsigned offset, so it is
                // always displayed. A table node at offset 0 (page 1) and a journal offset below
                // 516 fall to the else branch and only disable Previous.
                if ((p_objNextView.SelectedNodeType == Common.Enumerators.NodeTypes.TABLENODE && currentHexOffset > 0) || (p_objNextView.SelectedNodeType == Common.Enumerators.NodeTypes.DATABASENODE && currentHexOffset >= 0) || (p_objNextView.SelectedNodeType == Common.Enumerators.NodeTypes.JOURNAL && currentHexOffset >= 516))
                {
                    // m_objPageInfo is the object bound to the property grid. The end offset is
                    // start plus page size, e.g. 8192 + 4096 = 12288.
                    m_objPageInfo.PAGE_N0 = this.CalculatePageNo(currentHexOffset,hexSize).ToString();
                    m_objPageInfo.PAGE_SIZE = hexSize.ToString();
                    m_objPageInfo.PAGE_STARTOFFEST = currentHexOffset.ToString();
                    m_objPageInfo.PAGE_ENDOFFSET = (currentHexOffset  + (ulong)hexSize).ToString();

                    // Storing the new offset and page number here is what the next Previous or
                    // Next click steps from.
                    m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset = currentHexOffset;
                    m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = CalculatePageNo(currentHexOffset, hexSize);
                    
                    // Any highlight from the earlier page is removed before hexSize bytes from the
                    // new offset of the node's file are drawn.
                    hexView1.sysHexViewer1.RemoveHighlightPosition();
                    hexView1.sysHexViewer1.HexViewOfNode((long)currentHexOffset, hexSize, STREAM_POSITION.CURRENT, m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath);
                    hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                    hexView1.propertyGrid1.Update();

                    // The offset dictionary is emptied before the records of the new page are
                    // gathered.
                    m_objDicOffestList.Clear();
                    //3.0 Load dataview files based storagemode
                    switch ((Common.Enumerators.StorageMode)Enum.Parse(typeof(Common.Enumerators.StorageMode), Common.MessageClass.StorageMode))
                    {
                        // The storage mode is parsed from a string. An unknown name makes
                        // Enum.Parse throw, and the outer catch logs it after the hex view has
                        // already moved to the new page.
                        case Common.Enumerators.StorageMode.DataBase:
                        case Common.Enumerators.StorageMode.Dataset:
                            GetRecordsInPage(currentHexOffset, currentHexOffset + (ulong)hexSize);
                            break;
                        // ReaderBase reads the page's records on the background worker instead of
                        // calling GetRecordsInPage.
                        case Common.Enumerators.StorageMode.ReaderBase:
                            int pageNo;
                            // Offsets map back to 1-based page numbers. For example, 8192 / 4096 +
                            // 1 = 3.
                            pageNo = (int)(currentHexOffset / (ulong)hexSize+1);
                            DatabaseTable objTable = m_objViewDTO.m_objSysTreeViewDTO.m_objTable;
                            // When the tree has no current table, the table that owns this page is
                            // looked up from the database's table list.
                            if (objTable == null)
                            {
                                ///3.0 Changes in GetTables()
                                DataSet objDT = m_objManager.GetTables(m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_objIDInfo.DataBaseID);
                                objTable = m_objManager.getTableObjectFromPageNo(pageNo, objDT);
                                if (objTable != null)
                                {
                                    // A looked-up table is dropped when its kind does not match
                                    // the tree's database type: TABLE must match TABLE, and
                                    // anything else must be INDEX_TABLE. The worker then receives
                                    // a null table.
                                    if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == DatabaseTable.DatabaseTableTypes.TABLE)
                                    {
                                        if (objTable.m_objTableType != DatabaseTable.DatabaseTableTypes.TABLE)
                                        {
                                            objTable = null;
                                        }
                                    }
                                    else
                                    {
                                        if (objTable.m_objTableType != DatabaseTable.DatabaseTableTypes.INDEX_TABLE)
                                        {
                                            objTable = null;
                                        }
                                        
                                    }

                                }
                            }
                            // The table, which may be null, and the page number travel to
                            // objBgForPrevPage_DoWork as the worker's argument.
                            HexViewLoadThreadParams objHexViewLoadThreadParams = new HexViewLoadThreadParams();
                            objHexViewLoadThreadParams.m_objDatabaseTable = objTable;
                            objHexViewLoadThreadParams.m_iPageNo = pageNo;
                            m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
                            m_objSysWaitProgressView.Text = Common.MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", Common.ResourceMapper.APP_LANGUAGE);
                            m_objSysWaitProgressView.lblHeader.Text = Common.MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", Common.ResourceMapper.APP_LANGUAGE);
                            m_objSysWaitProgressView.lblMessage.Text = Common.MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", Common.ResourceMapper.APP_LANGUAGE);
                            // The worker starts before the dialog is shown. ShowDialog then blocks
                            // this handler until objBgForPrevPage_RunWorkerCompleted closes the
                            // dialog.
                            m_objBgForPrevPage.RunWorkerAsync(objHexViewLoadThreadParams);
                            m_objSysWaitProgressView.ShowDialog();
                            break;
                    }
                    // The unallocated region and the navigator's page number are updated for every
                    // storage mode once the records are loaded.
                    GetUnAllocatedRegionOfPage(currentHexOffset, currentHexOffset + (ulong)hexSize);
                    m_objManager.SetPageNoIntoNavigator(m_objPageInfo.PAGE_N0);
                }
                else
                    PageNaviagatorHexView.btnPrevious.Enabled = false;
            }
            catch (Exception obEx)
            {
                Common.LogClass.Instance.LogError("SysTabView", "PageNaviagatorHexView_OnLoadPrevView", obEx);
            }       

        }

        /// <summary>
        /// Ends the modal wait started by either page handler. IsStopWorking is set before Close,
        /// and closing the dialog returns control to the handler that called ShowDialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void objBgForPrevPage_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (m_objSysWaitProgressView!=null)
            {
                m_objSysWaitProgressView.IsStopWorking = true;
                m_objSysWaitProgressView.Close();
            }
        }

        /// <summary>
        /// Runs on the worker thread for both Previous and Next page loads. It reads the page's
        /// records through the presenter and passes them to dm together with the page number, so dm
        /// is invoked from that thread.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void objBgForPrevPage_DoWork(object sender, DoWorkEventArgs e)
        {
            HexViewLoadThreadParams objHexViewLoadThreadParams=null;
                try
                {
                    objHexViewLoadThreadParams = (HexViewLoadThreadParams)e.Argument;
                    
                // The table passed in may be null when the lookup found no table of the matching
                // kind. The page number and the node's file path go to the presenter unchanged.
                DataTable objTable = m_objSysTabViewPresenter.GetRecordsFromPage(objHexViewLoadThreadParams.m_objDatabaseTable, m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath, objHexViewLoadThreadParams.m_iPageNo);
                // If the wait dialog was force-stopped while the read ran, the result is discarded
                // and dm is not called.
                if (m_objSysWaitProgressView.IsForceStop)
                {
                    return;
                }
                if (dm != null)
                    dm(objTable, objHexViewLoadThreadParams.m_iPageNo);
            }
            catch(Exception obEx){
                // Failures are only logged. RunWorkerCompleted still fires afterwards and closes
                // the wait dialog.
                Common.LogClass.Instance.LogError("SysTabView", "objBgForPrevPage_DoWork", obEx);
            }

        }
     
        #region Previewn Next
        /// <summary>
        /// Moves the hex view forward one page, mirroring the Previous handler. It steps through
        /// the table page list or adds one page size to m_intPrevOffset, then loads the same page
        /// views.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void PageNaviagatorHexView_OnLoadNextView(PageNextInfo p_objNextView)
        {
            // Going forward always leaves a page before the current one, so Previous is re-enabled
            // first.
            PageNaviagatorHexView.btnPrevious.Enabled = true;

            ulong currentHexOffset=0;
            try
            {

                if (p_objNextView.SelectedNodeType == Common.Enumerators.NodeTypes.TABLENODE)
                {
                    // At the last index of m_CurrentTablePageList there is no further table page,
                    // so Next is disabled and the handler returns.
                    if (!(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentTablePageIndex == m_CurrentTablePageList.Count-1))
                    {
                        // The shared index is incremented before the lookup, and the Previous
                        // handler decrements the same value.
                        int tableIndex = ++m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentTablePageIndex;
                        int tablePageNo = getTableDataPageNo(tableIndex);
                        currentHexOffset = (ulong)(tablePageNo - 1) * (ulong)(m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                        // Reaching the table's last listed page disables Next so the index cannot
                        // pass Count - 1.
                        int tableLastPageNo = (int)m_CurrentTablePageList[m_CurrentTablePageList.Count - 1];
                        if (tableLastPageNo == tablePageNo)
                        {
                            PageNaviagatorHexView.btnNext.Enabled = false;
                        }
                    }
                    else
                    {
                        PageNaviagatorHexView.btnNext.Enabled = false;
                        return;
                    }
                }
                else
                {
                    /* To conditional adjustments are added to skip the first database header end 
                     * transtiong to next page for index tables 
                     * Here 516 bytes are database header, and the 4 bytes added in the second 
                     * condition is b-tree page number header in of a b-tree page*/
                    if (m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.NodeDatabaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.INDEX_TABLE)
                    {
                        // For index tables, the first step from offset 0 jumps to 516 and later
                        // steps add the page size plus 8. For example, with 4096-byte pages: 0,
                        // then 516, then 4620.
                        if (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset == 0)
                            currentHexOffset = (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset) + 516;
                        else
                            currentHexOffset = (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset+ (ulong)(m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize) + 8);
                    }
                    else
                    {
                        // Other nodes step a whole page. For example, 8192 + 4096 = 12288.
                        currentHexOffset = (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset + (ulong)(m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize));
                    }
                    // Next is disabled when the new offset lands on the last page start. For index
                    // tables that is DB size minus page size minus 4; otherwise it is DB size
                    // minus page size, e.g. 40960 - 4096 = 36864.
                    if (m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.NodeDatabaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.INDEX_TABLE)
                    {
                        if ((long)currentHexOffset == (long)(m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBSize - (ulong)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize - 4))
                        {
                            PageNaviagatorHexView.btnNext.Enabled = false;
                        }
                    }
                    else
                    {
                        if ((long)currentHexOffset == (long)(m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBSize - (ulong)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize))
                        {
                            PageNaviagatorHexView.btnNext.Enabled = false;
                        }
                    }
                }
                int hexSize = m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;

                // The page is shown only if it starts inside the database and is not offset 0.
                // Otherwise Next is disabled and nothing is loaded.
                if (currentHexOffset < (ulong)(m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBSize) && currentHexOffset !=0)
                {
                    // Unlike the Previous handler, the new offset and page number are stored
                    // before m_objPageInfo is filled. Either order leaves the same state.
                    m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset = currentHexOffset;
                    m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = CalculatePageNo(currentHexOffset, hexSize);
                    m_objPageInfo.PAGE_N0 = this.CalculatePageNo(currentHexOffset, hexSize).ToString();
                    m_objPageInfo.PAGE_SIZE =  hexSize.ToString();
                    m_objPageInfo.PAGE_STARTOFFEST = currentHexOffset.ToString();
                    m_objPageInfo.PAGE_ENDOFFSET = (currentHexOffset + (ulong)hexSize).ToString();

                    hexView1.sysHexViewer1.RemoveHighlightPosition();
                    hexView1.sysHexViewer1.HexViewOfNode((long)currentHexOffset, hexSize, STREAM_POSITION.CURRENT, m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath);
                    hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                    hexView1.propertyGrid1.Update();

                    // The offset dictionary is cleared before the records of the new page are
                    // gathered.
                    m_objDicOffestList.Clear();
                    //3.0 Load dataview files based storagemode
                    switch ((Common.Enumerators.StorageMode)Enum.Parse(typeof(Common.Enumerators.StorageMode), Common.MessageClass.StorageMode))
                    {
                        case Common.Enumerators.StorageMode.DataBase:
                        case Common.Enumerators.StorageMode.Dataset:
                            GetRecordsInPage(currentHexOffset, currentHexOffset + (ulong)hexSize);
                            break;
                        // This branch is the same lookup and background load as in the Previous
                        // handler and shares the m_objBgForPrevPage worker and wait dialog.
                        case Common.Enumerators.StorageMode.ReaderBase:
                            int pageNo;
                            // The 1-based page number comes from the offset. For example, 12288 /
                            // 4096 + 1 = 4.
                            pageNo = (int)(currentHexOffset / (ulong)hexSize + 1);
                            DatabaseTable objTable = m_objViewDTO.m_objSysTreeViewDTO.m_objTable;
                            if (objTable==null)
                            {
                                ///3.0 Changes in GetTables()
                                DataSet objDT = m_objManager.GetTables(m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_objIDInfo.DataBaseID);
                                objTable = m_objManager.getTableObjectFromPageNo(pageNo, objDT);
                                if (objTable != null)
                                {
                                    if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == DatabaseTable.DatabaseTableTypes.TABLE)
                                    {
                                        if (objTable.m_objTableType != DatabaseTable.DatabaseTableTypes.TABLE)
                                        {
                                            objTable = null;
                                        }
                                    }
                                    else
                                    {
                                        if (objTable.m_objTableType != DatabaseTable.DatabaseTableTypes.INDEX_TABLE)
                                        {
                                            objTable = null;
                                        }

                                    }
                                }
                            }
                            HexViewLoadThreadParams objHexViewLoadThreadParams = new HexViewLoadThreadParams();
                            objHexViewLoadThreadParams.m_objDatabaseTable = objTable;
                            objHexViewLoadThreadParams.m_iPageNo = pageNo;
                            m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
                            m_objSysWaitProgressView.Text = Common.MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", Common.ResourceMapper.APP_LANGUAGE);
                            m_objSysWaitProgressView.lblHeader.Text = Common.MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", Common.ResourceMapper.APP_LANGUAGE);
                            m_objSysWaitProgressView.lblMessage.Text = Common.MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", Common.ResourceMapper.APP_LANGUAGE);
                            // ShowDialog blocks until the worker's completion closes the dialog.
                            // Only after that does btnNextRecords become enabled.
                            m_objBgForPrevPage.RunWorkerAsync(objHexViewLoadThreadParams);
                            m_objSysWaitProgressView.ShowDialog();
                            btnNextRecords.Enabled = true;
                            break;
                    }
                    // The unallocated region and navigator page number are refreshed for every
                    // storage mode after the records are loaded.
                    GetUnAllocatedRegionOfPage(currentHexOffset, currentHexOffset + (ulong)hexSize);
                    m_objManager.SetPageNoIntoNavigator(m_objPageInfo.PAGE_N0);
                }
                else
                    PageNaviagatorHexView.btnNext.Enabled = false;

            }
            catch (Exception obEx)
            {
                Common.LogClass.Instance.LogError("SysTabView", "PageNaviagatorHexView_OnLoadNextView", obEx);
            }      
        }
        #endregion Previewn Next
        #endregion TabView
    }
}
